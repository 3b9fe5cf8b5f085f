/*
 * Represents one layer of a frame: the Revit elements, parts, pads, plates, beam rows, modules and
 * offset profiles that belong to it, the planes that bound it, and flags that classify it. A layer
 * is built with Init or CreateLayer and then configured through Set... methods that each return
 * the same instance, so calls can be chained. IsSheating and IsSheatingByConfig can rewrite
 * LayerDesignation while they are being read, so the result of later designation checks depends on
 * whether either of them was called first. Layers can be linked through NextOuterLayer and
 * NextInnerLayer, and AgregateElements folds one layer's collections into another. Equality and
 * hashing use only the Uid created for each instance.
 */
#region NamespaceDeclarations

using System;
using System.Collections.Generic;
using System.Linq;
using SelteRio.Wpf.Extensions;
using SelteRio.Wpf.Extensions.Equality.EqualityComparers;
using Autodesk.Revit.DB;
using SelteRio.Revit.FramingExtensions4D.DataClasses.Exports;
using SelteRio.Revit.FramingExtensions4D.Factory.AssemblyInstanceFramingData;
using CommonControls.Services;
using SelteRio;
using SelteRio.CncUtils;
using SelteRio.CncWood;
using SelteRio.CncWood.DataClasses;
using SelteRio.CncWood.Enums;
using SelteRio.CncWood.Extensions;
using SelteRio.CncWood.Factory.CncFrameFactory;
using SelteRio.CncWood.Framework.Utility.DebugTools.KMS;
using SelteRio.CncWood.Interfaces;
using SelteRio.CncWood.Resources;
using SelteRio.CncWood.Service;
using SelteRio.CncWood.Service.CncUtils;
using SelteRio.CncWood.Service.ElementsCommands;
using SelteRio.CncWood.Service.Frame;
using SelteRio.CncWood.Service.Frame.LayeredFrame;
using SelteRio.CncWood.Utils;
using SelteRio.CollectionExtensions;
using SelteRio.Common;
using SelteRio.CommonControls.Windows;
using SelteRio.CompoundStructureExtensions.Classes;
using SelteRio.CompoundStructureExtensions.Extensions;
using SelteRio.CompoundStructureExtensions.Utilities;
using SelteRio.ElementExtentions.Extensions;
using SelteRio.ElementUtils;
using SelteRio.ElementUtils.Comparers;
using SelteRio.ElementUtils.Converters;
using SelteRio.ElementUtils.Extensions;
using SelteRio.ElementUtils.Filters;
using SelteRio.ElementUtils.Forms;
using SelteRio.ElementUtils.LocationMethods;
using SelteRio.ElementUtils.LocationMethods.OpeningHeaders;
using SelteRio.ElementUtils.LocationMethods.Struts;
using SelteRio.ElementUtilsAc;
using SelteRio.Geometry.Debugger;
using SelteRio.Geometry.Extensions;
using SelteRio.GeometryAnalyzer.Extensions;
using SelteRio.GeometryAnalyzer.ValueObjects;
using SelteRio.GeometryAnalyzerAc;
using SelteRio.Licensing;
using SelteRio.Licensing.Enums;
using SelteRio.Resources;
using SelteRio.Revit.ConfigFramework.Classes.Config;
using SelteRio.Revit.ConfigFramework.Classes.Config.SchemeListConfig;
using SelteRio.Revit.ConfigFramework.Classes.Document;
using SelteRio.Revit.Enums;
using SelteRio.Revit.Extentions;
using SelteRio.Revit.FramingExtensions4D;
using SelteRio.Revit.FramingExtensions4D.Actions;
using SelteRio.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig;
using SelteRio.Revit.FramingExtensions4D.Enums;
using SelteRio.Revit.FramingExtensions4D.Factory.AssemblyInstanceFramingData.FrameSelection;
using SelteRio.Revit.FramingExtensions4D.Frame;
using SelteRio.Revit.FramingExtensions4D.Frame.IntersectingWalls;
using SelteRio.Revit.FramingExtensions4D.Frame.Layers;
using SelteRio.Revit.FramingExtensions4D.Frame.Openings;
using SelteRio.Revit.FramingExtensions4D.Macros.CoreBuilder;
using SelteRio.Revit.FramingExtensions4D.Utils;
using SelteRio.RevitUtilities.ExtensionSorting;
using SelteRio.SplitExtentions;
using SelteRio.UnitUtilities.Extensions;
using SelteRio.Utilities;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI;
using Ac.AppApi.Classes;
using SelteRio.BimCore.Definitions;
using SelteRio.BimCore.Library;
using SelteRio.BimCore.Types;
using SelteRio.ElementUtils.FamilyCommands;
using SelteRio.Geometry.Actions;
using SelteRio.Geometry.DataClasses;
using SelteRio.Geometry.Intersection;
using SelteRio.Geometry.ValueObjects;
using SelteRio.GeometryAnalyzerAc.GeometryAnalyzer;
using SelteRio.Repository.Commands;
using SelteRio.Repository.Enums;
using SelteRio.Wpf.ResourceManager;
using EasyFrame;
using SelteRio.Revit.FramingExtensions4D.Classes.DataClasses.FrameSelection;
using SelteRio.Revit.FramingExtensions4D.FilterSelection;
using SelteRio.Revit.FramingExtensions4D.Frame.CoreBuilding;
using SelteRio.Revit.FramingExtensions4D.Frame.Openings.Layered;
using SelteRio.Revit.FramingExtensions4D.Models.BrickSpecs;
using SelteRio.CncWood.Service.Frame.SteelStructureReInforcment;
using Autodesk.Revit.Exceptions;
using Autodesk.Revit.ApplicationServices;
using SelteRio.CncWood.Framework.DataClasses;
using SelteRio.Repository;
using System.Runtime.InteropServices;
using SelteRio.Framework.Utilities;
using SelteRio.Revit.FramingExtensions4D.FilterSelection.FrameElementsFilter;
using SelteRio.Revit.FramingExtensions4D.Models.PadSpecs;
using SelteRio.Framework.Exceptions;
using SelteRio.Revit.FramingExtensions4D.Factory.PlateFactory;
using SelteRio.Wpf.Styles.DataClasses;
using SelteRio.Revit.Execption;
using Ids;
using Ac.AppControls;
using SelteRio.CncWood.Service.ExportToCnc;
using Autodesk.Revit.DB.Structure;
using SelteRio.Revit.FramingExtensions4D.Models;
using Autodesk.Revit.UI.Events;
using SelteRio.Revit.FramingExtensions4D.Factory.AssemblyInstanceFramingData.ConfiguredAssembly;
using SelteRio.Revit.FramingExtensions4D.Exceptions;
using SelteRio.Revit.FramingExtensions4D.Frame.Openings.HelperModels;
using SelteRio.Revit.FramingExtensions4D.Macros.StrapCreator.Utils;
using SelteRio.Revit.FramingExtensions4D.Macros.StrapCreator.Factory;
using SelteRio.Revit.FramingExtensions4D.Frame.Openings.LayeredBeamLines;
using confighelper;
using SelteRio.Revit.FramingExtensions4D.Model.SidingTypeConfig;
using SelteRio.Resources.Assets;
using SelteRio.Revit.FramingExtensions4D.Model.BrickSpecs;
using SelteRio.Revit.FramingExtensions4D.Configuration;
using SelteRio.ElementUtils.LocationMethods.OpeningHeaders.LayersSort;
using SelteRio.Revit.FramingExtensions4D.DataClasses.AlignmentStuds;
using SelteRio.Revit.FramingExtensions4D.Utils.Model.Openings;
using SelteRio.Revit.FramingExtensions4D.Model;
using SelteRio.Utilities.Models;
using SelteRio.Revit.FramingExtensions4D.FramingConfigurationCreation;
using SelteRio.CommonControls.Windows.UI.FramingConfigurationCreation;
using SelteRio.FamilyInstaller;
using SelteRio.Office;
using SelteRio.RevitUtilities.LinkDocuments;
using SelteRio.Revit.UI.FramingFramework.Interfaces;
using SelteRio.CommonControls.Messages;
using SelteRio.Revit.ComponentTypes;
using SelteRio.CncWood.Service.ElementsCommands.ReadElementData;
using SelteRio.Revit.FramingExtensions4D.Frame.Location.OpeningHeaders;
using SelteRio.Revit.FramingExtensions4D.Commands.FrameOpenings;
using SelteRio.CncWood.DataClasses.Homogeneous;
using SelteRio.CncWood.Service.ConstructionData;
using SelteRio.Revit.FramingExtensions4D.Actions.OrderedTasks;
using SelteRio.Revit.FramingExtension4D.Factory.AssemblyInstanceManager;
using SelteRio.Revit.FramingExtensions4D.Selectors.Frames;
using SelteRio.CompoundStructureExtensions.Factory;
using SelteRio.BimCore.Factory;
using SelteRio.Revit.FramingExtensions4D.Controllers.ElementLevel;
using SelteRio.Revit.ConfigFramework.Classes.Config.Comparers;
using SelteRio.Revit.FramingExtensions4D.Collector;
using SelteRio.Revit.ConfigFramework.Collector.ConfigCollector;
using SelteRio.Revit.FramingExtensions4D.Collector.CollectorModels;
using SelteRio.Revit.InsertExtensions.Factory;
using SelteRio.Revit.FramingExtensions4D.Factory.PlatePartsGrouping;
using SelteRio.CncWood.Service.Frame.EmbedFrames.Base;
using SelteRio.CncWood.Service.Frame.EmbedFrames.Base.FacadeFrameConfigurationControllers;
using SelteRio.Revit.ConfigFramework.Collector;
using SelteRio.Revit.FramingExtensions4D.Factory.BeamLinesFactory.BeamPartsGroupingFactory;
using SelteRio.Revit.FramingExtensions4D.UI.BeamLineGrouping.ViewModels;
using ConfigurationType = SelteRio.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.Config.ConfigurationType;

