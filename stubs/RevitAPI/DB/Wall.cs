// Stand-in of the host API's walls and wall types; WallKind keeps the host's values.
namespace Autodesk.Revit.DB
{
    public enum WallKind { Basic = 0, Curtain = 1 }

    public class Wall : HostObject { }

    public class WallType : HostObjAttributes
    {
        public WallKind Kind { get; set; }
    }
}
