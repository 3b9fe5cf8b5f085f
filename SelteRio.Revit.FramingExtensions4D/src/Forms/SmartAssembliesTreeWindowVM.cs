/*
 * Builds the navigation tree for the smart-assembly settings window and keeps each tab's pictogram
 * in step with the current settings. The window view model creates four tree nodes, each holding
 * one or more tab providers. It subscribes its SettingsChangeed handler to change events on the
 * shared settings object and several of its sub-objects. On every such event it calls each tab's
 * RefreshTabImages through reflection, passing the settings. Each provider builds an image file
 * name by appending suffix letters to a base name, one per setting that is on, and assigns it to
 * TabInnerImage or TabOutterImage. Exceptions during a refresh are swallowed, so a tab that fails
 * keeps its previous image.
 */
using System.Text;
using Prism.Events;
using SelteRio.CommonControls.UI.TreeConfiguration.Classes;
using SelteRio.Revit.FramingExtensions4D.Forms.SmartAssemblies.DimensioningConfig;
using SelteRio.Revit.FramingDimensioning.BusinessLogic.Model.Enumerations;
using SelteRio.Revit.FramingDimensioning.BusinessLogic.Model.Rule.Global.Measure;
using SelteRio.Wpf.Extensions.ObservableCollections;
using Autodesk.Revit.DB;
using SelteRio.CommonControls.UI.TreeConfiguration.Classes.Interfaces;

namespace SelteRio.Revit.FramingExtensions4D.Forms
{
    /// <summary>
    /// Holds a node's display name, image paths and tag exactly as passed to the constructor; the
    /// setters only store values and raise no change notification.
    /// </summary>
    public class TreeNodeInfoVM
    {
        string _displayName;

        private string _resourceImage;

        private string _previewResourceImage;

        public string PreviewResourceImage { get => _previewResourceImage; set => _previewResourceImage = value; }

        /// <summary>
        /// Starts visible; nothing in this class changes it.
        /// </summary>
        private bool _isVisible = true;
        public bool IsVisible
        {
            get { return _isVisible; } set { _isVisible = value; }
        }

        public string DisplayName { get => _displayName; set => _displayName = value; }
        public string ResourceImage { get => _resourceImage; set => _resourceImage = value; }
        /// <summary>
        /// Public field that defaults to an empty string and is overwritten with the constructor's
        /// tag argument.
        /// </summary>
        public string TAG = "";
        public TreeNodeInfoVM(string name, string imageResource, string tag, string previewImageResource)
        {
            _displayName = name;
            _resourceImage = imageResource;
            _previewResourceImage = previewImageResource;
            TAG = tag;

        }
    }

    /// <summary>
    /// Owns the tree nodes and their tab providers, and refreshes every tab's images whenever one
    /// of the subscribed settings objects reports a change.
    /// </summary>
    public class SmartAssembliesTreeWindowVM:TreeWindowVM
    {
        public Document ProjectDocument { get; set; }
        /// <summary>
        /// This default instance is replaced by the constructor argument, so SAS always refers to
        /// the same object the base class received.
        /// </summary>
        private SmartAssembliesSettingsVM _sas = new SmartAssembliesSettingsVM();
        public SmartAssembliesSettingsVM SAS { get => _sas; set => _sas = value; }