#endregion

namespace SelteRio.CncWood.Service.Frame.LayeredFrame
{
    /// <summary>
    /// Mutable holder whose list properties expose their backing lists directly, so callers that
    /// add to a returned list change the layer itself; two instances are equal only when they share
    /// a Uid.
    /// </summary>
    public class FrameLayerM : IEquatable<FrameLayerM>
    {
        private Material _material;
        private MaterialFunctionAssignment _layerFunction;
        private CompoundStructureLayerInfo _compoundStructureLayerInfo;
        /// <summary>
        /// Set only through SetIsSheathingByConfig; read by IsSheatingByConfig, IsSheating and
        /// TryToFixLayerDesignation to decide whether a parts-only layer should be treated as
        /// sheathing.
        /// </summary>
        private bool _isSheathingByConfig;
        private Plane _pI;
        private Plane _pE;
        /// <summary>
        /// Lazily built cache for CurveBetweenInteriorAndExterior; it is not cleared when PI or PE
        /// change later, so it must be reset to null by hand for a new curve to be derived.
        /// </summary>
        private Curve _curveBetweenInteriorAndExterior;
        private Plane _curvesParsingPlane;
        private LayerDesignationType _layerDesignation;
        /// <summary>
        /// Written together with LayerDesignation only by SetLayerDesignationType, so it keeps the
        /// designation the layer was configured with after IsSheating or IsSheatingByConfig
        /// overwrite the current one.
        /// </summary>
        private LayerDesignationType _initialLayerDesignation;
        private FrameLayerType _layerTypeFromConfig;
        /// <summary>
        /// Kept apart from _isVirtual: it is only stored and exposed, and IsVirtual does not read
        /// it.
        /// </summary>
        private bool _isVirtualByCompoundLayerStructureInfo;
        /// <summary>
        /// Fallback value for IsVirtual; it is ignored whenever the layer has no main elements but
        /// does have excluded elements or excluded parts.
        /// </summary>
        private bool _isVirtual;

