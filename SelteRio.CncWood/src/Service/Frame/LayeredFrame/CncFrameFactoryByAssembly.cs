/*
 * Builds a layered CNC frame model from the members of an assembly that hosts a framed wall.
 * Members are picked by a usage parameter and a layer parameter, spread over the host's
 * compound-structure layers by where their solid centers fall, and filed as framing, parts,
 * nailing-free-zone or excluded elements. InitFrameStructure runs the whole pass: one layer per
 * compound layer, leftover members attached by matching layer values, mixed non-main layers split
 * into paneling and framing layers, sides fixed relative to the core, layers ordered and indexed,
 * and main-layer top and bottom plates tagged. The static recognition settings hold the parameter
 * names and accepted values that every static predicate reads; the constructor reloads them, so
 * static helpers see loaded settings only after an instance exists. Most steps swallow exceptions,
 * so a failure gives null or a partial result instead of an exception.
 */
using System.Collections.Generic;
using System.Linq;
using SelteRio.CncWood.BuisnessLogic.Frame.LayeredFrame.ExtensionMethods;
using SelteRio.CompoundStructureExtensions.Classes;
using SelteRio.CollectionExtensions;
using SelteRio.ElementExtentions;
using SelteRio.ElementUtils;
using SelteRio.Geometry;
using SelteRio.Geometry.DataClasses;
using SelteRio.Geometry.Models;
using SelteRio.GeometryAnalyzer;
using SelteRio.Revit.Extentions.InsertElements.ByCategory.RulesConfiguration;
using Autodesk.Revit.DB;
using SelteRio.Revit.FramingExtensions4D.Classes.Analysis.OpeningsInLayerProfile;
using SelteRio.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.Config;
using SelteRio.Revit.FramingExtensions4D.Classes.Selection;
using SelteRio.Revit.FramingExtensions4D.Frame.Layers;
using SelteRio.Revit.Types.InstanceParameterSwitchForFilter;
using SelteRio.Utilities.Comparers;
using CncLayerType = SelteRio.Revit.FramingExtensions4D.Frame.Layers.FrameLayerType;
using CurveExtensionsAc = SelteRio.Geometry.Extensions.CurveExtensions;
using GeometryLocationUtils = SelteRio.Geometry.LocationUtils;
using IParsedBeamExtensionsAc = SelteRio.GeometryAnalyzer.ExtensionMethods.IParsedBeamExtensions;
using ParameterUtilsAc = SelteRio.ElementUtils.ParameterUtilsAc;
using PointExtensionsAc = SelteRio.Geometry.Extensions.PointExtensions;
using SolidExtensionsAc = SelteRio.Geometry.Extensions.SolidExtensions;
using SelteRio.CncWood.ExporterConfiguration;
using SelteRio.CncWood.ExporterConfiguration.ByAssemblyStructure;

namespace SelteRio.CncWood.Service.Frame.LayeredFrame
{       
    public class CncFrameFactoryByAssembly
    {
        /// <summary>
        /// Host type stamped on every frame built here through CncFrame.Set.
        /// </summary>
        private readonly HostType _exportedHostType;
        /// <summary>
        /// Document access used to resolve each compound layer's material id to a Material.
        /// </summary>
        private readonly DocumentContainer _docH;

        /// <summary>
        /// Shared by all instances and every static predicate below. It starts as the Init defaults
        /// and is replaced by repository-loaded settings each time an instance is constructed, so
        /// the last construction wins for all callers.
        /// </summary>
        private static CncFrameStructureRecognitionDto _frameStructureRecognitionSettings = CncFrameStructureRecognitionDto.Init();

