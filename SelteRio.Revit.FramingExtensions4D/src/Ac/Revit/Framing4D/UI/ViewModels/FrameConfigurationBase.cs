/*
 * Holds the identity of a framing configuration (name, guid, type, structural material and
 * optional display label), with a reusable "none" placeholder. The name, guid, type and material
 * are serialized; the display label is not and falls back to the name. The smart-walls subclass
 * adds a wall thickness that is also left out of serialization.
 */
using SelteRio.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.Config;
using SelteRio.Revit.FramingExtensions4D.Classes.Utils;
using System.Xml.Serialization;

namespace Ac.Revit.Framing4D.UI.ViewModels
{
    public class FrameConfigurationBase
    {
        private string _name;
        private string _displayName;
        private string _guid;
        private ConfigurationType _ct;

        public ConfigurationType Ct
        {
            get => _ct;
            set => _ct = value;
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        [XmlIgnore]
        public string DisplayName
        {
            get
            {
                // An empty or whitespace label counts as unset: with Name "Stud" and _displayName
                // " ", the getter returns "Stud".
                if (string.IsNullOrWhiteSpace(_displayName))
                    return Name;
                return _displayName;
            }
            set { _displayName = value; }
        }

        public string Guid
        {
            get { return _guid; }
            set { _guid = value; }
        }


        /// <summary>
        /// Starts as Wood; the constructor with a material argument replaces it with the cast
        /// integer, while the parameterless constructor used by deserialization keeps Wood until a
        /// value is read in.
        /// </summary>
        public Autodesk.Revit.DB.Structure.StructuralMaterialType StrMaterialType = Autodesk.Revit.DB.Structure.StructuralMaterialType.Wood;

        public FrameConfigurationBase()
        {
        }

        public FrameConfigurationBase(string name, string guid,
            ConfigurationType configurationType, int structuralMaterialType, string displayName = null)
        {
            _name = name;
            _guid = guid;
            Ct = configurationType;
            try
            {
                // The integer is cast straight to the Revit enum, so the caller must pass a value
                // of that enum's underlying numbering.
                StrMaterialType = (Autodesk.Revit.DB.Structure.StructuralMaterialType) structuralMaterialType;
            }
            catch
            {
            }

            _displayName = displayName;
        }

        public static FrameConfigurationBase GetNone()
        {
            // The placeholder is built with guid "-1", type NONE, material value 0 and no display
            // label, so DisplayName shows the NONE description.
            return new FrameConfigurationBase(GetNoneString(), "-1", ConfigurationType.NONE, 0, null);
        }

        public static string GetNoneString()
        {
            return EnumHellper.GetDescription(ConfigurationType.NONE);
        }
    }

    public class FrameConfigurationBaseSmartWalls : FrameConfigurationBase
    {
        /// <summary>
        /// Excluded from serialization, so a deserialized instance keeps -1 until the value is set
        /// again in code.
        /// </summary>
        [XmlIgnore] public double ThicknessApi = -1;

        public FrameConfigurationBaseSmartWalls()
        {
        }

        /// <summary>
        /// No display label is forwarded to the base, so DisplayName of these instances always
        /// falls back to Name.
        /// </summary>
        public FrameConfigurationBaseSmartWalls(string name, string guid, ConfigurationType configurationType,
            int structuralMaterialType, double thicknessApi) : base(name, guid, configurationType,
            structuralMaterialType)
        {
            ThicknessApi = thicknessApi;
        }
    }
}
