/*
 * Sets up the outer sheathing start-end connection tab with the EndConnectionTree_Tab2 pictures
 * from its own folder and a caption looked up by key.
 */
using Ac.Mui;
using SelteRio.CommonControls.UI.TreeConfiguration.Classes;

namespace SelteRio.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.F
{
    public class FreeStartEndOuter : MouseMoveChangeImageTabBase
    {
        public FreeStartEndOuter()
        {
            TAG = "PartEndConnectionSettingsTab";
            DisplayName = Localization.GetString("globalCaptionStartEndConnectionOuterSheathing");
            BaseImagePath = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\Images\\Tabs\\EndConnection\\Start-End-Connection-Outer\\";
            BaseImageName = "EndConnectionTree_Tab2";

            // Must follow the folder and name assignments, because the default image paths are
            // built from them.
            SetDefaultImages();
        }

        public void RefreshTabImages(SheathingConfigurationVM settings)
        {
        }
    }
}