        /// <summary>
        /// Order matters here: the settings receive the event aggregator (null when none is given),
        /// the change subscriptions are attached, and then InitTreeNodes builds the nodes and runs
        /// the first refresh.
        /// </summary>
        public SmartAssembliesTreeWindowVM(SmartAssembliesSettingsVM sas, IEventAggregator eventAggregator=null):base(sas)
        {
            sas._eventAggregator = eventAggregator;
            _sas = sas;
           
            
            // Any property change on the settings object itself triggers a full refresh of all tab
            // images.
            _sas.PropertyChanged += SettingsChangeed;
            // If MainElementPriorities or its Priorities is null, the exception is swallowed and
            // construction continues without this subscription, so priority item edits would not
            // refresh the images.
            try
            {
                _sas.MainElementPriorities.Priorities.ItemPropertyChanged += SettingsChangeed;
            }
            catch { }
            // Routes VisibilityMainElement changes to that object's own SettingsChangeed handler,
            // not to this view model's refresh.
            _sas.VisibilityMainElement.PropertyChanged += _sas.VisibilityMainElement.SettingsChangeed;
            _sas.VisibilityMainElement.PropertyChanged += _sas.VisibilityMainElement.SettingsChangeed;
            _sas.MainElementSplitOnEquality.PropertyChanged += SettingsChangeed;
            // Only the priority items present at construction are subscribed; ForEach walks the
            // list as it is now, so items added later raise no refresh.
            _sas.DimesnionPrioritys.Priority.ForEach(x => { x.PropertyChanged += SettingsChangeed; });
            _sas.DimesnionPrioritys.NotePositioningSettings.PropertyChanged += SettingsChangeed;
            InitTreeNodes();
        }

        
        /// <summary>
        /// Creates four nodes and adds them in this order: main element geometry with six tabs,
        /// smart dimensions, dimensioning priority, and note positioning. Each node gets a pack URI
        /// icon from this assembly's resources.
        /// </summary>
        private void InitTreeNodes()
        {
            var commonDimensioningInViewTabProvider = new CommonDimensioningInViewTabProvider();
            var dimensioningRulesTabProvider = new DimensioningRulesTabProvider();
            var nonStandartCutsTabProvider = new NonStandartCutsTabProvider();
            var standartCutsTabProvider = new StandartCutsTabProvider();
            var openingsTabProvider = new OpeningsTabProvider();
            var splitOnEqualityTabProvider = new MeSlitOnEqualityTabProvider();
            var smartDimensioningTabProvider = new SmartDimensioningTabProvider();
            var mainGeometryNode = new TreeViewNodeProvider("Main Element Geometry",
                new ObservableCollectionEx<ITreeViewTabProvider>
                { commonDimensioningInViewTabProvider, dimensioningRulesTabProvider, nonStandartCutsTabProvider, standartCutsTabProvider, openingsTabProvider, splitOnEqualityTabProvider },
                "MainElementGeometry");
            mainGeometryNode.ImageResourceName = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component" + @"\Forms\Resources\Images\SM\Tree\MainGeometry.png";
            var smartDimensionsTabsTreeNode = new TreeViewNodeProvider("Smart Dimensions",
                new ObservableCollectionEx<ITreeViewTabProvider> { smartDimensioningTabProvider }, "SmartDimensions");
            smartDimensionsTabsTreeNode.ImageResourceName = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component" + @"\Forms\Resources\Images\SM\Tree\SmartDimensions.png";

            TreeNodes.Add(mainGeometryNode);
            TreeNodes.Add(smartDimensionsTabsTreeNode);

            var dimensionPriorityTabProvider = new DimensionPriorityTabProvider();
            var dimensioningPriorityAndNotesProvider = new TreeViewNodeProvider("Dimensioning Priority & Notes", new ObservableCollectionEx<ITreeViewTabProvider> { dimensionPriorityTabProvider }, "DimPriority");
            dimensioningPriorityAndNotesProvider.ImageResourceName = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component" + @"\Forms\Resources\Images\SM\Tree\DimensioningPriority.png";
            TreeNodes.Add(dimensioningPriorityAndNotesProvider);
            var notePositioningTabProvider = new NotePositioningTabProvider();
            var notePositioningNode = new TreeViewNodeProvider("Note Positioning", new ObservableCollectionEx<ITreeViewTabProvider> { notePositioningTabProvider }, "DimPriority");
            notePositioningNode.ImageResourceName = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component" + @"\Forms\Resources\Images\SM\Tree\NotePositioning.png";
            TreeNodes.Add(notePositioningNode);

            // The first refresh computes the initial images; null sender and args are safe because
            // the handler reads neither.
            SettingsChangeed(null, null);
        }


        /// <summary>
        /// Looks up a public method named RefreshTabImages on each tab's runtime type and invokes
        /// it with SAS as the single argument. Tabs without such a method get null from GetMethod
        /// and are skipped. A mismatched signature, an ambiguous overload, or an exception inside
        /// the method is caught per tab, so the remaining tabs still refresh. The outer catch also
        /// covers failures while enumerating the nodes.
        /// </summary>
        public void SettingsChangeed(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            
            try
            {
                foreach(var node in this.TreeNodes)
                {
                    foreach(var tab in node.TabsProvider)
                    {
                        try
                        {
                            var mth = tab.GetType().GetMethod("RefreshTabImages");
                            mth?.Invoke(tab,new object[] {SAS});
                        }
                        catch { }
                    }
                }

                
                
            }
            catch
            {

            }
           



        }


    }

    /// <summary>
    /// Tab whose outer side image shows which dimension priority item is currently selected; its
    /// inner image stays fixed.
    /// </summary>
    public class DimensionPriorityTabProvider : TreeViewTabProviderBase
    {
        public DimensionPriorityTabProvider()
        {
            TAG = "DimensioningPriority";
            DisplayName = "Dimensioning Priority and Notes";
            TabOutterImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component" + @"\Forms\Resources\Images\SM\TabSide\DimensionPrioritySide.png";
            TabInnerImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component" + @"\Forms\Resources\Images\SM\Tabs\DimensioningPriority.png";
        }

