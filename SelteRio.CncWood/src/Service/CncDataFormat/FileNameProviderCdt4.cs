/*
 * Wraps the given Revit element name provider in a file name provider, passing it ".CDT" as the
 * extension.
 */
using SelteRio.CncUtils.Model.FileNamimg.Providers;
using Autodesk.Revit.DB;

namespace SelteRio.CncWood.Service.CncDataFormat;

public class FileNameProviderCdt4
{
    public static IFileNameProvider Create(INameProvider<Element> nameProvider)
    {
        return new FileNameProviderByNameProvider(".CDT", nameProvider);
    }
}
