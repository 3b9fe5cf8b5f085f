// Stand-in of the host API's HostObject: a wall, floor or roof that can host other elements.
namespace Autodesk.Revit.DB
{
    public class HostObject : Element { }
}
