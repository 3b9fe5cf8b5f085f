// Stand-in of the host API's walls and wall types; WallKind keeps the host's values.
namespace Autodesk.Revit.DB
{
    public enum WallKind { Unknown = -1, Basic = 0, Curtain = 1, Stacked = 2 }

    public class Wall : Element { }

    public class WallType : HostObjAttributes
    {
        public WallKind Kind { get; set; }
    }
}