        public CncFrameFactoryByAssembly(DocumentContainer docH, HostType exportedHostType)
        {
            _docH = docH;
            _exportedHostType = exportedHostType;

            // Overwrites the static settings for every instance and static caller, not only for
            // this one.
            _frameStructureRecognitionSettings = CncFrameStructureRecognitionDto.ConstructRepository().Load();
        }
        /// <summary>
        /// Returns null when the assembly has no frame-generating members, the host has no compound
        /// layer infos, no kept layer has index 0, or an exception reaches this method's handler.
        /// Layers are built in compound-structure order, and each layer removes the members it
        /// claims from the shared list, so an element whose center falls inside two layers'
        /// boundaries goes to the earlier layer.
        /// </summary>
        public ICncFrame InitFrameStructure(FrameAnalyzerConfiguration frameAnalyzerConfig, WallAndFrames framedHost)
        {
            try
            {
                var frameGeneratingMembers = GetFrameGeneratingMembers(framedHost);
                if (frameGeneratingMembers.IsEmpty()) return null;

                var layerInfos = framedHost.GetFrameCompoundStructureLayerInfos();
                if (layerInfos.IsEmpty()) return null;

                // The frame is created first because each FrameLayerM is initialized against it
                // and its planes are computed with it.
                var cncFrame = CncFrame.Init(framedHost).Set(_exportedHostType);
                cncFrame.SetHostingAssemblyInstance(framedHost.GetAssemblyInstance());
                cncFrame.FrameAnalyzerConfig = frameAnalyzerConfig;
                var frameLayers = new List<FrameLayerM>();

                foreach (var layerInfo in layerInfos)
                {
                    var framingLayer = FrameLayerM.Init(cncFrame, layerInfo.Layer.Width)
                        .SetCompoundStructureLayerInfo(layerInfo)
                        .SetLayerMaterial(CollectorUtils.GetElement(_docH.Doc, layerInfo.Layer?.MaterialId) as Material)
                        .SetLayerFunction(layerInfo.Layer.Function);
                    framingLayer = CncFrameFactory.CalculateInteriorExteriorPlanesByFrameNorma(layerInfo, cncFrame, framingLayer);
                    // Passed by ref so claimed members leave the list; whatever remains after the
                    // loop is attached by layer parameter value further down.
                    framingLayer = CollectLayerMembers(framingLayer, ref frameGeneratingMembers);

                    // The core index comes from the first main element's layer parameter, and
                    // GetLayerIndex gives -1 when that value is blank or has no recognized prefix
                    // followed by a number. The side flag is read only for non-core indices, and
                    // MarkInternalExternalLayers may replace it later.
                    framingLayer.IndexFromCore = GetLayerIndex(framingLayer.LayerMainElements.FirstOrDefault());
                    if (framingLayer.IndexFromCore != 0)
                        framingLayer.IsExteriorFromCore = IsExternalLayer(framingLayer.LayerMainElements.FirstOrDefault());
                    
                    // Type, configuration and designation all come from the same first main
                    // element plus the compound layer's function, so a layer whose first element
                    // has an unrecognized usage ends up Invalid or None.
                    framingLayer.SetFrameLayerType(DefineFrameLayerType(framingLayer.LayerMainElements.FirstOrDefault(), layerInfo));
                    framingLayer.SetFrameConfigurationType(DefineConfigurationLayerType(framingLayer.LayerMainElements.FirstOrDefault(), layerInfo));
                    framingLayer.SetLayerDesignationType(DefineLayerDesignation(framingLayer.LayerMainElements.FirstOrDefault(), layerInfo));
                    // All over an empty LayerParts is true, so a layer without parts gets the flag
                    // too; otherwise every part must have an insulation usage.
                    framingLayer.SetWasSplitAdditionallySplitToParts(framingLayer.LayerParts.All(IsInsulationSheat));

                    // A layer that claimed nothing is marked virtual but not added, so it takes no
                    // part in splitting, sorting or indexing.
                    if (framingLayer.LayerMainElements.IsEmpty())
                    {
                        framingLayer.IsVirtual = true;
                    }
                    else
                    {
                        framingLayer = CollectModules(framingLayer);
                        framingLayer.IsSidingLayer();
                        frameLayers.Add(framingLayer);
                    }
                }

                // Members whose solid centers fell outside every layer are placed by their layer
                // parameter value instead of by geometry.
                if (frameGeneratingMembers.IsNotEmpty())
                    AddStructuralMembersToAppropriateLevelByLevelAbbreviation(frameLayers, frameGeneratingMembers);

                // Runs before CalculateBoundariesByElements so the layers produced by a split also
                // get boundaries computed from the elements each one holds.
                frameLayers = CheckAndSplitLayersIntoFramingAndPanelingExeptMainLayer(frameLayers, cncFrame);

                frameLayers.ForEach(layer => layer.CalculateBoundariesByElements());

                // All is true on an empty list, so a host whose layers all ended virtual returns
                // null here too; SortLayersFromExternal depends on at least one index-0 layer
                // existing.
                if (frameLayers.All(x => x.IndexFromCore != 0)) return null;

                // Side flags are recomputed relative to the main layer and replace the per-layer
                // values set in the loop.
                frameLayers = MarkInternalExternalLayers(frameLayers);

                frameLayers = SortLayersFromExternal(frameLayers);

                // GroupBy keeps first-occurrence order, and both halves of a split share the
                // source GroupUid, so they get the same LayerIndex. Example: sorted layers
                // paneling G1, framing G1, core G2, exterior G3 receive indices 0, 0, 1, 2.
                var layerGroups = frameLayers.GroupBy(layer => layer.GroupUid).ToList();

                frameLayers.Clear();
                for (var i = 0; i < layerGroups.Count; i++)
                {
                    foreach (var frameLayer in layerGroups[i].ToList())
                    {
                        frameLayer.LayerIndex = i;
                        frameLayers.Add(frameLayer);
                    }
                }

                // Depends on the boundaries computed above, because plates are matched against the
                // main layer's top and bottom boundary planes.
                PredefineTopBottomPlateMembersComponentTypes(frameLayers);

                frameLayers.ForEach(frameLayer => cncFrame.AddLayer(frameLayer));
                
                return cncFrame;
            }
            catch
            {
                // ignored
            }

            // Reached only after an exception was swallowed.
            return null;
        }

        /// <summary>
        /// Uses the first main layer holding elements as the anchor and the first non-blank layer
        /// value found before it: if that value is exterior, earlier layers become exterior and
        /// later ones interior, otherwise the reverse. With no value before, the first value after
        /// the anchor decides the other way round. With no anchor, or no value on either side,
        /// flags stay as they were.
        /// </summary>
        private List<FrameLayerM> MarkInternalExternalLayers(List<FrameLayerM> layers)
        {
            // FindIndex takes the first match, so with several main layers only the earliest in
            // list order anchors the sides.
            var mainLayerIndex = layers.FindIndex(x => x.IsMain && x.LayerMainElements.IsNotEmpty());
            if (mainLayerIndex < 0) return layers;

            var beforeFirstIndex = GetFirstLayerIndexValue(layers.Take(mainLayerIndex));
            if (!string.IsNullOrWhiteSpace(beforeFirstIndex))
            {
                MarkExteriorFromCore(layers, mainLayerIndex, IsExternalLayer(beforeFirstIndex));
                return layers;
            }

            var afterFirstIndex = GetFirstLayerIndexValue(layers.Skip(mainLayerIndex + 1));
            if (!string.IsNullOrWhiteSpace(afterFirstIndex))
                MarkExteriorFromCore(layers, mainLayerIndex, !IsExternalLayer(afterFirstIndex));

            return layers;
        }

