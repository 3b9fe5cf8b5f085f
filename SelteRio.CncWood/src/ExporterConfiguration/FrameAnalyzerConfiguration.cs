/*
 * Holds one document's CNC export settings: an export configuration, a marking configuration and
 * an advanced configuration, plus element filters built from the rules those configurations store.
 * The constructor keeps the document container, builds two naming fillers from it, and by default
 * calls InitConfigs. InitConfigs loads each default configuration, branches on Core.SawType to
 * fill naming parts and build filters from candidate filters collected from the document, and ends
 * by passing the export and advanced configurations through ExportConfiguration.ManageConfigBySaw.
 * SeparatePartsConfig carries per-element override instances; GetConfigForPart and
 * GetConfigForLayer return one of these or fall back to the current instance.
 */
using SelteRio.BimCore.Models.Parameters;
using SelteRio.CncWood.BuisnessLogic.Providers;
using SelteRio.CncWood.Exporter.Utils;
using SelteRio.CncWood.Service.Frame.LayeredFrame.Parsed;
using SelteRio.CncWood.Utils;
using SelteRio.CommonControls.Filtering.Implementations.FiltersPanel;
using SelteRio.CommonControls.Filtering.Implementations.Persistance;
using SelteRio.CommonControls.FilteringTreeEx;
using SelteRio.CompoundStructureExtensions;
using SelteRio.Common.Filtering.Implementations;
using SelteRio.ElementExtentions;
using SelteRio.ElementExtentions.StorageClasses.CNC.DataClasses;
using SelteRio.ElementUtils.Filters.ElementParameters.Models;
using SelteRio.CncUtils.BuisnessLogic.Providers;
using SelteRio.Geometry;
using SelteRio.Revit.Extentions.Database;
using SelteRio.Revit.Extentions.DB.Analytical;
using SelteRio.Revit.FramingExtensions4D.Classes.CNC;
using SelteRio.Revit.FramingExtensions4D.Classes.CNC.ExportConfig;
using SelteRio.Revit.FramingExtensions4D.Classes.CNC.MarkingConfig;
using SelteRio.Revit.FramingExtensions4D.Classes.Connections;
using SelteRio.Revit.FramingExtensions4D.Classes.Parts.Frame.Connections;
using SelteRio.Revit.FramingExtensions4D.Classes.Parts.PartAnalysis.CncNailing;
using SelteRio.Revit.FramingExtensions4D.Marking;
using SelteRio.Share;
using SelteRio.Utilities;
using SelteRio.Wpf.CollectionExtensions;
using Autodesk.Revit.DB;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using SelteRio.Common.Filtering.Interfaces;
using SelteRio.CncWood.BuisnessLogic.Models;
using SelteRio.Revit.FramingExtensions4D;
using SelteRio.Revit.FramingExtensions4D.Classes;

namespace SelteRio.CncWood.ExporterConfiguration;

/// <summary>
/// Equality and hashing depend only on the GUIDs of the three configurations, not on the filters or
/// the per-part overrides.
/// </summary>
public class FrameAnalyzerConfiguration : IEquatable<FrameAnalyzerConfiguration>
{
    private DocumentContainer _docH;
    /// <summary>
    /// Both fillers are created once in the constructor from the container passed there;
    /// InitConfigs uses them to resolve naming parts and split parameters.
    /// </summary>
    private MarkingConfigNamingPartsFiller _markingConfigNamingPartsFiller;
    private FileNamingPartsFiller _fileNamingPartsFiller;

    public DocumentContainer DocH
    {
        get => _docH;
        set => _docH = value;
    }

    public ExportConfiguration ExportConfig { get; set; }

    public MarkingConfigVM MarkingConfig { get; set; }

    public AdvancedConfigVM AdvancedConfig { get; set; }

    /// <summary>
    /// Each of these four stays null unless InitConfigs finds non-empty rules for it and the saw
    /// type selects it.
    /// </summary>
    public IFilter<Element> FrameElementsFiltering { get; set; }
    public IFilter<Element> FrameCltPanelsFiltering { get; set; }
    public IFilter<Element> FramePartFiltering { get; set; }
    public IFilter<Element> FrameDetailsFiltering { get; set; }