        /// <summary>
        /// Uses the first selected item that Find returns. With no selection, or with All,
        /// Boundary, Vertical, Inline or Assembly selected, the base name is kept. Standard and
        /// Floor both append "HE". For example, selecting Opening gives
        /// "DimensionPrioritySideOO.png".
        /// </summary>
        public void RefreshTabImages(SmartAssemblies.DimensioningConfig.SmartAssembliesSettingsVM settings)
        {
            try
            {
                var pictogramSide = "DimensionPrioritySide";
                try
                {
                    var selected = settings.DimesnionPrioritys.Priority.Find(x => x.IsSelected);
                    if (selected != null)
                    {
                        switch (selected.Item)
                        {
                            case DimensionableItemType.All:
                                break;
                            case DimensionableItemType.Standard:
                                pictogramSide += "HE";
                                break;
                            case DimensionableItemType.Opening:
                                pictogramSide += "OO";
                                break;
                            case DimensionableItemType.Boundary:
                                break;
                            case DimensionableItemType.Horizontal:
                                pictogramSide += "HH";
                                break;
                            case DimensionableItemType.Vertical:
                                break;
                            case DimensionableItemType.Inline:
                                break;
                            case DimensionableItemType.Model:
                                pictogramSide += "TD";
                                break;
                            case DimensionableItemType.Assembly:
                                break;
                            case DimensionableItemType.RootBuilding:
                                pictogramSide += "RB";
                                break;
                            case DimensionableItemType.Floor:
                                pictogramSide += "HE";
                                break;
                            case DimensionableItemType.Wall:
                                pictogramSide += "SC";
                                break;
                            case DimensionableItemType.NonStandard:
                                pictogramSide += "NC";
                                break;
                            case DimensionableItemType.WorkshopDrawings:
                                pictogramSide += "WS";
                                break;
                            case DimensionableItemType.FramingPieces:
                                pictogramSide += "PC";
                                break;

                        }
                    }
                }
                catch { }

                // The side image is always reassigned, so clearing the selection restores the
                // plain "DimensionPrioritySide.png".
                this.TabOutterImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component" + @"\Forms\Resources\Images\SM\TabSide\" + pictogramSide + ".png";
            }
            catch
            {
            }
        }
    }

    /// <summary>
    /// The constructor sets only the outer image; the inner image first appears when InitTreeNodes
    /// runs its refresh.
    /// </summary>
    public class NotePositioningTabProvider : TreeViewTabProviderBase
    {
        public NotePositioningTabProvider()
        {
            TAG = "NotesPositioning";
            DisplayName = "Note Positioning";
            TabOutterImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component" + @"\Forms\Resources\Images\SM\TabSide\NotePositioningSide.png";
        }

        /// <summary>
        /// Appends letters in the fixed order T, B, L, R, then C. The four underline flags are read
        /// only when PutNoteUnderlines is on, while C depends only on JoinDimensionCorners. For
        /// example, underlines on with top and right selected plus joined corners gives
        /// "NotePositioningTRC.png".
        /// </summary>
        public void RefreshTabImages(SmartAssemblies.DimensioningConfig.SmartAssembliesSettingsVM settings)
        {
            try
            {
                var pictogramInner = "NotePositioning";
                if (settings.DimesnionPrioritys.NotePositioningSettings.PutNoteUnderlines)
                {
                    if (settings.DimesnionPrioritys.NotePositioningSettings.NoteUnderlineTop)
                    {
                        pictogramInner += "T";
                    }
                    if (settings.DimesnionPrioritys.NotePositioningSettings.NoteUnderlineBottom)
                    {
                        pictogramInner += "B";
                    }
                    if (settings.DimesnionPrioritys.NotePositioningSettings.NoteUnderlineLeft)
                    {
                        pictogramInner += "L";
                    }
                    if (settings.DimesnionPrioritys.NotePositioningSettings.NoteUnderlineRight)
                    {
                        pictogramInner += "R";
                    }
                }
                if (settings.DimesnionPrioritys.NotePositioningSettings.JoinDimensionCorners)
                {
                    pictogramInner += "C";
                }

                pictogramInner += ".png";
                // The inner image is assigned as a relative path, unlike the pack URIs the
                // constructors use.
                this.TabInnerImage = @"..\Resources\Images\SM\Tabs\" + pictogramInner;
            }
            catch
            {
            }
        }
    }
    public class OpeningsSettings
    {
        string CurrentNode = "Main";
        string CurrentTab = "InView";
        public OpeningsSettings()
        {
        }
    }

