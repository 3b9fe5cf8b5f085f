/*
 * Gives a Revit element a name part by passing it to CncFormatUtils.GetFileNameStartString, and
 * exposes a display name and a fixed identifier string for selection.
 */
using SelteRio.CncUtils.Model.FileNamimg.Providers;
using SelteRio.CncWood.Service.CncDataFormat;
using Autodesk.Revit.DB;

namespace SelteRio.CncWood.ExporterConfiguration.FileNamings
{
    public class CategoryNameProvider : INameProvider<Element>
    {
        public string Provide(Element item)
        {
            return CncFormatUtils.GetFileNameStartString(item);
        }

        public string Name { get; set; } = "By Category";

        public string Guid { get; set; } = "9C63AB11-D62B-49EE-B29A-6C9E862A759B";
    }
}
