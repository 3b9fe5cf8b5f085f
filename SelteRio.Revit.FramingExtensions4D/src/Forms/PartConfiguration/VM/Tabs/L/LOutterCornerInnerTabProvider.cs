/*
 * Sets up the L connection tab for outer corner, inner sheathing, using the LConnectionTree_Tab1
 * pictures and the shared connection tab tag.
 */
using Ac.Mui;
using SelteRio.CommonControls.UI.TreeConfiguration.Classes;

namespace SelteRio.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.L
{
    public class LOutterCornerInnerTabProvider : MouseMoveChangeImageTabBase
    {
        public bool IsModification { get; set; }

        public LOutterCornerInnerTabProvider()
        {
            TAG = "PartConnectionSettingsWithSecondaryTab";
            DisplayName = Localization.GetString("globalCaptionOuterInnerSheating");
            BaseImagePath = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\Images\\Tabs\\L\\Outer-Corner-Inner-Sheating\\";
            BaseImageName = "LConnectionTree_Tab1";
            // Runs last because the default 2D and 3D paths are built from BaseImagePath and
            // BaseImageName.
            SetDefaultImages();
        }

        public void RefreshTabImages(SheathingConfigurationVM settings)
        {
        }
    }
}