    /// <summary>
    /// XmlSerializer skips this property; it is rebuilt from a stock file in InitConfigs when the
    /// saw type supports nesting by stock.
    /// </summary>
    [XmlIgnore]
    public SheathingNestingStock SheathingNestingStock { get; set; }
    
    /// <summary>
    /// Starts with one EmptyFilter so the list is never empty. InitConfigs replaces it with one
    /// filter per siding nailing setting, kept index-aligned with SidingElementsFiltering and
    /// SidingNailingLayoutSettings.
    /// </summary>
    public List<IFilter<Element>> NailingElementsFiltering { get; set; } = new List<IFilter<Element>>()
    {
        new EmptyFilter<Element>()
    };
    
    public List<IFilter<Element>> SidingElementsFiltering { get; set; } = new List<IFilter<Element>>()
    {
        new EmptyFilter<Element>()
    };

    /// <summary>
    /// Start as EmptyFilter and are replaced only for Weinmann when the siding-marking-on-nailer
    /// rules exist.
    /// </summary>
    public IFilter<Element> SidingMarkingOnNailerSidingsFilter = new EmptyFilter<Element>();
    public IFilter<Element> SidingMarkingOnNailerNailersFilter = new EmptyFilter<Element>();
    
    /// <summary>
    /// Default of one setting with the default layout; InitConfigs rebuilds it from
    /// AdvancedConfig.SidingNailingSettings in the same order as the two filter lists above.
    /// </summary>
    public List<SidingNailingConfig> SidingNailingLayoutSettings = new List<SidingNailingConfig>()
    {
        new SidingNailingConfig { LayoutSetting = SidingNailingConfig.CreateDefaultLayout() }
    };

    /// <summary>
    /// Keyed by element unique id; GetConfigForPart matches Element.UniqueId and GetConfigForLayer
    /// matches sheet ElementUID against these keys.
    /// </summary>
    public Dictionary<string, FrameAnalyzerConfiguration> SeparatePartsConfig { get; set; }
        = new Dictionary<string, FrameAnalyzerConfiguration>();