        /// <summary>
        /// A layer made by CreateLayer is main because its designation is MainFrame; an Undefined
        /// layer is main only when its configuration type is MainFrameOnly, so a default Init layer
        /// with Undefined designation and the Sheathing default configuration is not main.
        /// </summary>
        public bool IsMain => LayerDesignation == LayerDesignationType.MainFrame || (LayerDesignation == LayerDesignationType.Undefined && FramesConfigType == ConfigurationType.MainFrameOnly);

        public bool IsExteriorFromCore { get; set; }

        /// <summary>
        /// Set by the constructor; CreateLayer passes 0, so layers built that way have no thickness
        /// until it is assigned.
        /// </summary>
        public double Thickness { get; set; }

        public Plane PI
        {
            get => _pI;
            set => _pI = value;
        }

        public Plane PE
        {
            get => _pE;
            set => _pE = value;
        }

        /// <summary>
        /// Derived on first read as a line from PI's origin to the point that GetOnPlane gives for
        /// PE; it stays null, and is retried on later reads, while either plane is missing.
        /// IsInBoundaries intersects against it.
        /// </summary>
        public Curve CurveBetweenInteriorAndExterior
        {
            get
            {
                if (_curveBetweenInteriorAndExterior is null && PI != null && PE != null)
                {
                    _curveBetweenInteriorAndExterior = PI.Origin.NewLine(PI.Origin.GetOnPlane(PE), true);
                }

                return _curveBetweenInteriorAndExterior;
            }
            set => _curveBetweenInteriorAndExterior = value;
        }

        public ICncFrame ParentFrame { get; set; }

        /// <summary>
        /// Neighbour links are only stored here; nothing in this class sets or follows them.
        /// </summary>
        public FrameLayerM NextOuterLayer { get; set; }

        public FrameLayerM NextInnerLayer { get; set; }

        public Plane InternalFromCoreP { get; set; }

        public Plane ExternalFromCoreP { get; set; }

        /// <summary>
        /// Falls back to false when the layer has no parent frame.
        /// </summary>
        public bool ExportFlipped => ParentFrame?.ExportFlipped ?? false;

        public Plane CurvesParsingPlane
        {
            get => _curvesParsingPlane;
            set => _curvesParsingPlane = value;
        }

        public LayerDesignationType LayerDesignation
        {
            get => _layerDesignation;
            set => _layerDesignation = value;
        }