    public class CommonDimensioningInViewTabProvider : TreeViewTabProviderBase
    {
        public CommonDimensioningInViewTabProvider()
        {
            TAG = "CommonDimensioningInView";
            DisplayName = "Common Dimensioning in View";
            TabOutterImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component" + @"\Forms\Resources\Images\SM\TabSide\CommonDimensioningSide.png";
        }

        /// <summary>
        /// Appends F, S and B in that order for each of Front(), Side() and Back() that returns
        /// true. For example, front and back enabled gives "CommonDimensioningFB.png", and none
        /// enabled gives "CommonDimensioning.png".
        /// </summary>
        public void RefreshTabImages(SmartAssemblies.DimensioningConfig.SmartAssembliesSettingsVM settings)
        {
            try
            {
                var pictogramInner = "CommonDimensioning";
                if (settings.MainElementPriorities.Front())
                {
                    pictogramInner += "F";
                }
                if (settings.MainElementPriorities.Side())
                {
                    pictogramInner += "S";
                }
                if (settings.MainElementPriorities.Back())
                {
                    pictogramInner += "B";
                }
                pictogramInner += ".png";
                this.TabInnerImage = @"..\Resources\Images\SM\Tabs\" + pictogramInner;
            }
            catch
            {
            }
        }
    }

    public class DimensioningRulesTabProvider : TreeViewTabProviderBase
    {
        public DimensioningRulesTabProvider()
        {
            TAG = "DimensioningRules";
            DisplayName = "Dimensioning Rules";
            TabOutterImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component" + @"\Forms\Resources\Images\SM\TabSide\DimensioningRulesSide.png";
        }

        /// <summary>
        /// PositioningRule holds one value at a time, so at most one of the two suffixes applies.
        /// Any other rule leaves "DimensioningRules.png".
        /// </summary>
        public void RefreshTabImages(SmartAssemblies.DimensioningConfig.SmartAssembliesSettingsVM settings)
        {
            try
            {
                var pictogramInner = "DimensioningRules";
                if (settings.PositioningRule == DimensionPositioningRules.TopLeftCorner)
                {
                    pictogramInner += "TL";
                }
                if (settings.PositioningRule == DimensionPositioningRules.NoAllowanceSide)
                {
                    pictogramInner += "NS";
                }
                pictogramInner += ".png";
                this.TabInnerImage = @"..\Resources\Images\SM\Tabs\" + pictogramInner;
            }
            catch
            {
            }
        }
    }

    public class NonStandartCutsTabProvider : TreeViewTabProviderBase
    {
        public NonStandartCutsTabProvider()
        {
            this.TAG = "NonStandartCuts";
            DisplayName = "NonStandardCuts";
            TabOutterImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component" + @"\Forms\Resources\Images\SM\TabSide\NonStandartCutsSide.png";

        }

        /// <summary>
        /// The positioning rule suffix comes first, then "J" when non-standard cuts are joined. For
        /// example, NoAllowanceSide with joining on gives "NonStandartCutsNSJ.png".
        /// </summary>
        public void RefreshTabImages(SmartAssemblies.DimensioningConfig.SmartAssembliesSettingsVM settings)
        {
            try
            {
                var pictogramInner = "NonStandartCuts";
                if (settings.PositioningRule == DimensionPositioningRules.TopLeftCorner)
                {
                    pictogramInner += "TL";
                }
                else if (settings.PositioningRule == DimensionPositioningRules.NoAllowanceSide)
                {
                    pictogramInner += "NS";
                }
                if (settings.JoinNonStandartCuts)
                {
                    pictogramInner += "J";
                }

                pictogramInner += ".png";
                this.TabInnerImage = @"..\Resources\Images\SM\Tabs\" + pictogramInner;
            }
            catch
            {
            }
        }
    }
    public class StandartCutsTabProvider : TreeViewTabProviderBase
    {
        public StandartCutsTabProvider()
        {
            this.TAG = "StandartCuts";
            DisplayName = "StandardCuts";
            TabOutterImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component" + @"\Forms\Resources\Images\SM\TabSide\StandartCutsSide.png";
        }

