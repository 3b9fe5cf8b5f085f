/*
 * Builds a FrameAnalyzerConfiguration for a Revit element or for a given export setup, bundling
 * the export, marking and advanced setups with ready-built element filters. The constructor loads
 * the export and advanced setup lists once from the active configurations folder, and adds a
 * persisted default export setup or a placeholder advanced entry when a repository reports none.
 * Provide(Element) reads a setup name from the element and passes the export setup with that name
 * to Provide(ExportConfiguration). That overload decides from Core.SawType which naming parts and
 * filters to fill. The available-filter lists are collected from the document on first need and
 * reused by later calls on the same instance, and any exception inside either Provide yields null.
 */
using SelteRio.CncUtils.BuisnessLogic.Providers;
using SelteRio.CncWood.BuisnessLogic.Providers;
using SelteRio.CncWood.ExporterConfiguration;
using SelteRio.CncWood.Utils;
using SelteRio.CommonControls.Filtering.Implementations.Persistance;
using SelteRio.Common.Filtering.Implementations;
using SelteRio.Common.Filtering.Interfaces;
using SelteRio.ElementExtentions;
using SelteRio.ElementExtentions.StorageClasses.CNC.DataClasses;
using SelteRio.Repository.Common;
using SelteRio.Revit.FramingExtensions4D.Classes;
using SelteRio.Revit.FramingExtensions4D.Classes.CNC.ExportConfig;
using SelteRio.Revit.FramingExtensions4D.Classes.CNC.MarkingConfig;
using SelteRio.Revit.FramingExtensions4D.Classes.Parts.PartAnalysis.CncNailing;
using SelteRio.Utilities;
using Autodesk.Revit.DB;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace SelteRio.CncWood.BuisnessLogic.Export
{
    public class FrameAnalyzerConfigProviderByElement
    {
        /// <summary>
        /// Active configurations folder, read once in the constructor; the advanced setup folder is
        /// a subfolder of it.
        /// </summary>
        private string _pathToConfigs;
        private string _pathToAdvancedConfigs;
        private DocumentContainer _docH;
        /// <summary>
        /// Parameter names searched on the element, as instance or type parameter, to find the name
        /// of its export setup.
        /// </summary>
        private List<string> _configurarionParameterNames;
        private ExportConfigRepository _exportConfigurationRepository;

        private AdvancedConfigRepository _advancedConfigRepository;
        /// <summary>
        /// Export setups that Provide(Element) searches by exact ConfigurationName; it includes the
        /// default setup when one was created in the constructor.
        /// </summary>
        private List<ExportConfiguration> _exportConfigs;

        private List<AdvancedConfigVM> _advancedConfigs;

        /// <summary>
        /// Lazily filled caches of filters collected from _docH. Each is null until first needed
        /// and then reused by every later Provide call on this instance, so they reflect the
        /// document as it was at that first call.
        /// </summary>
        private List<IFilterBy<Element, Parameter, object>> _availableFilters;
        private List<IFilterBy<Element, Parameter, object>> _availableCltPanelsFilters;
        private List<IFilterBy<Element, Parameter, object>> _availablepartsFilters;
        private List<IFilterBy<Element, Parameter, object>> _availableDetailsFilters;
        private MarkingConfigNamingPartsFiller _markingConfigNamingPartsFiller;
        private FileNamingPartsFiller _fileNamingPartsFiller;

        /// <summary>
        /// docH is the document all fillers, filters and setups are bound to. A null or empty list
        /// of parameter names is replaced by two default names.
        /// </summary>
        public FrameAnalyzerConfigProviderByElement(DocumentContainer docH, List<string> configurarionParameterNames)
        {
            _docH = docH;
            _configurarionParameterNames = configurarionParameterNames;
            if (_configurarionParameterNames.IsNullOrEmptyIList())
            {
                _configurarionParameterNames = new List<string> { "CNC Export Configuration", "CNC Configuration" };
            }

            _markingConfigNamingPartsFiller = new MarkingConfigNamingPartsFiller(_docH);
            _fileNamingPartsFiller = new FileNamingPartsFiller(_docH);

            // The folder is read here only; later changes to the active location do not affect
            // _exportConfigs, though Provide(ExportConfiguration) looks up the advanced folder
            // again on each call.
            _pathToConfigs = Core.GetActiveConfigurationsLocation();
            _exportConfigurationRepository = new ExportConfigRepository(_pathToConfigs);
            _exportConfigs = _exportConfigurationRepository.GetConfigBaseInfo(false);

            // With ?. a null Configurations gives null, and null == 0 is false, so the default
            // setup is created only when the repository returns an actual empty sequence.
            if (_exportConfigurationRepository.Configurations?.Count() == 0)
            {
                // The default is persisted under "Default Configuration" and added to the
                // in-memory list, so an element whose parameter holds that exact name resolves to
                // it without reloading.
                var defaultConfig = ExportConfiguration.Init(_docH);
                defaultConfig.IsPredefinedConfig = true;
                defaultConfig.ConfigurationName = "Default Configuration";
                defaultConfig.Persist("Default Configuration");
                _exportConfigs.Add(defaultConfig);
            }

            // Advanced setups live in a "CNC Configurations" subfolder of the active setup
            // location. Provide(ExportConfiguration) builds the same path again.
            _pathToAdvancedConfigs = Path.Combine(_pathToConfigs, "CNC Configurations");
            _advancedConfigRepository = new AdvancedConfigRepository(_pathToAdvancedConfigs);
            _advancedConfigs = _advancedConfigRepository.GetConfigBaseInfo();
            // Same null rule as for export setups. The placeholder entry is only added to the
            // in-memory list and is not persisted.
            if (_advancedConfigRepository.Configurations?.Count() == 0)
            {
                var placeholderConfig = AdvancedConfigVM.Init();
                placeholderConfig.ConfigurationName = "-- Select Configuration --";
                _advancedConfigs.Add(placeholderConfig);
            }
        }

        /// <summary>
        /// Returns null when the parameter value is empty or whitespace, when no export setup has
        /// that exact name, or when the lookup throws. For example, a value of "Wall A" finds the
        /// setup named "Wall A". A value of "wall a" finds nothing, because == compares
        /// case-sensitively, and Provide(null) then returns null.
        /// </summary>
        public FrameAnalyzerConfiguration Provide(Element element)
        {
            FrameAnalyzerConfiguration ret = null;
            try
            {
                var configName = element.GetParameter_InstanceOrType(_configurarionParameterNames).GetParameterValueAsStringNotNullable("");

                if (!string.IsNullOrWhiteSpace(configName))
                {
                    // List.Find returns the first setup with a matching name, so a duplicated name
                    // always resolves to the earlier entry.
                    ret = Provide(_exportConfigs.Find(x => x.ConfigurationName == configName));
                }
            }
            catch (System.Exception er)
            {
            }

            return ret;
        }

        /// <summary>
        /// Returns null for a null exportConfig or on any exception. The order matters: the export
        /// and marking setups are resolved first, then the naming parts, and then the filters built
        /// from the marking and advanced rules.
        /// </summary>
        public FrameAnalyzerConfiguration Provide(ExportConfiguration exportConfig)
        {
            FrameAnalyzerConfiguration ret = null;
            try
            {
                if (exportConfig != null)
                {
                    // The returned object replaces the argument, so every following step,
                    // including the advanced setup lookup, works on the adjusted setup.
                    exportConfig = ExportConfiguration.ManageConfigBySaw(exportConfig);

                    // The setup is bound to this provider's document, overwriting any DocH it had.
                    exportConfig.DocH = _docH;
                    ret = new FrameAnalyzerConfiguration(_docH, false);
                    ret.ExportConfig = exportConfig;

                    // The marking setup is loaded from the directory derived from the export
                    // setup, and all filter rules below are read from it.
                    ret.MarkingConfig = MarkingConfigRepository.GetDefaultConfigStatic(exportConfig.GetDirectoryByConfigName());

                    //Naming (Part Categories)
                    if (Core.SawType == CncType.EasyFrame || Core.SawType == CncType.EasyFrameCncUtils || Core.SawType == CncType.EasyWall || Core.SawType == CncType.EasyFrameSheeting)
                    {
                        // Fills the part category naming of the marking setup in place, for the
                        // EasyFrame, EasyFrameCncUtils, EasyWall and EasyFrameSheeting saw types.
                        _markingConfigNamingPartsFiller.FillMarkingConfigNamingParts(ret.MarkingConfig);


                    }
                    //Naming (File Name)
                    if (Core.SawType == CncType.EasyFrame || Core.SawType == CncType.EasyFrameSheeting || Core.SawType == CncType.EasyFrameCncUtils || Core.SawType == CncType.EasyWall || Core.SawType == CncType.CrossCutSaw)
                    {
                        // Same saw types plus CrossCutSaw. The filled list is assigned back, and
                        // the split parameter info is resolved from its stored GUID.
                        ret.ExportConfig.FileNamingConfigByParams.FileNamingByParams = _fileNamingPartsFiller.FillFileNamingParts(ret.ExportConfig.FileNamingConfigByParams.FileNamingByParams);
                        ret.ExportConfig.FileNamingConfigByParams.SplitByParamInfo = _fileNamingPartsFiller.FindSplitByParameter(ret.ExportConfig.FileNamingConfigByParams.SplitByParameterGuid);
                    }
                    if (Core.SawType == CncType.EasyFrameCncUtils)
                    {
                        // Bundle splitting on the assembly station is resolved only for
                        // EasyFrameCncUtils.
                        ret.ExportConfig.AssemblyStationConfig.SplitBundlesByParamInfo = _fileNamingPartsFiller.FindSplitByParameter(ret.ExportConfig.AssemblyStationConfig.SplitBundlesByParameterGuid);
                    }

                    //EasyFrame Advanced Config
                    ret.AdvancedConfig = AdvancedConfigRepository.GetDefaultConfigStatic(Path.Combine(Core.GetActiveConfigurationsLocation(), "CNC Configurations"), exportConfig.LinkedAdvancedConfig?.SelectedConfigurationName);

                    //Prepare Frames Filtering
                    if (!ret.MarkingConfig?.FilterRules?.Filters.IsNullOrEmptyIList() ?? false)
                    {
                        // The enclosing test gives false when MarkingConfig or FilterRules is
                        // null, because the lifted ! keeps null and ?? turns it into false. It is
                        // true only when Filters exists and has at least one entry, and the same
                        // pattern guards the CLT, parts and details blocks.
                        if (_availableFilters == null)
                        {
                            // Collected once and shared with the siding, secondary framing and
                            // smart nailing steps further down.
                            _availableFilters = FiltersProvider.CollectFrameElementAvailableFilters(_docH, true);
                        }

                        ret.FrameElementsFiltering = FilteringRulesConverterToFilter<Element, Parameter>.ConstructFilter(ret.MarkingConfig.FilterRules, _availableFilters);
                    }

                    //Prepare CLT Panels Filtering
                    if (Core.SawType == CncType.EasyWallFabrication || Core.SawType == CncType.EasyFrameFabrication)
                    {
                        if (!ret.MarkingConfig?.FilterCltPanelsRules?.Filters.IsNullOrEmptyIList() ?? false)
                        {
                            // CLT panel filters are built only for the EasyWallFabrication and
                            // EasyFrameFabrication saw types, and only when the marking setup has
                            // CLT rules.
                            if (this._availableCltPanelsFilters == null)
                            {
                                this._availableCltPanelsFilters = FiltersProvider.CollectFrameCltPanelsAvailableFilters(_docH, true);
                            }

                            ret.FrameCltPanelsFiltering = FilteringRulesConverterToFilter<Element, Parameter>.ConstructFilter(ret.MarkingConfig.FilterCltPanelsRules, _availableCltPanelsFilters);
                        }
                    }

                    //Prepare Parts Filtering
                    if (Core.SawType == CncType.EasyWallFabrication || Core.SawType == CncType.EasyFrameFabrication)
                    {
                        if (!ret.MarkingConfig?.FilterPartsRules?.Filters.IsNullOrEmptyIList() ?? false)
                        {
                            // This cache is also used by the sheathing parts filtering below, so
                            // whichever step runs first collects it.
                            if (this._availablepartsFilters == null)
                            {
                                this._availablepartsFilters = FiltersProvider.CollectFramePartAvailableFilters(_docH);
                            }

                            ret.FramePartFiltering = FilteringRulesConverterToFilter<Element, Parameter>.ConstructFilter(ret.MarkingConfig.FilterPartsRules, _availablepartsFilters);
                        }
                    }

                    //Prepare Details Filtering
                    if (Core.SawType == CncType.EasyFrameNewInst || Core.SawType == CncType.EasyWall || Core.SawType == CncType.CrossCutSaw || Core.SawType == CncType.EasyWallSheeting || Core.SawType == CncType.EasyFrame || Core.SawType == CncType.EasyFrameCncUtils || Core.SawType == CncType.EasyWall || Core.SawType == CncType.EasyFrameSheeting)
                    {
                        // Details filters are built for the listed saw types when the marking
                        // setup holds details rules.
                        if (!ret.MarkingConfig?.FilterDetailsRules?.Filters.IsNullOrEmptyIList() ?? false)
                        {
                            if (_availableDetailsFilters == null)
                            {
                                _availableDetailsFilters = FiltersProvider.CollectFrameDetailsAvailableFilters(_docH);
                            }

                            ret.FrameDetailsFiltering = FilteringRulesConverterToFilter<Element, Parameter>.ConstructFilter(ret.MarkingConfig.FilterDetailsRules, _availableDetailsFilters);
                        }
                    }

                    // Nailing, siding and secondary framing filters are prepared only for these
                    // four saw types and only when an advanced setup was found.
                    if (Core.SawType == CncType.EasyFrameFabrication || Core.SawType == CncType.EasyWallFabrication || Core.SawType == CncType.EasyWallSheeting || Core.SawType == CncType.CrossCutSaw)
                    {
                        if (ret.AdvancedConfig != null)
                        {

                            // Ensures at least one siding nailing entry exists, so the per-entry
                            // blocks below always run for these saw types.
                            if (ret.AdvancedConfig.SidingNailingSettings.IsNullOrEmptyIList())
                            {
                                ret.AdvancedConfig.SidingNailingSettings = new List<SidingNailingConfig>() { SidingNailingConfig.InitNew() };
                            }

                            // This can still be null here when the marking setup had no frame
                            // rules, so it is collected at this point instead.
                            if (this._availableFilters == null)
                            {
                                this._availableFilters = FiltersProvider.CollectFrameElementAvailableFilters(_docH, true);
                            }

                            if (!ret.AdvancedConfig.SidingNailingSettings.IsNullOrEmptyIList())
                            {
                                // The two lists run in parallel with SidingNailingSettings: index
                                // i holds the nailing and siding filter of entry i. For entries [A
                                // with both rule sets, B with none] they become [filterA, Empty]
                                // and [sidingFilterA, Empty].
                                ret.NailingElementsFiltering = new List<IFilter<Element>>();
                                ret.SidingElementsFiltering = new List<IFilter<Element>>();
                                foreach (var item in ret.AdvancedConfig.SidingNailingSettings)
                                {

                                    if (item.FilterRules != null)
                                    {
                                        // ToList hands each constructed filter its own copy of the
                                        // cached list.
                                        ret.NailingElementsFiltering.Add(FilteringRulesConverterToFilter<Element, Parameter>.ConstructFilter(item.FilterRules, _availableFilters.ToList()));
                                    }
                                    else
                                    {
                                        // An EmptyFilter keeps the index alignment when an entry
                                        // has no nailing rules.
                                        ret.NailingElementsFiltering.Add(new EmptyFilter<Element>());
                                    }
                                    if (item.SidingFilterRules != null)
                                    {
                                        ret.SidingElementsFiltering.Add(FilteringRulesConverterToFilter<Element, Parameter>.ConstructFilter(item.SidingFilterRules, _availableFilters.ToList()));
                                    }
                                    else
                                    {
                                        ret.SidingElementsFiltering.Add(new EmptyFilter<Element>());
                                    }
                                }
                            }
                            //bed
                            if (Core.SawType.AdditionalFramesTreeNodeVisibleAvailable())
                            {
                                // A missing secondary framing setup is created, so the loop below
                                // always has a Configurations list to walk.
                                if (ret.AdvancedConfig.SecondaryFramingConfig == null)
                                {
                                    ret.AdvancedConfig.SecondaryFramingConfig = SecondaryFramingConfiguration.InitNew();
                                }

                                // Filters are written into each secondary framing item in place.
                                // An item whose rules are null keeps whatever Filter it already
                                // had.
                                foreach (var item in ret.AdvancedConfig.SecondaryFramingConfig.Configurations)
                                {
                                    if (item.StudsFilter.FilterRules != null)
                                    {
                                        item.StudsFilter.Filter = FilteringRulesConverterToFilter<Element, Parameter>.ConstructFilter(item.StudsFilter.FilterRules, _availableFilters.ToList());
                                    }
                                    if (item.FrameFilter.FilterRules != null)
                                    {
                                        item.FrameFilter.Filter = FilteringRulesConverterToFilter<Element, Parameter>.ConstructFilter(item.FrameFilter.FilterRules, _availableFilters.ToList());
                                    }
                                }
                            }

                            // Nailer filters are supplied to the interior sheathing settings only
                            // when at least one of its items uses the Smart offset type.
                            if (ret.AdvancedConfig.SheatingInteriorNailingSettings?.ConfigItems.Find(x => x.NailingOffsetType == NailingLineOffsetType.Smart) != null)
                            {
                                ret.AdvancedConfig.SheatingInteriorNailingSettings.AvailableNailersFilters = _availableFilters.ToList();
                            }

                            // Same rule for the exterior sheathing settings.
                            if (ret.AdvancedConfig.SheatingExteriorNailingSettings?.ConfigItems.Find(x => x.NailingOffsetType == NailingLineOffsetType.Smart) != null)
                            {
                                ret.AdvancedConfig.SheatingExteriorNailingSettings.AvailableNailersFilters = _availableFilters.ToList();
                            }

                            //prepare parts filtring
                            if (ret.AdvancedConfig.SheatingInteriorNailingSettings?.PartsFilterRules != null || ret.AdvancedConfig.SheatingExteriorNailingSettings?.PartsFilterRules != null)
                            {
                                // Collected only when at least one side has parts rules, reusing
                                // the cache if the parts block above already filled it.
                                if (this._availablepartsFilters == null)
                                {
                                    this._availablepartsFilters = FiltersProvider.CollectFramePartAvailableFilters(_docH);
                                }

                                if (ret.AdvancedConfig.SheatingInteriorNailingSettings?.PartsFilterRules != null)
                                {
                                    ret.AdvancedConfig.SheatingInteriorNailingSettings.NailingPartsFiltering = FilteringRulesConverterToFilter<Element, Parameter>.ConstructFilter(ret.AdvancedConfig.SheatingInteriorNailingSettings.PartsFilterRules, _availablepartsFilters.ToList());
                                }
                                if (ret.AdvancedConfig.SheatingExteriorNailingSettings?.PartsFilterRules != null)
                                {
                                    ret.AdvancedConfig.SheatingExteriorNailingSettings.NailingPartsFiltering = FilteringRulesConverterToFilter<Element, Parameter>.ConstructFilter(ret.AdvancedConfig.SheatingExteriorNailingSettings.PartsFilterRules, _availablepartsFilters.ToList());
                                }
                            }

                            if (!ret.AdvancedConfig.SidingNailingSettings.IsNullOrEmptyIList())
                            {
                                // The layout list holds the same setting objects as the advanced
                                // setup, so a missing LayoutSetting is filled with the default on
                                // the stored setting itself.
                                ret.SidingNailingLayoutSettings = new List<SidingNailingConfig>();
                                foreach (var item in ret.AdvancedConfig.SidingNailingSettings)
                                {
                                    if (item.LayoutSetting == null)
                                    {
                                        item.LayoutSetting = SidingNailingConfig.CreateDefaultLayout();
                                    }

                                    ret.SidingNailingLayoutSettings.Add(item);
                                }
                            }
                        }
                    }

                    // The advanced setup is adjusted for the saw type only after its filters were
                    // built from it, and the returned object replaces it.
                    if (ret.AdvancedConfig != null)
                    {
                        ret.AdvancedConfig = ExportConfiguration.ManageConfigBySaw(ret.AdvancedConfig);
                    }

                    if (ret.MarkingConfig != null)
                    {
                        // The marking setup is adjusted last, after all filters were built from
                        // its rules.
                        ret.MarkingConfig = ExportConfiguration.ManageConfigBySaw(ret.MarkingConfig);
                    }
                }
            }
            catch (System.Exception er)
            {
                // Any failure discards the partly built result, so callers receive either a
                // complete configuration or null.
                ret = null;
            }

            return ret;
        }
    }
}