        /// <summary>
        /// Scans elements layer by layer in list order and returns the first non-empty value, or
        /// null when no element has one.
        /// </summary>
        private string GetFirstLayerIndexValue(IEnumerable<FrameLayerM> layers)
        {
            return layers
                .SelectMany(x => x.LayerMainElements)
                .Select(GetLayerIndexValue)
                .FirstOrDefault(v => !string.IsNullOrEmpty(v));
        }

        /// <summary>
        /// The layer at mainIndex keeps its flag; layers before it get beforeIsExterior and layers
        /// after it the opposite. Example: main at 1 with beforeIsExterior true makes layer 0
        /// exterior and layers 2 and 3 interior.
        /// </summary>
        private void MarkExteriorFromCore(List<FrameLayerM> layers, int mainIndex, bool beforeIsExterior)
        {
            for (var i = 0; i < layers.Count; i++)
                if (i != mainIndex)
                    layers[i].IsExteriorFromCore = i < mainIndex ? beforeIsExterior : !beforeIsExterior;
        }

        /// <summary>
        /// Computes offset opening profiles from the host and the layer's compound layer info and
        /// adds each one to the layer; an exception leaves whatever profiles were already added.
        /// </summary>
        private void CollectSidingProfilesForTrim(WallAndFrames framedHost, FrameLayerM frameLayer)
        {
            try
            {
                var openingInLayerCalculator = new OpeningInLayerCalculator(framedHost.FrameHost, frameLayer.GetCompoundStructureLayerInfo());

                var profiles = openingInLayerCalculator.CalculateOffsetedProfiles();
                if (profiles.IsNotEmpty())
                    foreach (var profile in profiles)
                        frameLayer.AddOffsettedOpeningsProfile(profile);
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// Groups members by layer parameter value and gives each group to the first layer whose
        /// first main element carries the same value, compared case-insensitively under the current
        /// culture. Members with a blank value or no matching layer are dropped, and an exception
        /// stops the remaining groups.
        /// </summary>
        private void AddStructuralMembersToAppropriateLevelByLevelAbbreviation(List<FrameLayerM> layers, List<Element> members)
        {
            try
            {
                if (members.IsEmpty()) return;

                foreach (var membersByLayerGroup in members.GroupBy(GetLayerIndexValue))
                {
                    if (string.IsNullOrWhiteSpace(membersByLayerGroup.Key)) continue;

                    var appropriateLayer =
                        layers.Find(layer => GetLayerIndexValue(layer.LayerMainElements.FirstOrDefault())
                            .Equals(membersByLayerGroup.Key, System.StringComparison.CurrentCultureIgnoreCase));

                    if (appropriateLayer is null) continue;
                    membersByLayerGroup.ToList().ForEach(groupMember => AddMember(appropriateLayer, groupMember));
                }
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// Replaces each non-main layer holding both framing elements and parts with the paneling
        /// and framing layers built from it, keeping list order; other layers pass through. If a
        /// split yields nothing the source layer is kept, and if anything throws the input list is
        /// returned unchanged.
        /// </summary>
        private List<FrameLayerM> CheckAndSplitLayersIntoFramingAndPanelingExeptMainLayer(List<FrameLayerM> layers, ICncFrame cncFrame)
        {
            try
            {
                var result = new List<FrameLayerM>();
                foreach (var frameLayer in layers)
                {
                    if (!frameLayer.IsMain && frameLayer.LayerElements.IsNotEmpty() && frameLayer.LayerParts.IsNotEmpty())
                    {
                        var splitLayers = SeparateLayerByFramingAndPaneling(frameLayer, cncFrame);
                        if (splitLayers.IsNotEmpty()) //add framing and paneling
                        {
                            result.AddRange(splitLayers);
                            continue;
                        }
                    }

                    result.Add(frameLayer);
                }
                return result;
            }
            catch
            {
                // ignored
            }

            return layers;
        }

        /// <summary>
        /// Builds two layers from the same compound layer info: paneling with the parts, then
        /// framing with the framing elements. Both copy the source's core index, side flag and
        /// GroupUid so sorting and indexing treat them as one position, and both receive the
        /// nailing-free-zone elements. Each is typed from its own first element. If an exception
        /// comes after the paneling layer was added, the list holds only that layer and the caller
        /// uses it.
        /// </summary>
        private List<FrameLayerM> SeparateLayerByFramingAndPaneling(FrameLayerM frameLayer, ICncFrame cncFrame)
        {
            var result = new List<FrameLayerM>();
            try
            {
                var layerInfo = frameLayer.GetCompoundStructureLayerInfo();

                var panelingLayer = FrameLayerM.Init(cncFrame, layerInfo.Layer.Width)
                    .SetIsVirtualByCompoundLayerStructureInfo(layerInfo.IsVirtualLayer())
                    .SetLayerMaterial(CollectorUtils.GetElement(_docH.Doc, layerInfo.Layer?.MaterialId) as Material)
                    .SetLayerFunction(layerInfo.Layer.Function);
                panelingLayer = CncFrameFactory.CalculateInteriorExteriorPlanesByFrameNorma(layerInfo, cncFrame, panelingLayer);
                panelingLayer.IndexFromCore = frameLayer.IndexFromCore;
                panelingLayer.IsExteriorFromCore = frameLayer.IsExteriorFromCore;
                panelingLayer.SetFrameLayerType(DefineFrameLayerType(frameLayer.LayerParts.FirstOrDefault(), layerInfo));
                panelingLayer.SetFrameConfigurationType(DefineConfigurationLayerType(frameLayer.LayerParts.FirstOrDefault(), layerInfo));
                panelingLayer.SetLayerDesignationType(DefineLayerDesignation(frameLayer.LayerParts.FirstOrDefault(), layerInfo));
                panelingLayer.SetWasSplitAdditionallySplitToParts(false);
                // ToList gives the new layers their own list instances instead of sharing the
                // source layer's.
                panelingLayer.LayerParts = frameLayer.LayerParts.ToList();
                panelingLayer.LayerPartsWithExcluded = frameLayer.LayerPartsWithExcluded.ToList();
                panelingLayer.LayerNailingFreeZoneElements = frameLayer.LayerNailingFreeZoneElements.ToList();
                panelingLayer = CollectModules(panelingLayer);
                panelingLayer.GroupUid = frameLayer.GroupUid;
                result.Add(panelingLayer);

                var framingLayer = FrameLayerM.Init(cncFrame, layerInfo.Layer.Width)
                    .SetIsVirtualByCompoundLayerStructureInfo(layerInfo.IsVirtualLayer())
                    .SetLayerMaterial(CollectorUtils.GetElement(_docH.Doc, layerInfo.Layer?.MaterialId) as Material)
                    .SetLayerFunction(layerInfo.Layer.Function);
                framingLayer = CncFrameFactory.CalculateInteriorExteriorPlanesByFrameNorma(layerInfo, cncFrame, framingLayer);
                framingLayer.IndexFromCore = frameLayer.IndexFromCore;
                framingLayer.IsExteriorFromCore = frameLayer.IsExteriorFromCore;
                framingLayer.SetFrameLayerType(DefineFrameLayerType(frameLayer.LayerElements.FirstOrDefault(), layerInfo));
                framingLayer.SetFrameConfigurationType(DefineConfigurationLayerType(frameLayer.LayerElements.FirstOrDefault(), layerInfo));
                framingLayer.SetLayerDesignationType(DefineLayerDesignation(frameLayer.LayerElements.FirstOrDefault(), layerInfo));
                framingLayer.SetWasSplitAdditionallySplitToParts(false);
                framingLayer.LayerElements = frameLayer.LayerElements.ToList();
                framingLayer.ExcludedLayerElements = frameLayer.ExcludedLayerElements.ToList();
                framingLayer.LayerNailingFreeZoneElements = frameLayer.LayerNailingFreeZoneElements.ToList();
                framingLayer = CollectModules(framingLayer);
                framingLayer.GroupUid = frameLayer.GroupUid;
                result.Add(framingLayer);
            }
            catch
            {
                // ignored
            }

            return result;
        }

        /// <summary>
        /// Groups main elements by non-blank module group value and adds one module per distinct
        /// value; elements without a value stay outside modules. Returns the layer unchanged when
        /// it has no main elements or none carries a value.
        /// </summary>
        private FrameLayerM CollectModules(FrameLayerM frameLayer)
        {
            try
            {
                if (frameLayer.LayerMainElements.IsEmpty()) return frameLayer;

                var moduleGroupMembers = frameLayer.LayerMainElements.FindAll(member => !string.IsNullOrWhiteSpace(GetModuleGroupValue(member)));
                if (moduleGroupMembers.IsEmpty()) return frameLayer;

                foreach (var moduleGroupMember in moduleGroupMembers.GroupBy(GetModuleGroupValue))
                    frameLayer.AddLayerModule(FrameLayerModule.Create(null, moduleGroupMember.ToList()));
            }
            catch
            {
                // ignored
            }

            return frameLayer;
        }

        /// <summary>
        /// Orders interior layers by descending core index, then the first index-0 layer, then
        /// exterior layers by ascending index. Example: interior 2 and 1, core, exterior 1 and 2
        /// come out as I2, I1, core, E1, E2. Any further layer with index 0 is left out, and layers
        /// with index -1 land in the interior or exterior part by their flag.
        /// </summary>
        private List<FrameLayerM> SortLayersFromExternal(List<FrameLayerM> layers)
        {
            var sortedLayers = new List<FrameLayerM>();
            var internalLayers = layers.FindAll(x => !x.IsExteriorFromCore && x.IndexFromCore != 0)
                .OrderByDescending(x => x.IndexFromCore)
                .ToList();
            if (internalLayers.IsNotEmpty())
                sortedLayers.AddRange(internalLayers);

            // On the InitFrameStructure path an index-0 layer is known to exist, so this Find does
            // not add null there.
            sortedLayers.Add(layers.Find(x => x.IndexFromCore == 0));

            var externalLayers = layers.FindAll(x => x.IsExteriorFromCore && x.IndexFromCore != 0)
                .OrderBy(x => x.IndexFromCore)
                .ToList();
            if (externalLayers.IsNotEmpty())
                sortedLayers.AddRange(externalLayers);

            return sortedLayers;
        }

        /// <summary>
        /// Claims every remaining member whose solid center lies in this layer's boundaries,
        /// removes the claimed ones from the shared list by case-insensitive UniqueId match, and
        /// files each through AddMember. An exception leaves list and layer as far as they got.
        /// </summary>
        private FrameLayerM CollectLayerMembers(FrameLayerM frameLayer, ref List<Element> members)
        {
            try
            {
                if (members.IsEmpty()) return frameLayer;
                
                var layerElements = members.FindAll(element => frameLayer.IsInBoundaries(SolidExtensionsAc.ComputeCenterBySolids(element)));

                if (layerElements.IsNotEmpty())
                {
                    members.RemoveAll
                    (
                        member => layerElements.Any
                        (
                            element => element.UniqueId.Equals
                            (
                                member.UniqueId, System.StringComparison.OrdinalIgnoreCase
                            )
                        )
                    );
                
                    foreach (var element in layerElements)
                        AddMember(frameLayer, element);
                }
            }
            catch (System.Exception)
            {
                
            }

            return frameLayer;
        }

        /// <summary>
        /// Files a member into one list by priority: nailing-free zone first; then sheathing,
        /// membrane and insulation usages into parts, or parts-with-excluded when the exclude flag
        /// is set; then other excluded members; then framing or siding into layer elements. A
        /// member matching none is not stored, and one matching several usages takes the first
        /// branch reached.
        /// </summary>
        private void AddMember(FrameLayerM frameLayer, Element member)
        {
            try
            {
                if (IParsedBeamExtensionsAc.IsNailingFreeZoneMember(member))
                {
                    frameLayer.LayerNailingFreeZoneElements.Add(member);
                    return;
                }
                
                if (IsSheathing(member))
                {
                    if(IsExcludedFromExport(member))
                        frameLayer.LayerPartsWithExcluded.Add(member);
                    else
                        frameLayer.LayerParts.Add(member);
                    
                    return;
                }
                
                if (IsMembraneElement(member))
                {
                    if(IsExcludedFromExport(member))
                        frameLayer.LayerPartsWithExcluded.Add(member);
                    else
                        frameLayer.LayerParts.Add(member);
                    
                    return;
                }
                
                if (IsInsulationSheat(member))
                {
                    if(IsExcludedFromExport(member))
                        frameLayer.LayerPartsWithExcluded.Add(member);
                    else
                        frameLayer.LayerParts.Add(member);
                    
                    return;
                }
                
                // Coming after the part checks, this keeps excluded parts with the parts lists
                // while excluded framing or siding never reaches LayerElements.
                if (IsExcludedFromExport(member))
                {
                    frameLayer.ExcludedLayerElements.Add(member);
                    return;
                }
                
                if (IsFramingElement(member))
                {
                    frameLayer.LayerElements.Add(member);
                    return;
                }
                
                if (IsSidingElement(member))
                {
                    frameLayer.LayerElements.Add(member);
                    return;
                }
            }
            catch (System.Exception)
            {

            }
        }

        /// <summary>
        /// Exact match, case-insensitive under the invariant culture, of the usage parameter
        /// against the configured insulation values; the predicates below follow the same pattern
        /// with their own value lists.
        /// </summary>
        public static bool IsInsulationSheat(Element member)
        {
            var memberUsage = GetMemberUsage(member);
            if (_frameStructureRecognitionSettings.MemberTypeRecognitionSettings.InsulationSheatValues
                .Any(usage => usage.Equals(memberUsage, System.StringComparison.InvariantCultureIgnoreCase)))
                return true;
            return false;
        }
        
        /// <summary>
        /// Sheathing values are checked first among the part usages in AddMember.
        /// </summary>
        public static bool IsSheathing(Element member)
        {
            var memberUsage = GetMemberUsage(member);
            if (_frameStructureRecognitionSettings.MemberTypeRecognitionSettings.SheathingParameterValues
                .Any(usage => usage.Equals(memberUsage, System.StringComparison.InvariantCultureIgnoreCase)))
                return true;
            return false;
        }
        /// <summary>
        /// Matches the list from PlateStudParameterValues(), the same list DefineLayerDesignation
        /// uses to recognize frame members.
        /// </summary>
        public static bool IsFramingElement(Element member)
        {
            var memberUsage = GetMemberUsage(member);
            if (_frameStructureRecognitionSettings.MemberTypeRecognitionSettings.PlateStudParameterValues()
                .Any(usage => usage.Equals(memberUsage, System.StringComparison.InvariantCultureIgnoreCase)))
                return true;
            return false;
        }
        
        /// <summary>
        /// Selects the main layer's plates for top and bottom tagging.
        /// </summary>
        public static bool IsPlateElement(Element member)
        {
            var memberUsage = GetMemberUsage(member);
            if (_frameStructureRecognitionSettings.MemberTypeRecognitionSettings.PlateParameterValues
                .Any(usage => usage.Equals(memberUsage, System.StringComparison.InvariantCultureIgnoreCase)))
                return true;
            return false;
        }

        /// <summary>
        /// In AddMember, siding members land in LayerElements alongside framing.
        /// </summary>
        public static bool IsSidingElement(Element member)
        {
            var memberUsage = GetMemberUsage(member);
            if (_frameStructureRecognitionSettings.MemberTypeRecognitionSettings.SidingParameterValues
                .Any(usage => usage.Equals(memberUsage, System.StringComparison.InvariantCultureIgnoreCase)))
                return true;
            return false;
        }

        /// <summary>
        /// Membrane members are stored with parts in AddMember.
        /// </summary>
        public static bool IsMembraneElement(Element member)
        {
            var memberUsage = GetMemberUsage(member);
            if (_frameStructureRecognitionSettings.MemberTypeRecognitionSettings.MembraneParameterValues
                .Any(usage => usage.Equals(memberUsage, System.StringComparison.InvariantCultureIgnoreCase)))
                return true;
            return false;
        }

        /// <summary>
        /// Keeps, in member order, the assembly members that pass IsFrameGeneratingElement; this is
        /// the pool InitFrameStructure spreads over layers.
        /// </summary>
        private List<Element> GetFrameGeneratingMembers(WallAndFrames framedHost)
        {
            List<Element> frameGeneratingMembers = new();
            var members = framedHost.GetAssemblyInstance().GetMembers();
            foreach (var member in members)
            {
                if (IsFrameGeneratingElement(member))
                    frameGeneratingMembers.Add(member);
            }
            return frameGeneratingMembers;
        }
        
        /// <summary>
        /// Requires a non-blank usage and layer value, a solid center, a usage equal to one of all
        /// configured type values, and a layer value starting with one of the configured layer
        /// abbreviations. The center check lets CollectLayerMembers test every pooled element's
        /// position.
        /// </summary>
        public static bool IsFrameGeneratingElement(Element e)
        {
            var usage = GetMemberUsage(e);
            var layerAbbreviation = GetLayerIndexValue(e);
            if (string.IsNullOrWhiteSpace(usage) || string.IsNullOrWhiteSpace(layerAbbreviation)) return false;
            if(SolidExtensionsAc.ComputeCenterBySolids(e) is null) return false;
            
            return _frameStructureRecognitionSettings.MemberTypeRecognitionSettings.GetAllPossibleValues()
                       .Any(x => x.Equals(usage, System.StringComparison.InvariantCultureIgnoreCase))
                   && _frameStructureRecognitionSettings.MemberLayerRecognitionSettings.GetAllPossibleValues()
                       .Any(x => layerAbbreviation.StartsWith(x, System.StringComparison.InvariantCultureIgnoreCase));
        }

        /// <summary>
        /// Reads the configured usage parameter from the instance or its type as a string; every
        /// usage predicate goes through here.
        /// </summary>
        public static string GetMemberUsage(Element e)
        {
            return ParameterUtilsAc.GetParameterValueInstaceOrTypeAsStringNotNullable(e,
                _frameStructureRecognitionSettings.MemberTypeRecognitionSettings.MemberTypeParameterName);
        }

        /// <summary>
        /// Reads the configured layer parameter, whose value is an abbreviation prefix followed by
        /// a number as parsed by ExtractIndex.
        /// </summary>
        public static string GetLayerIndexValue(Element e)
        {
            return ParameterUtilsAc.GetParameterValueInstaceOrTypeAsStringNotNullable(e,
                _frameStructureRecognitionSettings.MemberLayerRecognitionSettings.MemberLayerParameterName);
        }

        public static int GetLayerIndex(Element member)
        {
            return GetLayerIndex(GetLayerIndexValue(member));
        }

        /// <summary>
        /// Tries the internal, exterior, then main abbreviation lists and returns the number after
        /// the first prefix that parses, or -1. The side is not encoded: an interior and an
        /// exterior value with the same number give the same result. Example: with AB in the
        /// exterior list only, AB3 gives 3.
        /// </summary>
        public static int GetLayerIndex(string layerIndexString)
        {
            if (string.IsNullOrWhiteSpace(layerIndexString)) return -1;

            if (ExtractIndex(layerIndexString, _frameStructureRecognitionSettings.MemberLayerRecognitionSettings.InternalLayerAbbreviations, out var index) ||
                ExtractIndex(layerIndexString, _frameStructureRecognitionSettings.MemberLayerRecognitionSettings.ExteriorLayerAbbreviations, out index) ||
                ExtractIndex(layerIndexString, _frameStructureRecognitionSettings.MemberLayerRecognitionSettings.MainLayerAbbreviations, out index))
                    return index;

            return -1;
        }

        public static bool IsMainLayer(Element member) => IsMainLayer(GetLayerIndexValue(member));

        /// <summary>
        /// True only for a main-list prefix followed by 0.
        /// </summary>
        public static bool IsMainLayer(string layerIndexString)
        {
            if (string.IsNullOrWhiteSpace(layerIndexString)) return false;

            return ExtractIndex(layerIndexString, _frameStructureRecognitionSettings.MemberLayerRecognitionSettings.MainLayerAbbreviations, out var index) && index == 0;
        }

        public static bool IsInternalLayer(Element e) => IsInternalLayer(GetLayerIndexValue(e));

        /// <summary>
        /// Needs an internal prefix with a positive number, so a number of 0 does not count as
        /// internal.
        /// </summary>
        public static bool IsInternalLayer(string layerIndexString)
        {
            if (string.IsNullOrWhiteSpace(layerIndexString)) return false;

            return ExtractIndex(layerIndexString, _frameStructureRecognitionSettings.MemberLayerRecognitionSettings.InternalLayerAbbreviations, out var index) && index > 0;
        }

        public static bool IsExternalLayer(Element e) => IsExternalLayer(GetLayerIndexValue(e));

        /// <summary>
        /// Needs an exterior prefix with a positive number; MarkInternalExternalLayers uses this to
        /// decide which side of the main layer is exterior.
        /// </summary>
        public static bool IsExternalLayer(string layerIndexString)
        {
            if (string.IsNullOrWhiteSpace(layerIndexString)) return false;

            return ExtractIndex(layerIndexString, _frameStructureRecognitionSettings.MemberLayerRecognitionSettings.ExteriorLayerAbbreviations, out var index) && index > 0;
        }
        
        /// <summary>
        /// Tries abbreviations in list order; a prefix that matches but leaves text int.TryParse
        /// rejects is passed over for the next. Example: with A then AB, value AB2 first matches A
        /// with remainder B2, which fails, then AB with 2, giving 2. TryParse accepts surrounding
        /// whitespace and a sign. An exception returns false.
        /// </summary>
        private static bool ExtractIndex(string layerIndexString, List<string> layerAbbreviations, out int index)
        {
            index = -1;
            try
            {
                if (!layerAbbreviations
                        .Any(abbreviation => layerIndexString.StartsWith(abbreviation, System.StringComparison.InvariantCultureIgnoreCase)))
                    return false;
                
                foreach (var abbreviation in layerAbbreviations)
                {
                    if (layerIndexString.StartsWith(abbreviation, System.StringComparison.InvariantCultureIgnoreCase))
                        if (int.TryParse(layerIndexString.Substring(abbreviation.Length), out index))
                            return true;
                }
            }
            catch
            {
                // ignored
            }
            return false;
        }

        /// <summary>
        /// A Membrane or Insulation function on the compound layer overrides usage. Otherwise frame
        /// members are MainFrame when their layer value is a main prefix with 0 and SecondaryFrame
        /// otherwise; siding gives HorizontalSiding, then sheathing, then membrane, else Invalid.
        /// Exceptions in the compound check fall through to the usage checks.
        /// </summary>
        public static LayerDesignationType DefineLayerDesignation(Element member, CompoundStructureLayerInfo compoundLayerStructureInfo)
        {
            try
            {
                if (compoundLayerStructureInfo?.Layer is not null)
                {
                    if (compoundLayerStructureInfo.Layer.Function == MaterialFunctionAssignment.Membrane)
                        return LayerDesignationType.Membrane;
                    if (compoundLayerStructureInfo.Layer.Function == MaterialFunctionAssignment.Insulation)
                        return LayerDesignationType.Insulation;
                }
            }
            catch
            {
                // ignored
            }

            // No branch handles insulation usage, so an insulation member in a layer whose
            // function is not Insulation comes out Invalid.
            var memberUsage = GetMemberUsage(member);
            if (_frameStructureRecognitionSettings.MemberTypeRecognitionSettings.PlateStudParameterValues()
                .Any(usage => usage.Equals(memberUsage, System.StringComparison.InvariantCultureIgnoreCase)))
            {
                if (!IsMainLayer(member))
                    return LayerDesignationType.SecondaryFrame;

                return LayerDesignationType.MainFrame;
            }

            if (_frameStructureRecognitionSettings.MemberTypeRecognitionSettings.SidingParameterValues
                .Any(usage => usage.Equals(memberUsage, System.StringComparison.InvariantCultureIgnoreCase)))
                return LayerDesignationType.HorizontalSiding;

            if (_frameStructureRecognitionSettings.MemberTypeRecognitionSettings.SheathingParameterValues
                .Any(usage => usage.Equals(memberUsage, System.StringComparison.InvariantCultureIgnoreCase)))
                return LayerDesignationType.Sheathing;

            if (_frameStructureRecognitionSettings.MemberTypeRecognitionSettings.MembraneParameterValues
                .Any(usage => usage.Equals(memberUsage, System.StringComparison.InvariantCultureIgnoreCase)))
                return LayerDesignationType.Membrane;

            return LayerDesignationType.Invalid;
        }

        /// <summary>
        /// Membrane, insulation and unrecognized designations all become Invalid. Example: a stud
        /// whose layer value is a main prefix with 0 is MainFrame and so Main; the same stud in
        /// another layer is SecondaryFrame and so Framing.
        /// </summary>
        public static CncLayerType DefineFrameLayerType(Element member, CompoundStructureLayerInfo compoundLayerStructureInfo)
        {
            var designation = DefineLayerDesignation(member, compoundLayerStructureInfo);

            if (designation == LayerDesignationType.Invalid)
                return CncLayerType.Invalid;
            if (designation == LayerDesignationType.MainFrame)
                return CncLayerType.Main;
            if (designation == LayerDesignationType.SecondaryFrame)
                return CncLayerType.Framing;
            if (designation == LayerDesignationType.Sheathing)
                return CncLayerType.Sheathing;
            if (designation == LayerDesignationType.Panel)
                return CncLayerType.Sheathing;
            if (designation == LayerDesignationType.VerticalNailer)
                return CncLayerType.Nailer;
            if (designation == LayerDesignationType.HorizontalNailer)
                return CncLayerType.Nailer;
            if (designation == LayerDesignationType.VerticalSiding)
                return CncLayerType.Siding;
            if (designation == LayerDesignationType.HorizontalSiding)
                return CncLayerType.Siding;
            if (designation == LayerDesignationType.Membrane)
                return CncLayerType.Invalid;
            if (designation == LayerDesignationType.Insulation)
                return CncLayerType.Invalid;
            if (designation == LayerDesignationType.RotatedPlatesNailing)
                return CncLayerType.Invalid;
            if (designation == LayerDesignationType.Mob2Optimization)
                return CncLayerType.Invalid;

            return CncLayerType.Invalid;
        }

        /// <summary>
        /// Frames map to Main or Framing, nailers to SkeletalNailer, sidings to Cladding, and every
        /// other designation to None.
        /// </summary>
        public static ConfigurationType DefineConfigurationLayerType(Element member, CompoundStructureLayerInfo compoundLayerStructureInfo)
        {
            var designation = DefineLayerDesignation(member, compoundLayerStructureInfo);

            if (designation == LayerDesignationType.Invalid)
                return ConfigurationType.None;
            if (designation == LayerDesignationType.MainFrame)
                return ConfigurationType.Main;
            if (designation == LayerDesignationType.SecondaryFrame)
                return ConfigurationType.Framing;
            if (designation == LayerDesignationType.Sheathing)
                return ConfigurationType.None;
            if (designation == LayerDesignationType.Panel)
                return ConfigurationType.None;
            if (designation == LayerDesignationType.VerticalNailer)
                return ConfigurationType.SkeletalNailer;
            if (designation == LayerDesignationType.HorizontalNailer)
                return ConfigurationType.SkeletalNailer;
            if (designation == LayerDesignationType.VerticalSiding)
                return ConfigurationType.Cladding;
            if (designation == LayerDesignationType.HorizontalSiding)
                return ConfigurationType.Cladding;
            if (designation == LayerDesignationType.Membrane)
                return ConfigurationType.None;
            if (designation == LayerDesignationType.Insulation)
                return ConfigurationType.None;
            if (designation == LayerDesignationType.RotatedPlatesNailing)
                return ConfigurationType.None;
            if (designation == LayerDesignationType.Mob2Optimization)
                return ConfigurationType.None;

            return ConfigurationType.None;
        }

        /// <summary>
        /// Reads the configured exclude parameter from the instance or type as a boolean.
        /// </summary>
        public static bool IsExcludedFromExport(Element member)
        {
            return ParameterUtilsAc.GetParameterValueInstaceOrTypeBooleanNotNulable(member, _frameStructureRecognitionSettings.MemberExcludeParameter);
        }

        /// <summary>
        /// Module group values decide how CollectModules groups main elements.
        /// </summary>
        public static string GetModuleGroupValue(Element e)
        {
            return ParameterUtilsAc.GetParameterValueInstaceOrTypeAsStringNotNullable(e, _frameStructureRecognitionSettings.MemberModuleGroupParameter);
        }

        /// <summary>
        /// Works on the first IsMain layer: plates with a location curve are reduced to their two
        /// endpoints, the run nearest the top boundary is tagged TopPlate and the run nearest the
        /// bottom BottomPlate. Plates without a location curve are ignored, and an exception keeps
        /// tags already set.
        /// </summary>
        private void PredefineTopBottomPlateMembersComponentTypes(List<FrameLayerM> layers)
        {
            try
            {
                var mainLayer = layers.Find(layer => layer.IsMain);
                if (mainLayer is null || mainLayer.LayerElements.IsEmpty()) return;
                var plateMembers = mainLayer.LayerElements.FindAll(IsPlateElement);
                if (plateMembers.IsEmpty()) return;
                var plateEndPoints = new List<(Element plate, XYZ begin, XYZ end)>();
                foreach (var plateMember in plateMembers)
                {
                    var curve = GeometryLocationUtils.GetLocationCurveCurve(plateMember);
                    if (curve is null) continue;
                    plateEndPoints.Add((plateMember, CurveExtensionsAc.EndPoint(curve, 0), CurveExtensionsAc.EndPoint(curve, 1)));
                }
                
                // Bottom runs after top, so a plate in both nearest sets ends as BottomPlate
                // because its dictionary entry is overwritten.
                SetPlateComponentTypesByNearestBoundary(mainLayer, plateEndPoints, mainLayer.Boundaries.Top, ComponentType.TopPlate);
                SetPlateComponentTypesByNearestBoundary(mainLayer, plateEndPoints, mainLayer.Boundaries.Bottom, ComponentType.BottomPlate);
            }
            catch
            {
                //ignored
            }
        }

        /// <summary>
        /// Groups plates by the smaller of their two endpoint distances to the boundary plane, with
        /// DoubleEqualityComparer deciding which distances are equal, takes the group with the
        /// least distance, widens it through FindAllInlineByJoinOnEnd, and records the type per
        /// UniqueId. Example: plates at 0.0, 0.0 and 2.5 from the top plane form groups 0.0 and
        /// 2.5, and the two at 0.0 are used.
        /// </summary>
        private static void SetPlateComponentTypesByNearestBoundary(FrameLayerM mainLayer, 
            List<(Element plate, XYZ begin, XYZ end)> plateEndPoints, Plane boundary, 
            ComponentType componentType)
        {
            if (plateEndPoints.IsEmpty()) return;
            
            foreach (var element in GeometryLocationUtils
                .FindAllInlineByJoinOnEnd(plateEndPoints
                    .GroupBy(plate => System.Math.Min(PointExtensionsAc.DistanceTo(plate.begin, boundary, false, 1, -1), PointExtensionsAc.DistanceTo(plate.end, boundary, false, 1, -1)), 
                        new DoubleEqualityComparer())
                    .OrderBy(plate => plate.Key).First().Select(plate => plate.plate).ToList()))
            {
                // The indexer adds or replaces, so a later call for the same element overwrites
                // the earlier type.
                mainLayer.BeamComponentTypesByFrameConfig[element.UniqueId] = componentType;
            }
        }
    }
}
