// Stand-in of the host API's FamilyInstance: a placed family, e.g. a structural framing member.
using Autodesk.Revit.DB.Structure;

namespace Autodesk.Revit.DB
{
    public class FamilyInstance : Element
    {
        public StructuralMaterialType StructuralMaterialType { get; set; } = StructuralMaterialType.Undefined;
    }
}