    public FrameAnalyzerConfiguration(DocumentContainer docH, bool init = true)
    {
        _docH = docH;
        _markingConfigNamingPartsFiller =
            new MarkingConfigNamingPartsFiller(_docH);
        _fileNamingPartsFiller =
            new FileNamingPartsFiller(_docH);
        // With init false the three configurations stay null and the filter members keep their
        // field initialisers.
        if (init)
        {
            InitConfigs();
        }
    }
    /// <summary>
    /// Order matters here: ExportConfig is loaded first because the marking configuration's
    /// directory and the advanced configuration's name are read from it, and the filter candidates
    /// collected from the document are reused by most of the later steps.
    /// </summary>
    private void InitConfigs()
    {
        ExportConfig = ExportConfigRepository.GetDefaultConfigStatic();
        // The loaded default gets this instance's document container right after loading, before
        // any other use of ExportConfig in this method.
        ExportConfig.DocH = _docH;
        
        MarkingConfig =
            MarkingConfigRepository.GetDefaultConfigStatic(
                ExportConfig.GetDirectoryByConfigName());
        // The marking configuration is adjusted for the saw before its naming parts are filled,
        // whereas the export and advanced configurations are adjusted only at the very end.
        MarkingConfig = ExportConfiguration.ManageConfigBySaw(MarkingConfig);
        // Marking naming parts are filled only for these five saw types; for all other saws they
        // stay as loaded.
        if (Core.SawType is CncType.MarkezSeries48 or CncType.Lenox or CncType.Hundegger or CncType.EasyFrame or CncType.PztUniPix)
        {
            _markingConfigNamingPartsFiller.FillMarkingConfigNamingParts(MarkingConfig);
        }
        // File naming parts and the split-by parameter, looked up by its stored GUID, are resolved
        // for these five saws; BTLx also resolves folder naming below and Lenox the bundle split
        // parameter.
        if (Core.SawType is CncType.MarkezSeries48 or CncType.Lenox or CncType.Hundegger or CncType.BTLx or CncType.PztUniPix)
        {
            ExportConfig.FileNamingConfigByParams.FileNamingByParams =
                _fileNamingPartsFiller.FillFileNamingParts(ExportConfig.FileNamingConfigByParams.FileNamingByParams);
            ExportConfig.FileNamingConfigByParams.SplitByParamInfo =
                _fileNamingPartsFiller.FindSplitByParameter(ExportConfig.FileNamingConfigByParams.SplitByParameterGuid);
        }
        if (Core.SawType == CncType.BTLx)
        {
            ExportConfig.FileNamingConfigByParams.FolderNamingByParams =
                _fileNamingPartsFiller.FillFileNamingParts(ExportConfig.FileNamingConfigByParams.FolderNamingByParams);
        }
        if (Core.SawType == CncType.Lenox)
        {
            ExportConfig.AssemblyStationConfig.SplitBundlesByParamInfo =
                _fileNamingPartsFiller.FindSplitByParameter(ExportConfig.AssemblyStationConfig.SplitBundlesByParameterGuid);
        }

        // Loaded from the "CNC Configurations" folder under the active configurations location;
        // when ExportConfig has no linked advanced configuration, null is passed as the selected
        // name.
        AdvancedConfig =
            AdvancedConfigRepository.GetDefaultConfigStatic(Path.Combine(Core.GetActiveConfigurationsLocation(),
                                                                         "CNC Configurations"), ExportConfig.LinkedAdvancedConfig?.SelectedConfigurationName);
        
        // Collected once and shared by the filter builders below; most of them receive their own
        // copy through Select(x => x).ToList().
        var availableFrameElementsFilters = FiltersProvider.CollectFrameElementAvailableFilters(_docH, true);
        // The null-conditional chain yields null when MarkingConfig or FilterRules is null, the
        // negation keeps null, and ?? false turns it into false, so the filter is built only when
        // rules exist and the helper does not report the list as null or empty.
        if (!MarkingConfig?.FilterRules?.Filters.IsNullOrEmptyIList() ?? false)
        {
            FrameElementsFiltering =
                FilteringRulesConverterToFilter<Element, Parameter>.ConstructFilter(MarkingConfig.FilterRules, availableFrameElementsFilters);
        }
        
        // For Compucut and Weinmann, FramePartFiltering is built against the candidates returned
        // by CollectFrameCltPanelsAvailableFilters, collected only when part rules are present.
        if (Core.SawType == CncType.Compucut || Core.SawType == CncType.Weinmann)
        {
            if (!MarkingConfig?.FilterPartsRules?.Filters.IsNullOrEmptyIList() ?? false)
            {
                var availableFrameCltPanelsFilters = FiltersProvider.CollectFrameCltPanelsAvailableFilters(_docH, true);
                FramePartFiltering =
                    FilteringRulesConverterToFilter<Element, Parameter>
                        .ConstructFilter(MarkingConfig.FilterPartsRules, availableFrameCltPanelsFilters);
            }
        }
        // For Hundegger, FrameCltPanelsFiltering is built against the candidates returned by
        // CollectFramePartAvailableFilters.
        if (Core.SawType == CncType.Hundegger)
        {
            if (!MarkingConfig?.FilterCltPanelsRules?.Filters.IsNullOrEmptyIList() ?? false)
            {
                var availableFramePartFilters = FiltersProvider.CollectFramePartAvailableFilters(_docH);
                FrameCltPanelsFiltering =
                    FilteringRulesConverterToFilter<Element, Parameter>
                        .ConstructFilter(MarkingConfig.FilterCltPanelsRules, availableFramePartFilters);
            }
        }
        // Detail filters apply to seven saw types; candidates are collected only when detail rules
        // are present.
        if (Core.SawType == CncType.Hundegger || Core.SawType == CncType.Hundegger2K || Core.SawType == CncType.BTLx || Core.SawType == CncType.MarkezSeries48 
            || Core.SawType == CncType.Cadwork || Core.SawType == CncType.Lenox || Core.SawType == CncType.PztUniPix)
        {
            if (!MarkingConfig?.FilterDetailsRules?.Filters.IsNullOrEmptyIList() ?? false)
            {
                var availableFrameDetailsFilters = FiltersProvider.CollectFrameDetailsAvailableFilters(_docH);
                FrameDetailsFiltering =
                    FilteringRulesConverterToFilter<Element, Parameter>.ConstructFilter(MarkingConfig.FilterDetailsRules,
                                                                                        availableFrameDetailsFilters);
            }
        }

        // All advanced nailing, framing and nesting setup below runs only for these four saws and
        // only when an advanced configuration was loaded.
        if (Core.SawType == CncType.Compucut ||
            Core.SawType == CncType.Weinmann ||
            Core.SawType == CncType.BTLx ||
            Core.SawType == CncType.Hundegger2K)
        {
            if (AdvancedConfig != null)
            {
                // A missing or empty settings list is replaced by a single InitNew entry, so the
                // loop below then produces at least one nailing filter and one siding filter.
                if (AdvancedConfig.SidingNailingSettings.IsNullOrEmptyIList())
                {
                    AdvancedConfig.SidingNailingSettings = new List<SidingNailingConfig>() { SidingNailingConfig.InitNew() };
                }

                if (!AdvancedConfig.SidingNailingSettings.IsNullOrEmptyIList())
                {
                    // Both lists are recreated together, and each setting adds exactly one entry
                    // to each, either a built filter or an EmptyFilter. With three settings where
                    // only the second has siding rules, SidingElementsFiltering becomes Empty,
                    // built, Empty.
                    NailingElementsFiltering = new List<IFilter<Element>>();
                    SidingElementsFiltering = new List<IFilter<Element>>();
                    foreach (var sidingNailingConfig in AdvancedConfig.SidingNailingSettings)
                    {
                        if (sidingNailingConfig.FilterRules != null)
                        {
                            NailingElementsFiltering.Add(FilteringRulesConverterToFilter<Element, Parameter>
                                                             .ConstructFilter(sidingNailingConfig.FilterRules,
                                                                              availableFrameElementsFilters
                                                                                  .Select(x => x)
                                                                                  .ToList()));
                        }
                        else
                        {
                            NailingElementsFiltering.Add(new EmptyFilter<Element>());
                        }

                        if (sidingNailingConfig.SidingFilterRules != null)
                        {
                            SidingElementsFiltering.Add(FilteringRulesConverterToFilter<Element, Parameter>
                                                            .ConstructFilter(sidingNailingConfig.SidingFilterRules,
                                                                             availableFrameElementsFilters.Select(x => x)
                                                                                                          .ToList()));
                        }
                        else
                        {
                            SidingElementsFiltering.Add(new EmptyFilter<Element>());
                        }
                    }
                }

                // Nailer candidates are attached to the interior sheathing settings only when one
                // of its items uses the ModuleFramingGroup_FrameStartLine offset; List.Find
                // returns null when no item matches, and the whole test is false when the settings
                // are null.
                if (AdvancedConfig.SheatingInteriorNailingSettings?.ConfigItems
                                  .Find(x =>
                                            x.NailingOffsetType == NailingLineOffsetType.ModuleFramingGroup_FrameStartLine) !=
                    null)
                {
                    AdvancedConfig.SheatingInteriorNailingSettings.AvailableNailersFilters =
                        availableFrameElementsFilters.Select(x => x).ToList();
                }

                // Same rule for the exterior sheathing settings, with its own copy of the
                // candidates.
                if (AdvancedConfig.SheatingExteriorNailingSettings?.ConfigItems
                                  .Find(x =>
                                            x.NailingOffsetType == NailingLineOffsetType.ModuleFramingGroup_FrameStartLine) !=
                    null)
                {
                    AdvancedConfig.SheatingExteriorNailingSettings.AvailableNailersFilters =
                        availableFrameElementsFilters.Select(x => x).ToList();
                }

                // Weinmann alone builds the rotated-plates nailing filters, each only when its
                // rules are present.
                if (Core.SawType == CncType.Weinmann)
                {
                    if (AdvancedConfig.MainFrameConfig?.Filters != null)
                    {
                        if (AdvancedConfig.MainFrameConfig.Filters.RotatedPlatesNailingFilterRules != null)
                        {
                            AdvancedConfig.MainFrameConfig.Filters.RotatedPlatesNailingFilter =
                                FilteringRulesConverterToFilter<Element, Parameter>.ConstructFilter(
                                    AdvancedConfig.MainFrameConfig.Filters.RotatedPlatesNailingFilterRules,
                                    availableFrameElementsFilters.Select(x => x).ToList());
                        }

                        if (AdvancedConfig.MainFrameConfig.Filters.RotatedPlatesStudsNailingFilterRules != null)
                        {
                            AdvancedConfig.MainFrameConfig.Filters.RotatedPlatesStudsNailingFilter =
                                FilteringRulesConverterToFilter<Element, Parameter>.ConstructFilter(
                                    AdvancedConfig.MainFrameConfig.Filters.RotatedPlatesStudsNailingFilterRules,
                                    availableFrameElementsFilters.Select(x => x).ToList());
                        }
                    }
                }

                // A missing secondary framing configuration is created first, so every stacked
                // frame configuration then gets studs and frame filters built from any rules it
                // holds.
                if (CncTypeExtensions.AdditionalFramesTreeNodeVisibleAvailable(Core.SawType))
                {
                    if (AdvancedConfig.SecondaryFramingConfig == null)
                    {
                        AdvancedConfig.SecondaryFramingConfig = SecondaryFramingConfiguration.InitNew();
                    }
                    foreach (var stackedFrameConfiguration in AdvancedConfig.SecondaryFramingConfig.Configurations)
                    {
                        if (stackedFrameConfiguration.StudsFilter.FilterRules != null)
                        {
                            stackedFrameConfiguration.StudsFilter.Filter =
                                FilteringRulesConverterToFilter<Element, Parameter>.ConstructFilter(
                                    stackedFrameConfiguration.StudsFilter.FilterRules,
                                    availableFrameElementsFilters.Select(x => x).ToList());
                        }
                        if (stackedFrameConfiguration.FrameFilter.FilterRules != null)
                        {
                            stackedFrameConfiguration.FrameFilter.Filter =
                                FilteringRulesConverterToFilter<Element, Parameter>.ConstructFilter(
                                    stackedFrameConfiguration.FrameFilter.FilterRules,
                                    availableFrameElementsFilters.Select(x => x).ToList());
                        }
                    }
                }

                // Compucut alone builds stud filters for bottom and top plate nailing; each
                // null-conditional chain skips a side whose settings or rules are missing.
                if(Core.SawType == CncType.Compucut)
                {
                    if (AdvancedConfig.MainFrameConfig?.BottomPlatesNailingSettings?.StudsFilter?.FilterRules != null)
                    {
                        AdvancedConfig.MainFrameConfig.BottomPlatesNailingSettings.StudsFilter.Filter =
                            FilteringRulesConverterToFilter<Element, Parameter>.ConstructFilter(
                                AdvancedConfig.MainFrameConfig.BottomPlatesNailingSettings.StudsFilter.FilterRules,
                                availableFrameElementsFilters.Select(x => x).ToList());
                    }

                    if (AdvancedConfig.MainFrameConfig?.TopPlatesNailingSettings?.StudsFilter?.FilterRules != null)
                    {
                        AdvancedConfig.MainFrameConfig.TopPlatesNailingSettings.StudsFilter.Filter =
                            FilteringRulesConverterToFilter<Element, Parameter>.ConstructFilter(
                                AdvancedConfig.MainFrameConfig.TopPlatesNailingSettings.StudsFilter.FilterRules,
                                availableFrameElementsFilters.Select(x => x).ToList());
                    }
                }
                // Frame-part candidates are collected only when at least one sheathing side has
                // part rules, and that single collection serves both sides.
                if (AdvancedConfig.SheatingInteriorNailingSettings?.PartsFilterRules != null
                    || AdvancedConfig.SheatingExteriorNailingSettings?.PartsFilterRules != null)
                {
                    var availableFrameParts = FiltersProvider.CollectFramePartAvailableFilters(_docH);
                    if (AdvancedConfig.SheatingInteriorNailingSettings?.PartsFilterRules != null)
                    {
                        AdvancedConfig.SheatingInteriorNailingSettings.NailingPartsFiltering =
                            FilteringRulesConverterToFilter<Element, Parameter>.ConstructFilter(
                                AdvancedConfig.SheatingInteriorNailingSettings.PartsFilterRules, availableFrameParts.Select(x => x).ToList());
                    }

                    if (AdvancedConfig.SheatingExteriorNailingSettings?.PartsFilterRules != null)
                    {
                        AdvancedConfig.SheatingExteriorNailingSettings.NailingPartsFiltering =
                            FilteringRulesConverterToFilter<Element, Parameter>.ConstructFilter(
                                AdvancedConfig.SheatingExteriorNailingSettings.PartsFilterRules, availableFrameParts.Select(x => x).ToList());
                    }
                }

                // Rebuilt from the same settings list and in the same order as the nailing and
                // siding filters, so index i of all three lists refers to the same setting.
                if (!AdvancedConfig.SidingNailingSettings.IsNullOrEmptyIList())
                {
                    SidingNailingLayoutSettings = new List<SidingNailingConfig>();
                    foreach (var exportConfigSidingNailingSetting in AdvancedConfig.SidingNailingSettings)
                    {
                        // Entries without a layout get the default layout written into the setting
                        // itself before it is added.
                        if (exportConfigSidingNailingSetting.LayoutSetting == null)
                        {
                            exportConfigSidingNailingSetting.LayoutSetting =
                                SidingNailingConfig.CreateDefaultLayout();
                        }

                        SidingNailingLayoutSettings.Add(exportConfigSidingNailingSetting);
                    }
                }
                if (Core.SawType == CncType.Weinmann)
                {
                    // Weinmann also fills the export's detail mark parameters from the document.
                    ExportConfig.DetailsExportSetup.FillExportedDetailMarkParameters(_docH);
                }
                if (CncTypeExtensions.SheathingNestingByStockAvailable(Core.SawType))
                {
                    // May set null when the stock file is missing or cannot be read.
                    SheathingNestingStock = CreateSheathingNestingStockForExport(AdvancedConfig.SheathingNestingConfigSettings, _docH);
                }
            }
            
        }

        // Runs for Weinmann regardless of whether an advanced configuration was loaded. When both
        // rule sets are null, the two filters keep their initial EmptyFilter.
        if (Core.SawType == CncType.Weinmann)
        {
            if (MarkingConfig.SidingMarkingRules.SidingMarkingOnNailerConfig.SidingFilterRules != null
                || MarkingConfig.SidingMarkingRules.SidingMarkingOnNailerConfig.NailerFilterRules != null)
            {
                // A fresh candidate collection is taken here instead of reusing the earlier one.
                var availableFilters = FiltersProvider.CollectFrameElementAvailableFilters(_docH, true);
                if (MarkingConfig.SidingMarkingRules.SidingMarkingOnNailerConfig.SidingFilterRules != null)
                {
                    SidingMarkingOnNailerSidingsFilter =
                        FilteringRulesConverterToFilter<Element, Parameter>.ConstructFilter(
                            MarkingConfig.SidingMarkingRules.SidingMarkingOnNailerConfig.SidingFilterRules, availableFilters);
                }
                else
                {
                    SidingMarkingOnNailerSidingsFilter = new EmptyFilter<Element>();
                }
                if (MarkingConfig.SidingMarkingRules.SidingMarkingOnNailerConfig.NailerFilterRules != null)
                {
                    SidingMarkingOnNailerNailersFilter =
                        FilteringRulesConverterToFilter<Element, Parameter>.ConstructFilter(
                            MarkingConfig.SidingMarkingRules.SidingMarkingOnNailerConfig.NailerFilterRules, availableFilters);
                }
                else
                {
                    SidingMarkingOnNailerNailersFilter = new EmptyFilter<Element>();
                }
            }
        }

        // Final saw-specific adjustment, applied after all filters above have been built from the
        // loaded configurations.
        if (ExportConfig != null)
        {
            ExportConfig = ExportConfiguration.ManageConfigBySaw(ExportConfig);
        }
        if (AdvancedConfig != null)
        {
            AdvancedConfig = ExportConfiguration.ManageConfigBySaw(AdvancedConfig);
        }
    }