        public LayerDesignationType InitialLayerDesignation
        {
            get => _initialLayerDesignation;
            set => _initialLayerDesignation = value;
        }

        public FrameLayerType LayerTypeFromConfig
        {
            get => _layerTypeFromConfig;
            set => _layerTypeFromConfig = value;
        }

        /// <summary>
        /// The setter is private, so the only way to change this is
        /// SetWasSplitAdditionallySplitToParts.
        /// </summary>
        public bool WasSplitAdditionallySplitToParts { get; private set; }

        /// <summary>Revit elementi na sloju gde ne treba da se zakivid (npr. otvori)</summary>
        public List<Element> LayerNailingFreeZoneElements
        {
            // A null backing list is replaced by a new empty one on read, so callers such as
            // AgregateElements can add to the result without a null check even after null was
            // assigned.
            get
            {
                if (_layerNailingFreeZoneElements == null)
                {
                    _layerNailingFreeZoneElements = new List<Element>();
                }
                return this._layerNailingFreeZoneElements;
            }
            set
            {
                this._layerNailingFreeZoneElements = value;
            }
        }

        public List<Element> ExcludedLayerElements
        {
            // Every read removes duplicates by UniqueId and swaps in a new list, so a list
            // reference taken before the read is no longer the stored one; items added through the
            // returned list are kept but deduplicated on the next read. A null assigned through
            // the setter is returned as null.
            get
            {
                if (!_excludedLayerElements.IsNullOrEmptyIList())
                {
                    _excludedLayerElements = _excludedLayerElements.Distinct(new ElementEqualityComparerByUniqueId<Element>()).ToList();
                }
                return _excludedLayerElements;
            }
            set
            {
                this._excludedLayerElements = value;
            }
        }

        public List<Element> ExcludedLayerBeams
        {
            // Returns a new list holding the excluded elements that are not Part instances; if
            // anything throws while filtering, the exception is swallowed and an empty list is
            // returned.
            get
            {
                try
                {
                    if(!ExcludedLayerElements.IsNullOrEmptyIList())
                    {
                        return ExcludedLayerElements.FindAll(x => !(x is Part));
                    }
                }
                catch { }

                return new List<Element>();
            }
        }

        public List<Element> LayerMainElements
        {
            // Builds a new list each time, LayerElements first and LayerParts after, so adding to
            // the result does not change the layer.
            get
            {
                var layerElements = new List<Element>();

                if (!LayerElements.IsNullOrEmptyIList())
                {
                    layerElements.AddRange(LayerElements);
                }
                if (!LayerParts.IsNullOrEmptyIList())
                {
                    layerElements.AddRange(LayerParts);
                }

                return layerElements;
            }
        }

        public bool IsVirtualByCompoundLayerStructureInfo => _isVirtualByCompoundLayerStructureInfo;

        public bool IsVirtual
        {
            // Example: with no LayerElements and no LayerParts but one excluded element, the layer
            // reports virtual even if _isVirtual is false; when main elements exist, only the
            // stored flag decides.
            get
            {
                if (LayerMainElements.IsNullOrEmptyIList())
                {
                    if (!ExcludedLayerElements.IsNullOrEmptyIList() || !LayerPartsWithExcluded.IsNullOrEmptyIList())
                    {
                        return true;
                    }
                }

                return _isVirtual;
            }

            set => _isVirtual = value;
        }
        /// <summary>
        /// The backing field defaults to Sheathing, while CreateLayer sets Undefined and
        /// TryToFixLayerDesignation may switch Paneling to Sheathing.
        /// </summary>
        public ConfigurationType FramesConfigType { get => _framesConfigType; set => _framesConfigType = value; }
        public BoundingPlanes Boundaries { get; set; }

        /// <summary>
        /// Only the designation is printed, so different layers with the same designation show the
        /// same text.
        /// </summary>
        public override string ToString()
        {
            return LayerDesignation.ToString();
        }

        /// <summary>
        /// Starts at -1 and is only stored here; nothing in this class assigns it.
        /// </summary>
        public int LayerIndex { get; set; } = -1;

        /// <summary>
        /// Both indexes start at 1 and are only stored here.
        /// </summary>
        public int SheathinIndexFromCore { get; set; } = 1;

        public int IndexFromCore { get; set; } = 1;

        /// <summary>
        /// LayerParts, LayerPartsWithExcluded and LayerElements start empty but have public
        /// setters; CreateLayer stores the caller's lists directly, so later additions such as
        /// AgregateElements also change those caller lists.
        /// </summary>
        public List<Element> LayerParts { get; set; } = new List<Element>();

        public List<Element> LayerPartsWithExcluded { get; set; } = new List<Element>();

        public List<Element> LayerElements { get; set; } = new List<Element>();

        private List<Element> _layerNailingFreeZoneElements = new List<Element>();
        private List<Element> _excludedLayerElements = new List<Element>();

