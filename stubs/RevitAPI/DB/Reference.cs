// Stand-in of the host API's Reference: points at a picked element.
namespace Autodesk.Revit.DB
{
    public class Reference
    {
        internal Reference(Element element) { ElementId = element.Id; }

        public ElementId ElementId { get; }
    }
}
