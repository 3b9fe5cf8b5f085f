/*
 * Gives the project name of the element's document as a file-name part.
 */
using SelteRio.CncUtils.Model.FileNamimg.Providers;
using Autodesk.Revit.DB;

namespace SelteRio.CncWood.ExporterConfiguration.FileNamings
{
    public class ProjectNameProvider : INameProvider<Element>
    {
        public string Provide(Element item)
        {
            // A missing project information, parameter or value gives an empty string.
            return item.Document.ProjectInformation?.get_Parameter(BuiltInParameter.PROJECT_NAME)?.AsString() ?? "";
        }
    }
}