        public List<Element> LayerStrucutralConnectionElements { get; set; } = new List<Element>();
        public List<Element> LayerTopPads { get; set; } = new List<Element>();

        public List<Element> LayerBottomPads { get; set; } = new List<Element>();

        public List<Element> Bricks { get; set; } = new List<Element>();

        public List<FamilyInstance> LayerTopMostPlates { get; set; } = new List<FamilyInstance>();
        public List<FamilyInstance> TopPlates { get; set; } = new List<FamilyInstance>();
        public List<FamilyInstance> OpeningHeadersForNailing { get; set; } = new List<FamilyInstance>();
        /// <summary>
        /// Each entry pairs an int with rows of beams; the lists are only stored here and are
        /// appended as they are by AgregateElements.
        /// </summary>
        public List<Tuple<int, List<List<FamilyInstance>>>> TopBeamsInRows { get; set; } = new List<Tuple<int, List<List<FamilyInstance>>>>();

        public List<Tuple<int, List<List<FamilyInstance>>>> BotomBeamsInRows { get; set; } = new List<Tuple<int, List<List<FamilyInstance>>>>();
        public List<FamilyInstance> LayerOpeningSills { get; set; } = new List<FamilyInstance>();

        /// <summary>
        /// Keyed by element UniqueId; the lookups in GetBeamComponentTypesByFrameConfig,
        /// IsBottomPlate, IsTopPlate and IsStud all read this map.
        /// </summary>
        public Dictionary<string, ComponentType> BeamComponentTypesByFrameConfig { get; set; } = new Dictionary<string, ComponentType>();

        /// <summary>
        /// Each instance gets a new GUID that cannot be changed from outside, which keeps Equals
        /// and GetHashCode stable for the lifetime of the object.
        /// </summary>
        public string Uid { get; private set; } = Guid.NewGuid().ToString();
        /// <summary>
        /// Also a new GUID per instance but publicly settable, so several layers can share one
        /// group value without affecting equality.
        /// </summary>
        public string GroupUid { get; set; } = Guid.NewGuid().ToString();

        private ConfigurationType _framesConfigType = ConfigurationType.Sheathing;
        /// <summary>
        /// These lists start empty and their getters return them directly rather than copies, so
        /// callers that change a returned list change the layer.
        /// </summary>
        private List<FrameLayerModule> _modules = new List<FrameLayerModule>();
        private List<FrameLayerModule> _frameOpeningsModules = new List<FrameLayerModule>();
        private List<ProfileCurveModel> _sidingTrimProfilesWithOffset = new List<ProfileCurveModel>();
        private List<List<ProfileCurveModel>> _openingsProfilesOffsetted = new List<List<ProfileCurveModel>>();

        private List<Element> _separatelyPlacedTopStuds = new List<Element>();
        private List<FamilyInstance> _glueLineStuds = new List<FamilyInstance>();

        /// <summary>
        /// Private, so a layer can only be created through Init or CreateLayer.
        /// </summary>
        private FrameLayerM(ICncFrame parent, double thickness)
        {
            ParentFrame = parent;
            Thickness = thickness;
        }

        /// <summary>
        /// Yields a bare layer: designation, layer type and material at their defaults,
        /// configuration type Sheathing, and all lists empty.
        /// </summary>
        public static FrameLayerM Init(ICncFrame parent, double thickness)
        {
            return new FrameLayerM(parent, thickness);
        }

        /// <summary>
        /// Example: CreateLayer(frame, elems, parts) gives a layer with thickness 0, designation
        /// MainFrame, type Main and configuration Undefined that holds the same list objects passed
        /// in; InitialLayerDesignation is left at its default because the designation is set
        /// through the property, not SetLayerDesignationType.
        /// </summary>
        public static FrameLayerM CreateLayer(ICncFrame frame, List<Element> frameElements, List<Element> frameParts)
        {
            var layer = new FrameLayerM(frame, 0)
            {
                LayerDesignation = LayerDesignationType.MainFrame,
                LayerTypeFromConfig = FrameLayerType.Main,
                FramesConfigType = ConfigurationType.Undefined,
                LayerElements = frameElements,
                LayerParts = frameParts
            };

            return layer;
        }
        public FrameLayerM SetIsVirtualByCompoundLayerStructureInfo(bool isVirtual)
        {
            _isVirtualByCompoundLayerStructureInfo = isVirtual;

            return this;
        }
        /// <summary>
        /// Sets both the current and the initial designation; assigning LayerDesignation directly
        /// changes only the current one.
        /// </summary>
        public FrameLayerM SetLayerDesignationType(LayerDesignationType layerDesignation)
        {
            this.LayerDesignation = layerDesignation;
            this.InitialLayerDesignation = layerDesignation;

            return this;
        }
        public FrameLayerM SetFrameConfigurationType(ConfigurationType configType)
        {
            this.FramesConfigType = configType;

            return this;
        }
        public FrameLayerM SetFrameLayerType(FrameLayerType layerTypeFromConfig)
        {
            this.LayerTypeFromConfig = layerTypeFromConfig;

            return this;
        }
        public FrameLayerM SetIsSheathingByConfig(bool isSheathingByConfig)
        {
            this._isSheathingByConfig = isSheathingByConfig;

            return this;
        }

