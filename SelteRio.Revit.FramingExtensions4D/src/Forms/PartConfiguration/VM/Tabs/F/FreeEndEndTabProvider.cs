/*
 * Sets up the free end connection tab for sheathing, using the EndConnectionTree_Tab4 pictures
 * from the Free-End-Outer folder and a caption looked up by key.
 */
using Ac.Mui;
using SelteRio.CommonControls.UI.TreeConfiguration.Classes;

namespace SelteRio.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.F
{
    public class FreeEndEndTabProvider : MouseMoveChangeImageTabBase
    {
        public FreeEndEndTabProvider()
        {
            TAG = "PartEndConnectionSettingsTab";
            DisplayName = Localization.GetString("globalCaptionFreeEndEndConnectionSheathing");
            BaseImagePath = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\Images\\Tabs\\EndConnection\\Free-End-Outer\\";
            BaseImageName = "EndConnectionTree_Tab4";

            // Builds the default images and needs BaseImagePath and BaseImageName already set.
            SetDefaultImages();
        }

        public void RefreshTabImages(SheathingConfigurationVM settings)
        {
        }
    }
}
