/*
 * Wraps a Revit element name provider and the ".btl" string in a FileNameProviderByNameProvider
 * through a single static factory method.
 */
using SelteRio.CncUtils.Model.FileNamimg.Providers;
using Autodesk.Revit.DB;

namespace SelteRio.CncWood.Service.CncDataFormat;

public class FileNameProviderBtl
{
  public static IFileNameProvider Create(INameProvider<Element> nameProvider)
  {
    return new FileNameProviderByNameProvider(".btl", nameProvider);
  }
}
