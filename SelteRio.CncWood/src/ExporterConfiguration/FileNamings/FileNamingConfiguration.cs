/*
 * Holds the settings that build file and folder names from element parameters. The two
 * NamingRuleByParameter objects and SplitByParameterGuid are public read/write properties, so
 * XmlSerializer persists them. The view models and the resolved SplitByParamInfo are marked
 * XmlIgnore and exist only while the settings are being edited. Their setters go through
 * SetProperty from BindableBase, so bound WPF controls are notified when a view model is replaced.
 */
using SelteRio.BimCore.Models.NamingPartInfo;
using SelteRio.BimCore.Models.Parameters;
using SelteRio.CommonControls.UI.ItemsSelection;
using SelteRio.Utilities.Comparers;
using SelteRio.CncWood.Utils;
using SelteRio.ElementExtentions.ParametersReading;
using SelteRio.Revit.FramingExtensions4D.Classes.CNC.MarkingConfig.NamingRules;
using SelteRio.Utilities;
using SelteRio.Wpf.Extensions.Base;
using System.Windows.Controls;
using System.Windows.Forms;
using SelteRio.CommonControls.ListView;
using System.Xml.Serialization;

namespace SelteRio.CncWood.ExporterConfiguration.FileNamings
{
    public class FileNamingConfiguration : BindableBase
    {
        #region Public members

        [XmlIgnore]
        private ListViewItemSelectionViewModel<NamingPartParamInfo> _fileNamingByParamsVM;

        [XmlIgnore]
        private ListViewItemSelectionViewModel<NamingPartParamInfo> _folderNamingByParamsVM;

        [XmlIgnore]
        private ComboBoxViewModel<IParamInfo> _splitByParameterVM;

        /// <summary>
        /// The field starts as true. OverrideDefaultsEnabled is not serialized, so every
        /// deserialized instance starts with this value.
        /// </summary>
        private bool _overrideDefaultsEnabled = true;

        /// <summary>
        /// Both rules are created at construction, so they are non-null before any XML is read.
        /// They stay non-null unless the XML or the caller assigns null.
        /// </summary>
        public NamingRuleByParameter FileNamingByParams { get; set; } = new NamingRuleByParameter();
        public NamingRuleByParameter FolderNamingByParams { get; set; } = new NamingRuleByParameter();

        [XmlIgnore]
        public ListViewItemSelectionViewModel<NamingPartParamInfo> FileNamingByParamsVM
        {
            get { return _fileNamingByParamsVM; }
            set { SetProperty(ref _fileNamingByParamsVM, value); }
        }

        [XmlIgnore]
        public ListViewItemSelectionViewModel<NamingPartParamInfo> FolderNamingByParamsVM
        {
            get { return _folderNamingByParamsVM; }
            set { SetProperty(ref _folderNamingByParamsVM, value); }
        }

        [XmlIgnore]
        public IParamInfo SplitByParamInfo { get; set; }

        /// <summary>
        /// Identifies the split-by parameter in saved settings. Instances that are not loaded from
        /// XML get this default value.
        /// </summary>
        public string SplitByParameterGuid { get; set; } = "991A5130-B7CD-4786-A564-9889F85808DD";

        [XmlIgnore]
        public ComboBoxViewModel<IParamInfo> SplitByParameterVM
        {
            get => _splitByParameterVM;
            set => SetProperty(ref _splitByParameterVM, value);
        }

        [XmlIgnore]
        public bool OverrideDefaultsEnabled
        {
            get { return _overrideDefaultsEnabled; }
            set { SetProperty(ref _overrideDefaultsEnabled, value); }
        }

        #endregion
    }
}
