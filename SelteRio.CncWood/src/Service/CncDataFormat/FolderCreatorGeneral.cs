/*
 * Default folder creator that builds a "<project>_<host type>_<timestamp>" folder inside the
 * current project directory, creates it, checks write permission and returns the path. Subclasses
 * override Create to change the naming or destination and reuse the three properties set here.
 * Each failure hides progress, shows a message box and makes the method return an empty string
 * instead of throwing.
 */
using SelteRio.CncWood.ExporterConfiguration;
using SelteRio.ElementExtentions;
using SelteRio.Revit.Extentions.InsertElements.ByCategory.RulesConfiguration;
using System.IO;
using System.Windows.Forms;
using Ac.Mui;
using SelteRio.Revit.Extentions.Utilities;
using SelteRio.Utilities;

namespace SelteRio.CncWood.Service.CncDataFormat
{
    public class FolderCreatorGeneral : IFolderCreator
    {
        public DocumentContainer DocH { get; set; }
        public FrameAnalyzerConfiguration FrameAnalyzerConfig { get; set; }
        public HostType ExportedHostType { get; set; }


        public FolderCreatorGeneral(DocumentContainer docH, HostType exportedHostType, FrameAnalyzerConfiguration frameAnalyzerConfig)
        {
            DocH = docH;

            FrameAnalyzerConfig = frameAnalyzerConfig;
            ExportedHostType = exportedHostType;
        }

        /// <summary>
        /// Virtual so format-specific creators can replace the whole folder logic.
        /// </summary>
        public virtual string Create()
        {
            // The configured project name takes priority, and the document file name is used only
            // when it is blank.
            string projektName = FrameAnalyzerConfig.ExportConfig.ProjectNameValue;

            if (string.IsNullOrWhiteSpace(projektName))
            {
                projektName = DocH.CurrentProjectFileNameWithoutExtension;
            }

            string exportedHostTypeString = CncFormatUtils.GetExportedHostTypeString(ExportedHostType);

            projektName = $"{projektName}{"_"}{exportedHostTypeString}";

            // Example: project "House", host type string "Walls" and timestamp T give
            // "House_Walls_T". The timestamp has minute precision, so two exports in the same
            // minute build the same name.
            projektName = $"{projektName}{"_"}{StringUtils.GetTimeStampWithMinutes()}";

            projektName = Path.Combine(DocH.CurrentProjectDirectory, projektName);

            // The path is passed by ref, so from here on projektName holds whatever the helper
            // left in it.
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

            if (!InputOutputUtilities.CheckWritePermissionsInApplicationDataFolder(projektName))
            {
                ProgressUtilities.Hide(false);

                MessageBox.Show(
                    string.Format(Localization.GetString("messageNoPermissionsForSave"), projektName),
                    Localization.GetString("commandExportToCnc"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);

                // Progress is hidden in both failure branches but shown again only after the
                // permission failure.
                ProgressUtilities.Show();

                projektName = "";
            }


            // An empty string means failure.
            return projektName;
        }
    }
}
