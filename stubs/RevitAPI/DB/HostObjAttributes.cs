// Stand-in of the host API's host types (wall, floor... types).
namespace Autodesk.Revit.DB
{
    public class HostObjAttributes : ElementType { }
}
