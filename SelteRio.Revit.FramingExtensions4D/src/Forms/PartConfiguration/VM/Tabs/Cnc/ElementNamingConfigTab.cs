/*
 * Sets up a tab with the same tag, caption and pictures as ElementIdNameConfigTab. Its
 * RefreshTabImages takes an AdvancedConfigVM instead of a SheathingConfigurationVM.
 */
using SelteRio.Revit.FramingExtensions4D.Classes.CNC.ExportConfig;
using SelteRio.Revit.FramingExtensions4D.Classes.Utils;
using SelteRio.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Cnc;
using System.Text;

namespace SelteRio.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Cnc
{
    public class ElementNamingConfigTab : MouseMoveChangeImageTabBase
    {
        public ElementNamingConfigTab()
        {
            TAG = "ElementIdNameConfigTab";
            DisplayName = FramingLocalizationUtils.GetString("globalCaptionElementIdentification", "Element Identification");
            BaseImagePath = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\Images\\Tabs\\CNC\\";
            BaseImageName = "CNC_Mark_Tab";
            // Builds the 2D and 3D default paths from the folder and name assigned above, so it
            // has to stay after them.
            SetDefaultImages();
        }

        public void RefreshTabImages(AdvancedConfigVM settings)
        {
        }
    }
}
