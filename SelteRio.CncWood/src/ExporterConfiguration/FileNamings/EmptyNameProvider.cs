/*
 * A name provider that gives an empty file-name part for any element.
 */
using SelteRio.CncUtils.Model.FileNamimg.Providers;
using Autodesk.Revit.DB;

namespace SelteRio.CncWood.ExporterConfiguration.FileNamings
{
    public class EmptyNameProvider : INameProvider<Element>
    {
        public string Provide(Element item)
        {
            return "";
        }
    }
}
