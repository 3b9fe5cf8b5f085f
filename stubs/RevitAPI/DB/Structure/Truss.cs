// Stand-in of the host API's Truss: its members are framing elements of the document
// (the stand-in's Members list is filled by whoever builds the truss).
using System.Collections.Generic;

namespace Autodesk.Revit.DB.Structure
{
    public class Truss : Element
    {
        public ICollection<ElementId> Members { get; } = new List<ElementId>();
    }
}