        /// <summary>
        /// "JALL" takes precedence, so JoinStandartCuts is consulted only when the combined join is
        /// off. For example, TopLeftCorner with both joins on gives "StandartCutsTLJALL.png", not a
        /// name with both J and JALL.
        /// </summary>
        public void RefreshTabImages(SmartAssemblies.DimensioningConfig.SmartAssembliesSettingsVM settings)
        {
            try
            {
                var pictogramInner = "StandartCuts";
                if (settings.PositioningRule == DimensionPositioningRules.TopLeftCorner)
                {
                    pictogramInner += "TL";
                }
                else if (settings.PositioningRule == DimensionPositioningRules.NoAllowanceSide)
                {
                    pictogramInner += "NS";
                }
                if (settings.JoinStandartAndNonStandartCuts)
                {
                    pictogramInner += "JALL";
                }
                else if (settings.JoinStandartCuts)
                { pictogramInner += "J"; }
                pictogramInner += ".png";
                this.TabInnerImage = @"..\Resources\Images\SM\Tabs\" + pictogramInner;
            }
            catch
            {
            }
        }
    }
    public class OpeningsTabProvider : TreeViewTabProviderBase
    {
        public OpeningsTabProvider()
        {
            this.TAG = "Openings";
            DisplayName = "Openings";
            TabOutterImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component" + @"\Forms\Resources\Images\SM\TabSide\OpeningsSide.png";
        }

        /// <summary>
        /// The name always ends in either "DO" or "DC", after the optional rule and "J" suffixes.
        /// For example, TopLeftCorner, joined openings and CutIsOpeningIfBiggerThen of 5 give
        /// "OpeningsTLJDO.png"; the same settings with 4 give "OpeningsTLJDC.png".
        /// </summary>
        public void RefreshTabImages(SmartAssemblies.DimensioningConfig.SmartAssembliesSettingsVM settings)
        {
            try
            {
                var pictogramInner = "Openings";
                if (settings.PositioningRule == DimensionPositioningRules.TopLeftCorner)
                {
                    pictogramInner += "TL";
                }
                else if (settings.PositioningRule == DimensionPositioningRules.NoAllowanceSide)
                {
                    pictogramInner += "NS";
                }
                if (settings.JoinOpeningsInOneLine)
                {
                    pictogramInner += "J";
                }
                // The comparison is strict, so a value of exactly 4 selects "DC".
                if (settings.CutIsOpeningIfBiggerThen > 4)
                {
                    pictogramInner += "DO";
                }
                else
                {
                    pictogramInner += "DC";
                }
                pictogramInner += ".png";
                this.TabInnerImage = @"..\Resources\Images\SM\Tabs\" + pictogramInner;
            }
            catch
            {
            }
        }
    }

    public class MeSlitOnEqualityTabProvider : TreeViewTabProviderBase
    {
        public MeSlitOnEqualityTabProvider()
        {
            this.TAG = "MESlitOnEquality";
            DisplayName = "Split Dimensions on Equality";
            TabOutterImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component" + @"\Forms\Resources\Images\SM\TabSide\JointDimensionsSide.png";
        }

        /// <summary>
        /// Adds "J" only when SplitDimensionsOnEquality is on, giving either "JointDimensions.png"
        /// or "JointDimensionsJ.png".
        /// </summary>
        public void RefreshTabImages(SmartAssemblies.DimensioningConfig.SmartAssembliesSettingsVM settings)
        {
            try
            {
                var pictogramInner = "JointDimensions";
                if (settings.MainElementSplitOnEquality.SplitDimensionsOnEquality)
                {
                    pictogramInner += "J";
                }
                pictogramInner += ".png";
                this.TabInnerImage = @"..\Resources\Images\SM\Tabs\" + pictogramInner;
            }
            catch
            {
            }
        }
    }
    /// <summary>
    /// Both images are fixed in the constructor and the display name comes from the localization
    /// lookup. The empty RefreshTabImages means the reflective refresh call finds the method but
    /// changes nothing.
    /// </summary>
    public class SmartDimensioningTabProvider : TreeViewTabProviderBase
    {
        public SmartDimensioningTabProvider()
        {
            this.TAG = "SmartDimensioningTabTemplate";
            DisplayName = Ac.Mui.Localization.GetString("globalCaptionSmartDimensions");
            TabOutterImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component" + @"\Forms\Resources\Images\SM\TabSide\SmartDimensionsSide.png";
            TabInnerImage = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component" + @"\Forms\Resources\Images\SM\Tabs\SmartDimensionsBottom.png";
        }
        public void RefreshTabImages(SmartAssemblies.DimensioningConfig.SmartAssembliesSettingsVM settings)
        {

        }
    }
}
