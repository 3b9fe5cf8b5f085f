// Stand-in of the host API's built-in categories; the values are the host's, since code casts them.
namespace Autodesk.Revit.DB
{
    public enum BuiltInCategory
    {
        INVALID = -1,
        OST_Walls = -2000011,
        OST_Floors = -2000032,
        OST_Roofs = -2000035,
        OST_GenericModel = -2000151,
        OST_ProjectInformation = -2000235,
        OST_Assemblies = -2000267,
        OST_StructuralFraming = -2001320,
        OST_StructuralColumns = -2001330,
        OST_StructuralTruss = -2001336,
    }

    public class Category
    {
        internal Category(BuiltInCategory builtInCategory, string name)
        {
            BuiltInCategory = builtInCategory;
            Id = new ElementId(builtInCategory);
            Name = name;
        }

        public ElementId Id { get; }
        public string Name { get; }
        public BuiltInCategory BuiltInCategory { get; }
    }
}