        public FrameLayerM SetWasSplitAdditionallySplitToParts(bool allowSplitParts)
        {
            WasSplitAdditionallySplitToParts = allowSplitParts;

            return this;
        }

        public FrameLayerM SetLayerMaterial(Material material)
        {
            this._material = material;

            return this;
        }

        public Material GetLayerMaterial()
        {
            return this._material;
        }

        public FrameLayerM SetLayerFunction(MaterialFunctionAssignment function)
        {
            this._layerFunction = function;

            return this;
        }

        public MaterialFunctionAssignment GetLayerFunction()
        {
            return this._layerFunction;
        }

        public FrameLayerM SetCompoundStructureLayerInfo(CompoundStructureLayerInfo compoundStructureLayerInfo)
        {
            this._compoundStructureLayerInfo = compoundStructureLayerInfo;

            return this;
        }

        public CompoundStructureLayerInfo GetCompoundStructureLayerInfo()
        {
            return this._compoundStructureLayerInfo;
        }
        /// <summary>
        /// Matches by UniqueId rather than by reference, so another Element object for the same
        /// Revit element still counts; a null pad list counts as no match.
        /// </summary>
        public bool MemberIsPad(Element e)
        {
            return LayerTopPads?.Any(x => x.UniqueId == e.UniqueId) == true ||
                LayerBottomPads?.Any(x => x.UniqueId == e.UniqueId) == true;
        }
        public bool MemberIsBottomPad(Element e)
        {
            return LayerBottomPads?.Any(x => x.UniqueId == e.UniqueId) == true;
        }

        public bool MemberIsTopPad(Element e)
        {
            return LayerTopPads?.Any(x => x.UniqueId == e.UniqueId) == true;
        }

        /// <summary>
        /// Empty input is skipped; no deduplication is done, so adding the same studs twice stores
        /// them twice.
        /// </summary>
        public void AddSeparatelyPlacedTopStuds(List<Element> separatelyPlacedTopStuds)
        {
            if (separatelyPlacedTopStuds.IsNotEmpty())
            {
                _separatelyPlacedTopStuds.AddRange(separatelyPlacedTopStuds);
            }
        }
        /// <summary>
        /// Returns the internal list itself, so changes made by the caller stay in the layer.
        /// </summary>
        public List<Element> GetAllSeparatelyPlacedTopStuds()
        {
            return _separatelyPlacedTopStuds;
        }

        public void AddGlueLines(List<FamilyInstance> glueLineStuds)
        {
            if (glueLineStuds.IsNotEmpty())
            {
                _glueLineStuds.AddRange(glueLineStuds);
            }
        }

        public List<FamilyInstance> GetAllGlueLineStuds()
        {
            return _glueLineStuds;
        }

        public bool HasGlueLines()
        {
            return !CollectionUtils.IsNullOrEmptyList(_glueLineStuds);
        }

        /// <summary>
        /// Siding, nailer and brick layers return false before anything changes. Otherwise, with
        /// the config flag set and parts present, the designation is overwritten to Sheathing.
        /// Example: an Undefined layer with the flag and three parts becomes Sheathing and returns
        /// true; Panel layers return true without being changed.
        /// </summary>
        public bool IsSheatingByConfig()
        {
            if (IsSidingLayer() || IsNailerLayer() || IsBrickLayer())
            {
                return false;
            }
            if (_isSheathingByConfig && LayerParts.IsNotEmpty())
            {
                LayerDesignation = LayerDesignationType.Sheathing;
            }

            return LayerDesignation is LayerDesignationType.Sheathing or LayerDesignationType.Panel;
        }

        /// <summary>
        /// Stricter than IsSheatingByConfig: the overwrite also needs no LayerElements and no
        /// Bricks, but siding and nailer designations are not ruled out first. Example: a
        /// HorizontalSiding layer with the flag, two parts, no elements and no bricks is switched
        /// to Sheathing, and IsSidingLayer is false afterwards.
        /// </summary>
        public bool IsSheating()
        {
            if (_isSheathingByConfig && !LayerParts.IsNullOrEmptyIList() && LayerElements.IsNullOrEmptyIList() && Bricks.IsEmpty())
            {
                LayerDesignation = LayerDesignationType.Sheathing;
            }

            return LayerDesignation is LayerDesignationType.Sheathing or LayerDesignationType.Panel;
        }

