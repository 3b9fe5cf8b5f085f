/*
 * Builds a paneling layer from a frame layer's parts. For each part it takes the front face along
 * the layer's external normal, derives bounding planes, moves their corners onto a chosen plane,
 * and computes corner points and a profile contour; the result is stored as a sheet. After the
 * parts, it gathers drill cuts hosted by the parts or lying on the layer's external plane, then
 * has the sheathing profile analyzer set the main and additional contours. Create starts a staged
 * setup: first the boundary points calculator is set, then the profile analyzer, and only then is
 * the IPanelLayerAnalyzer returned.
 */
using SelteRio.Common.Infrastructure;
using SelteRio.ElementExtentions;
using SelteRio.GeometryAnalyzer.Analyzers;
using SelteRio.GeometryAnalyzer.GeometryParsers.BeamParsers.Interfaces;
using SelteRio.GeometryAnalyzer.Utils;
using Autodesk.Revit.DB;
using System.Linq;
using SelteRio.CncWood.Service.Frame.LayeredFrame.Parsed;
using SelteRio.GeometryAnalyzer.GeometryParsers.PartParsers;
using SelteRio.GeometryAnalyzer.ValueObjects;
using SelteRio.GeometryAnalyzer.GeometryParsers.CutParsing.Cuts.RoundHoleCuts;
using SelteRio.GeometryAnalyzer.GeometryParsers.CutParsing.CutTypes;
using SelteRio.Geometry.Extensions;
using SelteRio.Utilities.Extensions.DoubleExtensionMethods;
using SelteRio.ElementUtils;
using SelteRio.ElementUtils.PartUtilities;
using SelteRio.CncWood.Service.Frame.LayeredFrame;
using SelteRio.CncWood.Service.Frame.CncFrameAnalysis.Implementations.FrameMembersAnalyzer;
using SelteRio.CncWood.ExporterConfiguration;
using System;
using SelteRio.Geometry;
using SelteRio.Utilities;
using SelteRio.CollectionExtensions;

