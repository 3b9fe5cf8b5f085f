/*
 * Sets up the membrane nailing tab with a localized caption and the MembraneNailing_Tab pictures
 * from the CNC image folder.
 */
using SelteRio.Revit.FramingExtensions4D.Classes.CNC.ExportConfig;
using SelteRio.Revit.FramingExtensions4D.Classes.Utils;

namespace SelteRio.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Cnc
{
    public class MembraneNailingConfigTab : MouseMoveChangeImageTabBase
    {
        public MembraneNailingConfigTab()
        {
            TAG = "MembraneNailingConfigTab";
            DisplayName = FramingLocalizationUtils.GetString("globalCaptionMembraneNailing", "Membrane Nailing");
            BaseImagePath = "pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\Images\\Tabs\\CNC\\";
            BaseImageName = "MembraneNailing_Tab";
            // The image folder and name must already be set, because the default 2D and 3D paths
            // are built from them here.
            SetDefaultImages();
        }

        public void RefreshTabImages(AdvancedConfigVM settings)
        {
        }
    }
}