        /// <summary>
        /// IsBrickLayer and IsSidingLayer share both siding designations and split on whether
        /// Bricks has any items, so for such a layer exactly one of them is true.
        /// </summary>
        public bool IsBrickLayer()
        {
            return (LayerDesignation is LayerDesignationType.HorizontalSiding or LayerDesignationType.VerticalSiding) && !Bricks.IsNullOrEmptyIList();
        }

        public bool IsSidingLayer()
        {
            return (LayerDesignation is LayerDesignationType.HorizontalSiding or LayerDesignationType.VerticalSiding) && Bricks.IsNullOrEmptyIList();
        }

        public bool IsNailerLayer()
        {
            return LayerDesignation is LayerDesignationType.HorizontalNailer or LayerDesignationType.VerticalNailer;
        }

        /// <summary>
        /// True only when every part either has a "Framing Member Type" value equal to
        /// "insulation", ignoring case, or passes the factory's insulation check. An empty part
        /// list yields true because All holds for an empty sequence; a null list or any exception
        /// yields false.
        /// </summary>
        public bool AreLayerPartsAsInsulationByFramingMemberType()
        {
            try
            {
                return LayerParts?.All(x => x.GetParameterValueString("Framing Member Type")?.ToLower() == "insulation" || CncFrameFactoryByAssembly.IsInsulationSheat(x)) == true;
            }
            catch (Exception)
            {

            }

            return false;
        }

        /// <summary>
        /// Returns the internal list, so callers can change it; the empty-list fallback is used
        /// only if the field is null.
        /// </summary>
        public List<FrameLayerModule> GetLayerModules()
        {
            return _modules ?? new List<FrameLayerModule>();
        }

        public void AddLayerModule(FrameLayerModule module)
        {
            if (module is not null)
            {
                _modules.Add(module);
            }
        }

        /// <summary>
        /// Returns Invalid for a null element or for one whose UniqueId has no entry in the map.
        /// </summary>
        public ComponentType GetBeamComponentTypesByFrameConfig(Element e)
        {
            if (e != null && BeamComponentTypesByFrameConfig.ContainsKey(e.UniqueId))
            {
                return BeamComponentTypesByFrameConfig[e.UniqueId];
            }

            return ComponentType.Invalid;
        }

        public List<FrameLayerModule> GetLayerFrameOpeningModules()
        {
            return _frameOpeningsModules ?? new List<FrameLayerModule>();
        }

        /// <summary>
        /// Replaces the whole list with the given reference, or with a new empty list for null, so
        /// later additions go into the caller's list.
        /// </summary>
        public void SetLayerFrameOpeningModules(List<FrameLayerModule> modules)
        {
            _frameOpeningsModules = modules ?? new List<FrameLayerModule>();
        }
        public void AddLayerFrameOpeningModule(FrameLayerModule module)
        {
            if (module is not null)
            {
                _frameOpeningsModules.Add(module);
            }
        }

        public void AddSidingsTrimWithOffsetProfile(ProfileCurveModel profile)
        {
            if (profile is not null)
            {
                _sidingTrimProfilesWithOffset.Add(profile);
            }
        }

        /// <summary>
        /// Returns the stored list directly; AddSidingsTrimWithOffsetProfile skips null profiles.
        /// </summary>
        public List<ProfileCurveModel> GetSidingsTrimWithOffsetProfiles() => _sidingTrimProfilesWithOffset;

        public List<List<ProfileCurveModel>> GetOffsettedOpeningsProfiles() => _openingsProfilesOffsetted ?? new List<List<ProfileCurveModel>>();

        /// <summary>
        /// Empty profile lists are not stored, so every stored entry has at least one profile.
        /// </summary>
        public void AddOffsettedOpeningsProfile(List<ProfileCurveModel> profile)
        {
            if (profile.IsNotEmpty())
            {
                _openingsProfilesOffsetted.Add(profile);
            }
        }