    /// <summary>
    /// Returns null when the stock file does not exist, when CreateFromFile returns null, or when
    /// any step throws; otherwise returns the loaded stock with its material parameter resolved.
    /// </summary>
    public SheathingNestingStock CreateSheathingNestingStockForExport(SheathingNestingConfig config, DocumentContainer docH)
    {
        if (!InputOutputUtilities.FileExists(config.SheathingStockFilePath))
        {
            return null;
        }
        try
        {
            var stock = SheathingNestingStock.CreateFromFile(config.SheathingStockFilePath);
            if (stock == null)
            {
                return null;
            }
            var paramFilters = MaterialsProvider.CollectPartsTextAndMaterialParameters(docH);
            // The material parameter is matched by comparing each candidate's Uid with the GUID
            // stored in the nesting config; no match leaves it null.
            stock.MaterialIdParam =
                paramFilters.Find(x => x.Uid == config.MaterialIdParam.Guid);
            // Nesting is enabled only when both hold: with config.Perform true but no matching
            // parameter, Perform becomes false.
            stock.Perform = stock.MaterialIdParam != null && config.Perform;
            return stock;
        }
        catch (Exception)
        {
            // ignored
        }

        return null;
    }
    
    /// <summary>
    /// Returns the override stored under the element's UniqueId, or this instance when the element
    /// is null, has no entry, or the lookup throws, for example because the dictionary is null.
    /// </summary>
    public FrameAnalyzerConfiguration GetConfigForPart(Element e)
    {
        try
        {
            if (e != null)
            {
                if (SeparatePartsConfig.ContainsKey(e.UniqueId))
                {
                    return SeparatePartsConfig[e.UniqueId];
                }
            }
        }
        catch
        {
            // ignored
        }
        return this;
    }

