/*
 * Debug variant that ignores the configuration, project name and host type and always targets a
 * fixed folder on a local drive. It creates the folder only if it is missing, so repeated exports
 * reuse the same folder. It then runs the same write-permission check as the other creators and
 * returns an empty string on failure.
 */
using SelteRio.ElementExtentions;
using System.IO;
using System.Windows.Forms;
using SelteRio.CncWood.ExporterConfiguration;
using SelteRio.Revit.Extentions.InsertElements.ByCategory.RulesConfiguration;
using SelteRio.Revit.Extentions.Utilities;
using SelteRio.Utilities;
using Ac.Mui;

namespace SelteRio.CncWood.Service.CncDataFormat
{
    public class FolderCreatorDEBUG : FolderCreatorGeneral
    {
        public FolderCreatorDEBUG(DocumentContainer docH, HostType exportedHostType, FrameAnalyzerConfiguration frameAnalyzerConfig) : base(docH, exportedHostType, frameAnalyzerConfig)
        {
        }

        public override string Create()
        {
            string projektName = "eported";

            // No timestamp or host type is added, so every run resolves to the same base path.
            projektName = Path.Combine(@"D:\_RevitprojetsAll_\[CNC Export]", projektName);

            // When the folder already exists, CreateDirectoryWithNumber is not called. The path
            // keeps no numeric suffix, and files from earlier runs stay in the folder.
            if (!Directory.Exists(projektName) && !InputOutputUtilities.CreateDirectoryWithNumber(ref projektName))
            {
                ProgressUtilities.Hide(false);

                MessageBox.Show(
                    string.Format(Localization.GetString("messageNoPermissionsToCreate"), DocH.CurrentProjectDirectory),
                    Localization.GetString("commandExportToCnc"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);

                projektName = "";
            }

            // After a failed creation this receives the empty string.
            if (!InputOutputUtilities.CheckWritePermissionsInApplicationDataFolder(projektName))
            {
                ProgressUtilities.Hide(false);

                MessageBox.Show(
                    string.Format(Localization.GetString("messageNoPermissionsForSave"), projektName),
                    Localization.GetString("commandExportToCnc"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);

                ProgressUtilities.Show();

                projektName = "";
            }

            return projektName;
        }
    }
}
