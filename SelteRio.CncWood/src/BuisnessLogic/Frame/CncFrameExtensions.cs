/*
 * Filters a CNC frame's layers by export option or by minimum thickness, and prepares a frame's
 * layer list around its core by linking neighbours, numbering layers outward and placing each
 * layer's face and parsing planes. The list is treated as ordered through the element, with lower
 * indices on one side of the core and higher indices on the other. Three methods locate the core
 * as the first layer flagged main that holds main elements. FindInnerFramedNailToLayer only
 * follows the NextInnerLayer links, so AssignInnerOuterLayer has to run on the list first.
 */
namespace SelteRio.CncWood.BuisnessLogic.Frame
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using SelteRio.CncWood.Service.Frame.LayeredFrame;
    using SelteRio.CollectionExtensions;
    using SelteRio.ElementUtils;
    using SelteRio.GeometryAnalyzer.ValueObjects;
    using SelteRio.Geometry;
    using SelteRio.Geometry.Extensions;
    using Autodesk.Revit.DB;
    using IFramingElement = Revit.FramingExtensions4D.Interfaces.ClrInterfaces.DataModel.IFramingElement;

    internal static class CncFrameExtensions
    {
        /// <summary>
        /// Removes the layers that the chosen export option excludes and writes the rest back to
        /// the frame. None leaves the frame untouched, and the same frame is returned so calls can
        /// be chained.
        /// </summary>
        public static ICncFrame FilterOutLayers(this ICncFrame frame, ExporteLayersType layerTypes)
        {
            if (layerTypes != ExporteLayersType.None)
            {
                var layers = frame.GetLayers();

                switch (layerTypes)
                {
                    case ExporteLayersType.MainFrame:
                        // Keeps main-frame layers plus any layer whose FramesConfigType is
                        // CLTDefinediOS, whatever that layer's designation is.
                        layers.RemoveAll(x => x.LayerDesignation != LayerDesignationType.MainFrame && x.FramesConfigType != Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.Config.ConfigurationType.CLTDefinediOS);
                        break;
                    case ExporteLayersType.CLTPanel:
                        layers.RemoveAll(x => x.LayerDesignation != LayerDesignationType.MainFrame);
                        break;
                    case ExporteLayersType.MainFrameAndExternalLayers:
                        layers.RemoveAll(x => x.LayerDesignation != LayerDesignationType.MainFrame && !x.IsExteriorFromCore);
                        break;
                    case ExporteLayersType.MainFrameAndExternalLayersWithoutSiding:
                        // Keeps a layer only if it is the main frame or lies outside the core, and
                        // is neither horizontal nor vertical siding.
                        layers.RemoveAll(x => ((x.LayerDesignation == LayerDesignationType.MainFrame || x.IsExteriorFromCore) && x.LayerDesignation != LayerDesignationType.HorizontalSiding && x.LayerDesignation != LayerDesignationType.VerticalSiding) == false);
                        break;
                    case ExporteLayersType.MainFrameAndInternalLayers:
                        layers.RemoveAll(x => x.LayerDesignation != LayerDesignationType.MainFrame && x.IsExteriorFromCore);
                        break;
                    case ExporteLayersType.MainFrameAndInternalLayersWithoutSiding:
                        layers.RemoveAll(x => ((x.LayerDesignation == LayerDesignationType.MainFrame || !x.IsExteriorFromCore) && x.LayerDesignation != LayerDesignationType.HorizontalSiding && x.LayerDesignation != LayerDesignationType.VerticalSiding) == false);
                        break;
                    case ExporteLayersType.MainFrameAndExternalAndInternalLayersWithoutSiding:
                        // Keeps every layer on both sides of the core except the two siding
                        // designations.
                        layers.RemoveAll(x => x.LayerDesignation == LayerDesignationType.HorizontalSiding || x.LayerDesignation == LayerDesignationType.VerticalSiding);
                        break;
                    case ExporteLayersType.SheetingPanels:
                        layers.RemoveAll(x => x.LayerDesignation != LayerDesignationType.Sheathing);
                        break;
                    case ExporteLayersType.PanelingPanels:
                        layers.RemoveAll(x => x.LayerDesignation != LayerDesignationType.Panel);
                        break;
                    case ExporteLayersType.MainFrameAndSheathing:
                    case ExporteLayersType.SheathingWithCuts:
                        // Both options keep the main frame together with sheathing and panel
                        // layers.
                        layers.RemoveAll(x => x.LayerDesignation != LayerDesignationType.MainFrame && x.LayerDesignation != LayerDesignationType.Sheathing && x.LayerDesignation != LayerDesignationType.Panel);
                        break;
                }

                // This runs for any value other than None, so an option with no case above writes
                // the list back unchanged.
                frame.SetLayers(layers);
            }

            return frame;
        }

        public static ICncFrame FilterOutLayers(this ICncFrame frame, double minimalLayerThickness)
        {
            var layers = frame.GetLayers();
            // A layer whose thickness equals the minimum is kept; only strictly thinner layers are
            // dropped.
            layers.RemoveAll(x => x.Thickness < minimalLayerThickness);
            frame.SetLayers(layers);
            return frame;
        }

        /// <summary>
        /// Links each layer to its neighbours so that inner points toward the core and outer points
        /// away from it. With five layers and the core at index 2, layer 1 gets inner 2 and outer
        /// 0, layer 0 gets inner 1 and no outer, layer 3 gets inner 2 and outer 4, and layer 4 gets
        /// inner 3. The core layer itself gets no links.
        /// </summary>
        public static void AssignInnerOuterLayer(this List<FrameLayerM> layers)
        {
            var innerMostMainLayerIndex = layers.FindIndex(x => x.IsMain && x.LayerMainElements.IsNotEmpty());

            // On the lower-index side, the neighbour toward the core is at i + 1 and the outer one
            // is at i - 1.
            if (innerMostMainLayerIndex > 0)
            {
                for (int i = innerMostMainLayerIndex - 1; i >= 0; i--)
                {
                    if (i + 1 < layers.Count)
                    {
                        layers[i].NextInnerLayer = layers[i + 1];
                    }

                    if (i - 1 >= 0)
                    {
                        layers[i].NextOuterLayer = layers[i - 1];
                    }
                }
            }

            // When no core is found the index is -1, so this loop starts at 0 and links the whole
            // list as if every layer lay on the higher-index side.
            if (innerMostMainLayerIndex + 1 <= layers.Count)
            {
                for (int i = innerMostMainLayerIndex + 1; i < layers.Count; i++)
                {
                    if (i + 1 < layers.Count)
                    {
                        layers[i].NextOuterLayer = layers[i + 1];
                    }

                    if (i - 1 >= 0)
                    {
                        layers[i].NextInnerLayer = layers[i - 1];
                    }
                }
            }
        }

        /// <summary>
        /// Walks inward from this layer and returns the first layer that is main or passes the
        /// designation and boundary test. It returns null when it runs out of inner layers, and
        /// also when anything throws during the walk.
        /// </summary>
        public static FrameLayerM? FindInnerFramedNailToLayer(this FrameLayerM layer, Plane nailLayerBoundaries)
        {
            try
            {
                if (layer.IsMain || layer.ValidForNailingByDesignationAndBoundaries(nailLayerBoundaries))
                {
                    return layer;
                }
                else
                {
                    if (layer.NextInnerLayer != null)
                    {
                        // When the next inner layer shares this layer's group (ordinal, case
                        // ignored), that one layer is skipped and the search resumes from the
                        // layer beyond it. If there is no layer beyond it, the result is null.
                        if (layer.GroupUid.Equals(layer.NextInnerLayer.GroupUid, StringComparison.OrdinalIgnoreCase))
                        {
                            return layer.NextInnerLayer.NextInnerLayer?.FindInnerFramedNailToLayer(nailLayerBoundaries);
                        }
                        else
                        {
                            return layer.NextInnerLayer.FindInnerFramedNailToLayer(nailLayerBoundaries);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            return null;
        }

        /// <summary>
        /// Rejects the designations listed below and any layer that holds main elements. Every
        /// other layer passes only if each of its boundary plane origins lies in front of the given
        /// plane by that plane's normal. A layer with no boundary planes passes.
        /// </summary>
        private static bool ValidForNailingByDesignationAndBoundaries(this FrameLayerM layer, Plane nailLayerBoundaries)
        {
            if (((layer.LayerDesignation != LayerDesignationType.Unknown && layer.LayerDesignation != LayerDesignationType.Insulation
                && layer.LayerDesignation != LayerDesignationType.Membrane
                && layer.LayerDesignation != LayerDesignationType.NailersMarking
                && layer.LayerDesignation != LayerDesignationType.Sheathing
                && layer.LayerDesignation != LayerDesignationType.Panel
                && layer.LayerDesignation != LayerDesignationType.HorizontalSiding
                && layer.LayerDesignation != LayerDesignationType.VerticalSiding) == false)
                || layer.LayerMainElements.IsNotEmpty())
            {
                return false;
            }

            return layer.Boundaries.AllPlanes.All(plane => PlaneUtils.IsPointInFrontOfPlaneByNormal(plane.Origin, nailLayerBoundaries, false, 0.017));
        }

        /// <summary>
        /// Numbers layers outward from the core on each side, starting at 1 on each side, in
        /// IndexFromCore; sheathing layers also get their own count in SheathinIndexFromCore. A
        /// layer that shares its GroupUid with its next outer neighbour does not advance the
        /// counter. For example, if layers 3 and 4 share a group and 5 does not, 3 and 4 both get 1
        /// and 5 gets 2.
        /// </summary>
        public static void AssignLayerIndexFromCore(this List<FrameLayerM> layers)
        {
            var mainLayerIndex = layers.FindIndex(x => x.IsMain && x.LayerMainElements.IsNotEmpty());
            var internalLayerIndex = 1;
            var sheathinLayerIndex = 1;

            if (mainLayerIndex > 0)
            {
                for (int i = mainLayerIndex - 1; i >= 0; i--)
                {
                    var sharesGroupWithNextOuter = i - 1 >= 0 && layers[i].GroupUid.Equals(layers[i - 1].GroupUid, StringComparison.InvariantCultureIgnoreCase);

                    // The sheathing counter advances only on sheathing layers, so non-sheathing
                    // layers in between leave no gaps in it.
                    if (layers[i].IsSheating())
                    {
                        layers[i].SheathinIndexFromCore = sheathinLayerIndex;
                        if (sharesGroupWithNextOuter == false)
                        {
                            sheathinLayerIndex++;
                        }
                    }

                    layers[i].IndexFromCore = internalLayerIndex;

                    if (sharesGroupWithNextOuter == false)
                    {
                        internalLayerIndex++;
                    }
                }
            }

            // Both counters restart so that the other side is also numbered from 1. The core layer
            // receives no index.
            internalLayerIndex = 1;
            sheathinLayerIndex = 1;

            if (mainLayerIndex + 1 <= layers.Count)
            {
                for (int i = mainLayerIndex + 1; i < layers.Count; i++)
                {
                    var sharesGroupWithNextOuter = i + 1 < layers.Count && layers[i].GroupUid.Equals(layers[i + 1].GroupUid, StringComparison.InvariantCultureIgnoreCase);

                    if (layers[i].IsSheating())
                    {
                        layers[i].SheathinIndexFromCore = sheathinLayerIndex;

                        if (sharesGroupWithNextOuter == false)
                        {
                            sheathinLayerIndex++;
                        }
                    }

                    layers[i].IndexFromCore = internalLayerIndex;

                    if (sharesGroupWithNextOuter == false)
                    {
                        internalLayerIndex++;
                    }
                }
            }
        }

        /// <summary>
        /// For each layer, sets the face planes nearer to and farther from the core, and the plane
        /// its curves are read on. The reference direction is the frame normal for exterior layers
        /// and the opposite direction otherwise. It is reversed once more for the core layer when
        /// the frame is exported flipped.
        /// </summary>
        public static void DefineInnerOuterPlanes(this List<FrameLayerM> layers, ICncFrame frame)
        {
            var mainLayerIndex = layers.FindIndex(x => x.IsMain && x.LayerMainElements.IsNotEmpty());

            for (int i = 0; i < layers.Count; i++)
            {
                var refVec = layers[i].IsExteriorFromCore ? frame.GetFrameVectors().Normal : frame.GetFrameVectors().Normal.Negate();

                if (i == mainLayerIndex && frame.ExportFlipped)
                {
                    refVec = refVec.Negate();
                }

                // PI and PE are ordered along the reference direction. The first becomes the
                // inner-from-core plane facing back against that direction, and the second becomes
                // the outer-from-core plane facing along it.
                var ordPlanes = new List<Plane>() { layers[i].PI, layers[i].PE }.OrderPlanes(refVec);
                layers[i].InternalFromCoreP = ordPlanes[0].Origin.NewPlane(refVec.Negate());
                layers[i].ExternalFromCoreP = ordPlanes[1].Origin.NewPlane(refVec);

                var parsingPlaneNormal = frame.ExportFlipped ? frame.GetFrameVectors().Normal.Negate() : frame.GetFrameVectors().Normal;
                // The parsing plane sits on the outer-from-core face for exterior layers and on
                // the inner-from-core face otherwise. Its normal is the frame normal, reversed
                // when the frame is exported flipped.
                layers[i].CurvesParsingPlane = layers[i].IsExteriorFromCore ? layers[i].ExternalFromCoreP.Origin.NewPlane(parsingPlaneNormal) : layers[i].InternalFromCoreP.Origin.NewPlane(parsingPlaneNormal);
            }
        }
    }
}
