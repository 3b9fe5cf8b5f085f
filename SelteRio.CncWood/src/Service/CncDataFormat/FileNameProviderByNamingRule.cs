/*
 * Builds export file names from a parameter-based naming rule and remembers every name it has
 * issued, so repeated names get a numeric suffix. A single frame is named by the whole rule and
 * falls back to the host's category name. Several frames are named part by part, and each part
 * collects the distinct non-blank values from all hosts. The issued-name list grows across calls
 * until ClearNames replaces it, so numbering restarts only after that call.
 */
using SelteRio.BimCore.Models.NamingPartInfo;
using SelteRio.CncUtils.Model.FileNamimg.Providers;
using SelteRio.CncWood.Service.Frame.LayeredFrame.Parsed;
using SelteRio.ElementExtentions;
using SelteRio.Revit.FramingExtensions4D.Classes.CNC.MarkingConfig.NamingRules;
using SelteRio.Utilities;
using Autodesk.Revit.DB;
using System.Collections.Generic;
using System.Linq;


namespace SelteRio.CncWood.Service.CncDataFormat
{
    public class FileNameProviderByNamingRule : IFileNameProvider
    {
        private NamingRuleByParameter _nameProvider;
        public string _fileExtention;
        private DocumentContainer _docH;

        /// <summary>
        /// Base names issued so far, before the extension, with duplicates kept. Counting the
        /// matches here produces the "(n)" suffix.
        /// </summary>
        private List<string> _generatedNames = new List<string>();

        public FileNameProviderByNamingRule(
            DocumentContainer docH,
            string fileExtention,
            NamingRuleByParameter nameProvider)
        {
            _docH = docH;
            _fileExtention = fileExtention;
            _nameProvider = nameProvider;
        }

        public string FileExtention()
        {
            return _fileExtention;
        }

        public void FileExtention(string extension)
        {
            _fileExtention = extension;
        }

        public string GenerateFileName(IParsedHost parsedFrame)
        {
            return GenerateFileName(new List<IParsedHost> { parsedFrame });
        }

        public string GenerateFileName(List<IParsedHost> parsedFrames)
        {
            string fileName = "";

            // Zero frames take the else branch. Each part then reads parsedFrames[0] for its
            // fallback, which fails on an empty list.
            if (parsedFrames.Count == 1)
            {
                fileName = _nameProvider.GenerateName(parsedFrames[0].Frame.GetHostElement(), _docH, "");

                // Blank covers null, empty and whitespace-only results.
                if (string.IsNullOrWhiteSpace(fileName))//if no values for names found in element parameters use category name
                {
                    fileName = parsedFrames[0].Frame.GetHostElement().Category.Name;
                }
            }
            else
            {
                foreach (NamingPartParamInfo partParam in _nameProvider.PartsWithParam)
                {
                    List<string> paramValues = new List<string>();

                    for (int j = 0; j < parsedFrames.Count; j++)
                    {
                        string name = _nameProvider.GetValueByNamingPart(parsedFrames[j].Frame.GetHostElement(), partParam, _docH, "");
                        // Skips blank values and values already collected for this part, and keeps
                        // first-seen order.
                        if (!string.IsNullOrWhiteSpace(name) && paramValues.All(x => x != name))
                        {
                            paramValues.Add(name);
                        }
                    }

                    // No host supplied a value for this part, so the first host's category name
                    // takes its place.
                    if (paramValues.IsNullOrEmptyIList())
                    {
                        paramValues.Add(parsedFrames[0].Frame.GetHostElement().Category.Name);
                    }

                    // Example: prefix "P-", empty suffix and values "A" and "B" add "P-A_B". Parts
                    // are concatenated with no separator between them.
                    fileName += partParam.Prefix + string.Join("_", paramValues) + partParam.Suffix;
                }
            }

            _generatedNames.Add(fileName);
            // The count includes the name just added. The first use gives 1 and no suffix, and a
            // third identical name gives 3 and becomes "Name(2)".
            int count = _generatedNames.FindAll(x => x == fileName).Count;

            if (count > 1)
            {
                fileName = $"{fileName}({count - 1})";
            }

            // The extension goes after the suffix, so the number sits before the extension.
            fileName += _fileExtention;

            return fileName;
        }

        public void ClearNames()
        {
            _generatedNames = new List<string>();
        }
    }
}
