/*
 * Chooses and creates the output folder for this export. It returns the folder path, or an empty
 * string when the folder can't be created or written. A custom destination in the export
 * configuration ends the method at once and returns its first item unchanged. Otherwise the
 * project file name (or the configured project name), the host type and a minute timestamp form a
 * name. That name passes through the folder naming rule with Host and is then created under the
 * project directory.
 */
using SelteRio.CncWood.ExporterConfiguration;
using SelteRio.Revit.Extentions.InsertElements.ByCategory.RulesConfiguration;
using System.IO;
using System.Windows.Forms;
using SelteRio.CncUtils.ExportDestination.Model;
using SelteRio.ElementExtentions;
using SelteRio.Revit.Extentions.Utilities;
using SelteRio.Utilities;
using Ac.Mui;

namespace SelteRio.CncWood.Service.CncDataFormat
{
    public class FolderCreatorBtlx : FolderCreatorGeneral
    {
        /// <summary>
        /// Element given to the folder naming rule. The constructor doesn't set it, so it stays
        /// null unless assigned before Create.
        /// </summary>
        public Autodesk.Revit.DB.Element Host;

        public FolderCreatorBtlx(DocumentContainer docH, HostType exportedHostType, FrameAnalyzerConfiguration frameAnalyzerConfig) : base(docH, exportedHostType, frameAnalyzerConfig)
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

            // Unlike the base class, the project file name comes first and the configured project
            // name is only the fallback.
            string projektName = DocH.CurrentProjectFileNameWithoutExtension;

            if (string.IsNullOrWhiteSpace(projektName))
            {
                projektName = FrameAnalyzerConfig.ExportConfig.ProjectNameValue;
            }

            string exportedHostTypeString = CncFormatUtils.GetExportedHostTypeString(ExportedHostType);

            projektName = $"{projektName}{"_"}{exportedHostTypeString}";

            projektName = $"{projektName}{"_"}{StringUtils.GetTimeStampWithMinutes()}";


            // The assembled string goes in as the rule's third argument, and the result replaces
            // it entirely.
            projektName = FrameAnalyzerConfig.ExportConfig.FileNamingConfigByParams.FolderNamingByParams.GenerateName(Host, DocH, projektName);

            projektName = Path.Combine(DocH.CurrentProjectDirectory, projektName);

            // The helper takes the path by ref, so the permission check below uses whatever path
            // it leaves.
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
