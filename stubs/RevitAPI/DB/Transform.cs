// Stand-in of the host API's Transform; the in-build code only holds one.
namespace Autodesk.Revit.DB
{
    public class Transform
    {
    }
}