        /// <summary>
        /// Agregira svee elemente od prosledjenog sloja u trenutnom sloju
        /// </summary>
        /// <param name="layer">Sloj iz kojeg se preuzimaju elementi</param>
        public void AgregateElements(FrameLayerM layer)
        {
            // Appends without deduplication, so aggregating the same layer twice stores its
            // elements twice. Thickness, planes, designation, Bricks, TopPlates,
            // OpeningHeadersForNailing and glue-line studs are not taken from the other layer.
            if (layer.LayerElements.IsNotEmpty())
            {
                this.LayerElements.AddRange(layer.LayerElements);
            }
            if (layer.ExcludedLayerElements.IsNotEmpty())
            {
                // Reading the source property removes its duplicates first; duplicates that appear
                // in this layer's list are removed on its next read.
                this.ExcludedLayerElements.AddRange(layer.ExcludedLayerElements);
            }
            if (layer.LayerParts.IsNotEmpty())
            {
                this.LayerParts.AddRange(layer.LayerParts);
            }
            if (layer.LayerPartsWithExcluded.IsNotEmpty())
            {
                this.LayerPartsWithExcluded.AddRange(layer.LayerPartsWithExcluded);
            }
            if (layer.LayerNailingFreeZoneElements.IsNotEmpty())
            {
                this.LayerNailingFreeZoneElements.AddRange(layer.LayerNailingFreeZoneElements);
            }
            if (layer.LayerStrucutralConnectionElements.IsNotEmpty())
            {
                this.LayerStrucutralConnectionElements.AddRange(layer.LayerStrucutralConnectionElements);
            }
            if (layer.LayerTopPads.IsNotEmpty())
            {
                this.LayerTopPads.AddRange(layer.LayerTopPads);
            }

            if (layer.LayerBottomPads.IsNotEmpty())
            {
                this.LayerBottomPads.AddRange(layer.LayerBottomPads);
            }

            if (layer.LayerTopMostPlates.IsNotEmpty())
            {
                this.LayerTopMostPlates.AddRange(layer.LayerTopMostPlates);
            }

            if (layer.LayerOpeningSills.IsNotEmpty())
            {
                this.LayerOpeningSills.AddRange(layer.LayerOpeningSills);
            }

            // Row lists are appended as they are, with no check for rows that overlap.
            this.TopBeamsInRows.AddRange(layer.TopBeamsInRows);
            this.BotomBeamsInRows.AddRange(layer.BotomBeamsInRows);
            // The two component-type maps are combined by Merge and the result is assigned back;
            // how a UniqueId that appears in both maps is resolved depends on Merge.
            this.BeamComponentTypesByFrameConfig = new Dictionary<string, ComponentType>[]
            {
                this.BeamComponentTypesByFrameConfig,
                layer.BeamComponentTypesByFrameConfig
            }.Merge();

            // Modules and profiles go through the Add methods, so null modules and profiles, and
            // empty offset-opening profile lists, are skipped just as with direct calls.
            layer.GetLayerFrameOpeningModules().ForEach(AddLayerFrameOpeningModule);
            layer.GetLayerModules().ForEach(AddLayerModule);
            this.AddSeparatelyPlacedTopStuds(layer.GetAllSeparatelyPlacedTopStuds());
            layer.GetSidingsTrimWithOffsetProfiles().ForEach(AddSidingsTrimWithOffsetProfile);
            layer.GetOffsettedOpeningsProfiles().ForEach(AddOffsettedOpeningsProfile);
        }

        /// <summary>
        /// Builds a plane through the point using PI's normal and checks whether it intersects the
        /// curve between the interior and exterior planes. A null point, a missing PI or curve that
        /// makes the call throw, and a plane with no intersection all give false.
        /// </summary>
        public bool IsInBoundaries(XYZ point)
        {
            if (point == null)
            {
                return false;
            }

            var inLayer = false;

            try
            {
                inLayer = point.NewPlane(this.PI.Normal).Intersect(this.CurveBetweenInteriorAndExterior, false) != null;
            }
            catch { }

            return inLayer;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as FrameLayerM);
        }

        /// <summary>
        /// Only Uid is compared, so two layers holding identical elements are still unequal, and
        /// comparing with null returns false.
        /// </summary>
        public bool Equals(FrameLayerM other)
        {
            return Equals(Uid, other?.Uid);
        }

        public override int GetHashCode()
        {
            return Uid.GetHashCode();
        }

        public bool IsBottomPlate(Element beam)
        {
            return GetBeamComponentTypesByFrameConfig(beam) == ComponentType.BottomPlate;
        }

        public bool IsTopPlate(Element beam)
        {
            return GetBeamComponentTypesByFrameConfig(beam) == ComponentType.TopPlate;
        }

        /// <summary>
        /// Besides the three stud component types in the map, the helper check can mark an element
        /// as a stud even when it has no entry in the map.
        /// </summary>
        public bool IsStud(Element beam)
        {
            var componentType = GetBeamComponentTypesByFrameConfig(beam);
            return componentType == ComponentType.Stud || componentType == ComponentType.VerticalStud || componentType == ComponentType.HorizontalStud || TotalFrameHelperUtils.IsStudByContainsOrEmptyUsage(beam);
        }

        /// <summary>
        /// Changes only FramesConfigType, not LayerDesignation: a Paneling layer with the sheathing
        /// flag, at least one part and no elements becomes Sheathing; any other combination is left
        /// as it is.
        /// </summary>
        public void TryToFixLayerDesignation()
        {
            if (FramesConfigType == ConfigurationType.Paneling && _isSheathingByConfig && !LayerParts.IsNullOrEmptyIList() && LayerElements.IsNullOrEmptyIList())
            {
                FramesConfigType = ConfigurationType.Sheathing;
            }
        }
    }
}
