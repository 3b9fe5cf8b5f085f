/*
 * Output-folder creator for this format. It follows the same steps as FolderCreatorGeneral with
 * two differences: the project file name comes first with the configured project name as the
 * fallback, and a custom destination in the export configuration is returned unchanged. No naming
 * rule is applied, so the folder is "<project>_<host type>_<timestamp>" directly under the project
 * directory. Errors show a message box and lead to an empty return.
 */
using SelteRio.ElementExtentions;
using System.IO;
using System.Windows.Forms;
using SelteRio.CncUtils.ExportDestination.Model;
using SelteRio.CncWood.ExporterConfiguration;
using SelteRio.Revit.Extentions.InsertElements.ByCategory.RulesConfiguration;
using SelteRio.Revit.Extentions.Utilities;
using SelteRio.Utilities;
using Ac.Mui;

namespace SelteRio.CncWood.Service.CncDataFormat
{
    public class FolderCreatorWup : FolderCreatorGeneral
    {
        public FolderCreatorWup(DocumentContainer docH, HostType exportedHostType, FrameAnalyzerConfiguration frameAnalyzerConfig) : base(docH, exportedHostType, frameAnalyzerConfig)
        {
        }

        public override string Create()
        {
            if (FrameAnalyzerConfig?.ExportConfig?.ExportPersistanceLocation?.ExportDirectoryType == CncExportDirectoryLocation.Custom)
            {
                // No folder is created or checked on this path, and Items must hold at least one
                // entry.
                return FrameAnalyzerConfig.ExportConfig.ExportPersistanceLocation.Items[0].Item;
            }

            // A blank file name happens when the document has none, and then the configured
            // project name fills in.
            string projektName = DocH.CurrentProjectFileNameWithoutExtension;

            if (string.IsNullOrWhiteSpace(projektName))
            {
                projektName = FrameAnalyzerConfig.ExportConfig.ProjectNameValue;
            }

            string exportedHostTypeString = CncFormatUtils.GetExportedHostTypeString(ExportedHostType);

            projektName = $"{projektName}{"_"}{exportedHostTypeString}";

            // Example: file "House", host type string "Walls" and timestamp T give
            // "House_Walls_T".
            projektName = $"{projektName}{"_"}{StringUtils.GetTimeStampWithMinutes()}";

            projektName = Path.Combine(DocH.CurrentProjectDirectory, projektName);

            // The helper takes the path by ref, so the final folder name can differ from the one
            // built above.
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

            // This also runs after a failed creation, with the path now empty. Progress is shown
            // again only in this branch.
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
