/*
 * Sets up the sheathing dimensions tab, which uses the same string for its tag and its picture
 * name, with a caption looked up by key alone.
 */
using Ac.Mui;
using SelteRio.CommonControls.UI.TreeConfiguration.Classes;

namespace SelteRio.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs
{
    public class SheatingDimensionsTabProvider : MouseMoveChangeImageTabBase
    {
        public SheatingDimensionsTabProvider()
        {
            TAG = "SheathingDimensionsTree_Tab1";
            DisplayName = Localization.GetString("globalCaptionSheatingDimensions");
            BaseImagePath = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\Images\\Tabs\\SheatingDimensions\\";
            BaseImageName = "SheathingDimensionsTree_Tab1";

            // Composes the default image paths from the SheatingDimensions folder and name set
            // just before.
            SetDefaultImages();
        }

        public void RefreshTabImages(SheathingConfigurationVM settings)
        {
        }
    }
}
