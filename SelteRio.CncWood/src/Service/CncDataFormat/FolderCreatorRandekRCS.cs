/*
 * Creates a two-level export folder. The outer folder is "<project name>_<timestamp>" under the
 * project directory, and the inner one inside it is named after the configured object number. A
 * custom destination skips all of this and returns the first configured item directly. A failure
 * at the outer level returns "" at once. A failure at the inner level falls through to the
 * permission check. On success the inner path is returned.
 */
using System.IO;
using System.Windows.Forms;
using SelteRio.CncWood.ExporterConfiguration;
using SelteRio.ElementExtentions;
using SelteRio.Revit.Extentions.InsertElements.ByCategory.RulesConfiguration;
using SelteRio.Revit.Extentions.Utilities;
using SelteRio.Utilities;
using Ac.Mui;
using SelteRio.CncUtils.ExportDestination.Model;

namespace SelteRio.CncWood.Service.CncDataFormat
{
    public class FolderCreatorRandekRCS : FolderCreatorGeneral
    {
        public FolderCreatorRandekRCS(DocumentContainer docH, HostType exportedHostType, FrameAnalyzerConfiguration frameAnalyzerConfig) : base(docH, exportedHostType, frameAnalyzerConfig)
        {

        }

        public override string Create()
        {
            if (FrameAnalyzerConfig?.ExportConfig?.ExportPersistanceLocation?.ExportDirectoryType == CncExportDirectoryLocation.Custom)
            {
                return FrameAnalyzerConfig.ExportConfig.ExportPersistanceLocation.Items[0].Item;
            }

            // Only the configured project name is used, with no fallback to the file name and no
            // host type.
            string projektName = FrameAnalyzerConfig.ExportConfig.ProjectNameValue;

            projektName = $"{projektName}{"_"}{StringUtils.GetTimeStampWithMinutes()}";

            // Example: project "P" and timestamp T give "<project directory>\P_T".
            projektName = Path.Combine(DocH.CurrentProjectDirectory, projektName);

            if (!InputOutputUtilities.CreateDirectoryWithNumber(ref projektName))
            {
                ProgressUtilities.Hide(false);

                MessageBox.Show(
                    string.Format(Localization.GetString("messageNoPermissionsToCreate"), DocH.CurrentProjectDirectory),
                    Localization.GetString("commandExportToCnc"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);

                // Returns before any inner path is built, so the permission check never sees an
                // outer failure.
                return "";
            }

            // Runs only once the outer folder exists.
            projektName = Path.Combine(projektName, FrameAnalyzerConfig.ExportConfig.ObjectNumberValue);

            // Creates the inner folder inside the outer path as the helper left it. Because of the
            // ref, the inner path may also change.
            if (!InputOutputUtilities.CreateDirectoryWithNumber(ref projektName))
            {
                ProgressUtilities.Hide(false);

                MessageBox.Show(
                    string.Format(Localization.GetString("messageNoPermissionsToCreate"), DocH.CurrentProjectDirectory),
                    Localization.GetString("commandExportToCnc"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);

                projektName = "";
            }

            // Checks the inner path, or "" after an inner failure.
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