namespace SelteRio.CncWood.Service.Frame.CncFrameAnalysis
{
    public class PanelLayerAnalyzer : BoundaryPointsCalculatorSetter, IRequiredFieldSetter<IParsedElementBoundaryPointsCalculatorByFrame, ProfileAnalyzerSetter>, ProfileAnalyzerSetter,
        IRequiredFieldSetter<SheathingLayerProfileAnalyzer, IPanelLayerAnalyzer>, IPanelLayerAnalyzer
    {
        /// <summary>
        /// Analyze reads this without a null check, so the second Set must run before Analyze.
        /// </summary>
        private SheathingLayerProfileAnalyzer _profileAnalyzer;
        public DocumentContainer DocH { get; set; }
        public IParsedElementBoundaryPointsCalculatorByFrame BoundaryPointsCalculator { get; set; }


        private PanelLayerAnalyzer(DocumentContainer docH)
        {
            DocH = docH;
        }

        public static BoundaryPointsCalculatorSetter Create(DocumentContainer docH)
        {
            return new PanelLayerAnalyzer(docH);
        }

        public ProfileAnalyzerSetter Set(IParsedElementBoundaryPointsCalculatorByFrame boundaryPointsCalculator)
        {
            BoundaryPointsCalculator = boundaryPointsCalculator;
            return this;
        }

        public IPanelLayerAnalyzer Set(SheathingLayerProfileAnalyzer profileAnalyzer)
        {
            _profileAnalyzer = profileAnalyzer;
            return this;
        }


        public IParsedLayer Analyze(IParsedHost parsedFrame, FrameLayerM layer, FrameAnalyzerConfiguration frameAnalyzerConfig)
        {
            var parsedLayer = ParsedLayerPaneling.Create(layer);
            parsedLayer.LayerIndex = layer.LayerIndex;
            parsedLayer.IsVirtual = layer.IsVirtual;
            if (!CollectionUtils.IsNullOrEmptyIList(layer.LayerParts))
            {
                // The frame vectors pair the layer's external normal with the frame's
                // left-to-right and bottom-to-top directions. Both bounding-plane calls below use
                // them.
                var frameVectors = new SelteRio.Revit.FramingExtensions4D.Classes.Profile.FrameVectors(FrameVectorBase.Create(
                    parsedLayer.ExternalFromCoreP.Normal, parsedFrame.Frame.GetFrameVectors().LeftToRight, parsedFrame.Frame.GetFrameVectors().BottomToTop));

                foreach (var partX in layer.LayerParts)
                {
                    // Any exception for one part is swallowed by the empty catch below, so that
                    // part yields no sheet and the loop moves on.
                    try
                    {

                        // For a Part, GetFacesAll may replace this transform through ref, and
                        // GetPartFrontFace then uses it. Other elements take their faces from a
                        // joined solid built with the identity transform, so the transform stays
                        // identity.
                        var partTransform = Transform.Identity;

                        var partFaces = partX is Part
                                ? partX.GetFacesAll(ref partTransform)
                                : SolidUtilities.GetJoinedSolid(partX, Transform.Identity).GetFaces();

                        var partFrontFace = PartUtilities.GetPartFrontFace(partFaces, partTransform, parsedLayer.ExternalFromCoreP.Normal);
                        if (partFrontFace != null)
                        {
                            var bp = BoundingPlanesUtils.DefineBoundingPlanesForFace(partFrontFace, frameVectors);

                            if (bp != null && bp.NotEmpty)
                            {

                                // The corners are projected onto the plane away from the exterior:
                                // for an exterior layer, InternalFromCoreP is used, otherwise
                                // ExternalFromCoreP. ExportFlipped swaps the choice, so a flipped
                                // exterior layer uses ExternalFromCoreP.
                                Plane bpPlaneForRotate = layer.IsExteriorFromCore ? layer.InternalFromCoreP : layer.ExternalFromCoreP;

                                if (layer.ExportFlipped)
                                {
                                    bpPlaneForRotate = layer.IsExteriorFromCore ? layer.ExternalFromCoreP : layer.InternalFromCoreP;
                                }

                                var intersectionPoints = bp.GetCornerPointsOfPlanesIntersectingPlane(bpPlaneForRotate);
                                if (!intersectionPoints.IsNullOrEmptyIList())
                                {
                                    // Points are read at indexes 0 to 3 with no count check. A
                                    // shorter non-empty list throws, and the catch then drops the
                                    // part.
                                    bp.BLP = intersectionPoints[0];
                                    bp.TLP = intersectionPoints[1];
                                    bp.TRP = intersectionPoints[2];
                                    bp.BRP = intersectionPoints[3];


                                    // BP holds the front face's planes with the moved corners.
                                    // BpOriginalGeometry is derived from all faces of the part.
                                    var profileSheat = new ParsedSheat(partX) { BP = bp, BpOriginalGeometry = BoundingPlanesUtils.DefineBoundingPlanesForFace(partFaces, frameVectors) };

                                    // This runs after BP is assigned, because the calculator
                                    // receives the sheet itself.
                                    profileSheat.CornerPoints = BoundaryPointsCalculator.Calculate(parsedFrame, profileSheat);

                                    // The front face's edges are turned into a profile on the
                                    // layer's curves-parsing plane, with the frame vector matching
                                    // that plane's normal.
                                    profileSheat.ProfileContour = ProfileByVectorsAnalyzer.GetProfileByVectors(
                                        partFrontFace.GetEdgesAsCurves().ToList(),
                                        parsedLayer.CurvesParsingPlane, parsedFrame.Frame.GetFrameVectors().GetPV(parsedLayer.CurvesParsingPlane.Normal), true);

                                    if (profileSheat.ProfileContour == null)
                                    {
                                        // A part with no profile contour is skipped, so every
                                        // stored sheet has one.
                                        continue;
                                    }

                                    // The contour is adjusted before the sheet is stored, so
                                    // anything reading ProfileContour later, such as the layout
                                    // calculator, sees the adjusted curves.
                                    ProfileByVectorsAnalyzer.MakeCurvesContiguous(profileSheat.ProfileContour, true);

                                    parsedLayer.Sheets.Add(profileSheat);
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                }

                // This runs once, after the part loop. Cuts and contours are therefore sought even
                // when no part produced a sheet.
                if (layer.LayerParts.IsNotEmpty())
                {
                    //теперь ищем все базируемые к сheat отверстия
                    CollectCutsByHostElements(parsedFrame, parsedLayer);

                    //ищем основной контур панели
                    var analysisResult = _profileAnalyzer.Analyse(parsedFrame, parsedLayer);
                    // The main profile and the additional profiles come from the same analysis
                    // result and fill the two layer contours.
                    analysisResult.Do(x => parsedLayer.LayerMainContour = x.MainProfile);
                    analysisResult.Do(x => parsedLayer.PanelingContours = x.AdditionalProfiles);
                }
            }

            return parsedLayer;
        }

        /// <summary>
        /// Two passes fill parsedLayer.HostedCuts: first the drills hosted by parts of each
        /// sublayer from GetLayers, then the frame-level drill cuts whose insertion point lies on
        /// this layer's external plane. Both passes add to the same list without any duplicate
        /// check.
        /// </summary>
        private void CollectCutsByHostElements(IParsedHost parsedFrame, ParsedLayerPaneling parsedLayer)
        {
            try
            {
                foreach (var partLayer in parsedLayer.GetLayers())
                {
                    foreach (var partX in partLayer.LayerParts)
                    {
                        try
                        {
                            var hostedElements =  partX.FindElementsHostetByElement(partX.Document);
                            if (!hostedElements.IsNullOrEmptyIList())
                            {
                                foreach (var hostedElement in hostedElements)
                                {
                                    // Only drill elements are read. Any other hosted element is
                                    // ignored.
                                    if (DrillCutByDetailParser.IsDrillElement(hostedElement))
                                    {
                                        {
                                            var cut = DrillCutByDetailParser.InitializeByDetail(hostedElement as FamilyInstance);
                                            // A drill whose depth equals zero, within the
                                            // IsDoubleEqual tolerance, is dropped, as is a detail
                                            // that gives no cut.
                                            if (cut != null && !cut.Depth.IsDoubleEqual(0))
                                            {
                                                parsedLayer.HostedCuts.Add(cut);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            // A part whose hosted drills cannot be read is skipped; the other
                            // parts still give their cuts.
                            continue;
                        }
                    }
                }

                if (!parsedFrame.HostedCuts.IsNullOrEmptyIList())
                {
                    foreach (var cutX in parsedFrame.HostedCuts)
                    {
                        // Only DrillCut entries of the frame are candidates. Other cut types stay
                        // at frame level.
                        var drillCut = cutX as DrillCut;
                        if (drillCut != null)
                        {
                            // The insertion point decides the layer: a drill belongs to this layer
                            // only if it lies on ExternalFromCoreP.
                            if (parsedLayer.ExternalFromCoreP.IsOnPlane(drillCut.InsertionPoint))
                            {
                                parsedLayer.HostedCuts.Add(cutX);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // An error outside a part's drills ends collection for this layer, but cuts already
                // added are kept.
                return;
            }
        }
    }
}