    /// <summary>
    /// Casting with as turns any non-FrameAnalyzerConfiguration argument into null, which the typed
    /// overload treats as not equal.
    /// </summary>
    public override bool Equals(object obj)
    {
        return Equals(obj as FrameAnalyzerConfiguration);
    }

    /// <summary>
    /// Two instances are equal when their GUID-based hash codes match, so they can differ in
    /// filters and overrides and still compare equal.
    /// </summary>
    public bool Equals(FrameAnalyzerConfiguration other)
    {
        return other != null &&
               GetHashCode() == other.GetHashCode();
    }

    public override int GetHashCode()
    {
        // Each missing configuration or GUID contributes "-1". For example, export GUID "a", no
        // marking configuration and advanced GUID "c" give the string "a-1c", whose string hash is
        // returned.
        return ((ExportConfig?.GUID ?? "-1") + (MarkingConfig?.GUID ?? "-1") + (AdvancedConfig?.GUID ?? "-1"))
            .GetHashCode();
    }

    /// <summary>
    /// Finds the override of the first sheet, in the layer's order, whose ElementUID has an entry;
    /// with sheets A and B where only B has one, B's configuration is returned. A null layer, no
    /// sheets, no match or an exception returns this instance.
    /// </summary>
    public FrameAnalyzerConfiguration GetConfigForLayer(IParsedPanelingLayer layer)
    {
        try
        {
            // The Any check only decides whether to scan; the loop below then returns the first
            // match.
            if (layer != null && !layer.Sheets.IsNullOrEmptyIList() && 
                layer.Sheets.Any(sheet => SeparatePartsConfig.ContainsKey(sheet.ElementUID)))
            {
                foreach (var layerSheet in layer.Sheets)
                {
                    if (SeparatePartsConfig.ContainsKey(layerSheet.ElementUID))
                    {
                        return SeparatePartsConfig[layerSheet.ElementUID];
                    }
                }
            }
        }
        catch
        {
            // ignored
        }

        return this;
    }

    /// <summary>
    /// Falls back to 2 when the export configuration or its assembly station configuration is
    /// missing.
    /// </summary>
    public int GetRoundingPrecision()
    {
        return ExportConfig?.AssemblyStationConfig?.RoundingPrecision ?? 2;
    }
    
    /// <summary>
    /// Falls back to the default value of ExportUnits when the export configuration or its frame
    /// elements configuration is missing.
    /// </summary>
    public ExportUnits GetExportUnits()
    {
        return ExportConfig?.FrameElementsConfig?.MachineProcessingUnits ?? default;
    }
}
