/*
 * Base for configuration tabs whose two preview pictures change while the pointer hovers over
 * captions. A subclass sets BaseImagePath and BaseImageName, then calls SetDefaultImages, which
 * writes the plain 2D picture to TabInnerImage and the plain 3D picture to TabOutterImage.
 * MouseEnterCommand swaps in the pictures named by the hovered UiGroupCaption, and
 * MouseLeaveCommand restores the defaults. Every path passes through GetBaseImagePath, which may
 * redirect the folder according to the global host type and steel-tool check at the moment of the
 * call.
 */
using System;
using System.Windows.Input;
using System.Xml.Serialization;
using SelteRio.CommonControls.UI.TreeConfiguration.Classes;
using SelteRio.Revit.FramingExtensions4D.Forms.PartConfiguration.View;
using SelteRio.Wpf.Extensions.Base;
using SelteRio.Wpf.Extensions.EventsHandlers.WeakAction;

namespace SelteRio.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs
{
    public class MouseMoveChangeImageTabBase : TreeViewTabProviderWithAddRemove
    {
        private ICommand _mouseEnterCommand;
        private ICommand _mouseLeaveCommand;

        public int SelectedTypeTabIndex { get; set; }      

        /// <summary>
        /// Folder of the tab's pictures. It must end in a separator, because file names are
        /// appended to it directly; if it stays empty, only the file name remains.
        /// </summary>
        public string BaseImagePath = "";
        public string BaseImageName = "";

        /// <summary>
        /// Passes null add and remove actions to the base class.
        /// </summary>
        public MouseMoveChangeImageTabBase() : base(null, null)
        {
        }

        public MouseMoveChangeImageTabBase(WeakAction<TreeViewTabProviderWithAddRemove> addTabAction, WeakAction<TreeViewTabProviderWithAddRemove> removeTabAction) : base(addTabAction, removeTabAction)
        {
        }

        public MouseMoveChangeImageTabBase(WeakAction<TreeViewTabProviderWithAddRemove> addTabAction, WeakAction<TreeViewTabProviderWithAddRemove> removeTabAction, WeakFunc<bool> canAddTab, WeakFunc<bool> canRemoveTab) : base(addTabAction, removeTabAction, canAddTab, canRemoveTab)
        {
        }

        public void SetDefaultImages()
        {
            SetSecondaryImage("");
            SetPrimaryImage("");
        }

        /// <summary>
        /// Builds the 3D path. With name X and parameter Left it gives X_3D_Left.png; with an empty
        /// or whitespace parameter it gives X_3D.png.
        /// </summary>
        void SetSecondaryImage(string parameter)
        {
            if (!String.IsNullOrWhiteSpace(parameter))
            {
                TabOutterImage = GetBaseImagePath() + BaseImageName + "_3D_" + parameter + ".png";
            }
            else
            {
                TabOutterImage = GetBaseImagePath() + BaseImageName + "_3D.png";
            }
        }

        /// <summary>
        /// Returns BaseImagePath with its Resources\Images prefix replaced by a variant folder, or
        /// unchanged. Paths containing NonSheathingParts use that folder's prefix instead. For
        /// example, with a non-wall host and the steel check true, ...\Resources\Images\Tabs\CNC\
        /// becomes ...\Resources\ImagesFloorMetal\Tabs\CNC\. If the prefix is not present, Replace
        /// leaves the path as it is.
        /// </summary>
        private string GetBaseImagePath()
        {
            var defaultPath = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\Images";
            if (BaseImagePath.Contains("NonSheathingParts"))
            {
                defaultPath = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\NonSheathingParts\\Images";

                // Any host type other than wall is treated as floor here, which selects a metal or
                // wood folder.
                if (GLOBAL_STATE.FRAME_HOST_TYPE != FRAME_HOST_TYPE.WALL_HOST)
                {
                    if (GLOBAL_STATE.IsSteelTool())
                        return BaseImagePath.Replace(defaultPath, "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\NonSheathingParts\\ImagesFloorMetal");

                    return BaseImagePath.Replace(defaultPath, "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\NonSheathingParts\\ImagesFloorWood");
                }
                else
                {
                    // For a wall host only the steel case is redirected; otherwise control falls
                    // through to the unchanged path.
                    if (GLOBAL_STATE.IsSteelTool())
                        return BaseImagePath.Replace(defaultPath, "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\NonSheathingParts\\ImagesM");
                }
            }
            else
            {
                if (GLOBAL_STATE.FRAME_HOST_TYPE != FRAME_HOST_TYPE.WALL_HOST)
                {
                    if (GLOBAL_STATE.IsSteelTool())
                        return BaseImagePath.Replace(defaultPath, "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\ImagesFloorMetal");

                    return BaseImagePath.Replace(defaultPath, "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\ImagesFloorWood");
                }
                else
                {
                    if (GLOBAL_STATE.IsSteelTool())
                        return BaseImagePath.Replace(defaultPath, "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\ImagesM");
                }
            }

            return BaseImagePath;
        }

        /// <summary>
        /// Uses the same naming as SetSecondaryImage, with _2D in place of _3D, and writes the
        /// result to TabInnerImage.
        /// </summary>
        void SetPrimaryImage(string parameter)
        {
            if (!String.IsNullOrWhiteSpace(parameter))
            {
                TabInnerImage = GetBaseImagePath() + BaseImageName + "_2D_" + parameter + ".png";
            }
            else
            {
                TabInnerImage = GetBaseImagePath() + BaseImageName + "_2D.png";
            }
        }

        /// <summary>
        /// The command is created on first read and then kept. XmlIgnore keeps it out of XML
        /// serialization.
        /// </summary>
        [XmlIgnore]
        public ICommand MouseEnterCommand
        {
            get
            {
                if (_mouseEnterCommand == null)
                {
                    _mouseEnterCommand = new RelayCommandWithRS(param => MouseEnter(param));
                }
                return _mouseEnterCommand;
            }
            set { _mouseEnterCommand = value; }
        }

        [XmlIgnore]
        public ICommand MouseLeaveCommand
        {
            get
            {
                if (_mouseLeaveCommand == null)
                {
                    _mouseLeaveCommand = new RelayCommandWithRS(param => MouseLeave(param));
                }
                return _mouseLeaveCommand;
            }
            set { _mouseLeaveCommand = value; }
        }

        /// <summary>
        /// Only a UiGroupCaption parameter changes the pictures; null or any other type leaves both
        /// as they are. Each picture is chosen on its own, so a caption with only a 2D name shows
        /// its 2D variant beside the default 3D picture.
        /// </summary>
        void MouseEnter(object param)
        {
            try
            {
                if (param != null)
                {
                    var caption = param as UiGroupCaption;
                    if (caption != null)
                    {
                        if (!string.IsNullOrWhiteSpace(caption.DisplayImage))
                        {
                            SetPrimaryImage(caption.DisplayImage);
                        }
                        else
                            SetPrimaryImage("");

                        if (!string.IsNullOrWhiteSpace(caption.DisplayImageSecondary))
                        {
                            SetSecondaryImage(caption.DisplayImageSecondary);
                        }
                        else
                            SetSecondaryImage("");
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Ignores the parameter and restores both default pictures.
        /// </summary>
        void MouseLeave(object param)
        {
            SetDefaultImages();
        }
    }
}
