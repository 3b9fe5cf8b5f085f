using System.Windows.Media.Imaging;
using System.Xml.Serialization;

namespace SelteRio.Revit.FramingExtensions4D.FrameHost.HostObjAttributes
{
    /// <summary>
    /// A host type (wall, floor... type) that a frame configuration is made for, kept by its name.
    /// </summary>
    public class HostObjAttributesInfoBase
    {
        public string Name { get; set; }

        [XmlIgnore]
        public BitmapSource PreviewImage { get; set; }

        public HostObjAttributesInfoBase()
        {
        }

        public HostObjAttributesInfoBase(Autodesk.Revit.DB.HostObjAttributes frameHostType)
        {
            Name = frameHostType.Name;
        }
    }
}
