// Stand-in of the host API's View: as in the host, a name another view of the document has is refused.
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class View : Element
    {
        public override string Name
        {
            get => base.Name;
            set
            {
                if (Document != null && Document.Elements.Any(e => e is View && e != this && e.Name == value))
                    throw new Exceptions.ArgumentException("The name \"" + value + "\" is already in use.");
                base.Name = value;
            }
        }
    }
}
