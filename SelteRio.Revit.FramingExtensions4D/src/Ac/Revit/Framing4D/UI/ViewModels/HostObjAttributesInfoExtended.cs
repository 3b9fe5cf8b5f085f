/*
 * Extends the host-type info with the live Revit host type, a lazily built preview image and a
 * curtain-wall option. Only the curtain-wall flag is serialized; the host type, preview and
 * visibility are runtime-only. The host type is stored both in the base constructor call and in
 * FrameHostType, and the preview and the visibility switch read only FrameHostType.
 */
using SelteRio.ElementUtils.ElementTypeUtils;
using SelteRio.Revit.FramingExtensions4D.FrameHost.HostObjAttributes;
using System.Windows;
using System.Windows.Media.Imaging;
using System.Xml.Serialization;

namespace Ac.Revit.Framing4D.UI.ViewModels
{
    public class HostObjAttributesInfoExtended : HostObjAttributesInfoBase
    {
        #region Private Fields

        private BitmapSource _previewImage;

        #endregion

        #region Public Properties

        [XmlIgnore]
        public new BitmapSource PreviewImage
        {
            get
            {
                // The image is built on first read and cached; if the conversion to BitmapSource
                // yields null, the next read tries again.
                if (_previewImage is null && FrameHostType != null)
                    _previewImage =
                        ElementTypeUtils.GetPreviewImage(FrameHostType,
                            new System.Drawing.Size(256, 256),
                            new System.Drawing.Size(32, 32)) as BitmapSource;
                return _previewImage;
            }
            set => _previewImage = value;
        }

        [XmlIgnore]
        public Autodesk.Revit.DB.HostObjAttributes FrameHostType { get; set; }

        /// <summary>
        /// Visible only for a WallType whose Kind is Curtain; any other host type, or a null one,
        /// collapses the curtain-wall settings.
        /// </summary>
        [XmlIgnore]
        public Visibility IsCurtainWallSettingsVisible
        {
            get
            {
                if (FrameHostType is Autodesk.Revit.DB.WallType
                    {
                        Kind: Autodesk.Revit.DB.WallKind.Curtain
                    })
                {
                    return Visibility.Visible;
                }

                return Visibility.Collapsed;
            }
        }

        public bool CurtainWallCenterlineIsInCoreLayer { get; set; }

        #endregion

        #region Constructors

        public HostObjAttributesInfoExtended()
        {
        }

        public HostObjAttributesInfoExtended(Autodesk.Revit.DB.HostObjAttributes frameHostType, bool curtainWallCenterlineIsInCoreLayer) : base(frameHostType)
        {
            CurtainWallCenterlineIsInCoreLayer = curtainWallCenterlineIsInCoreLayer;
            // Must be set here because the base constructor does not fill FrameHostType, and
            // without it the preview and curtain-wall visibility would stay empty.
            this.FrameHostType = frameHostType;
        }

        #endregion
    }
}
