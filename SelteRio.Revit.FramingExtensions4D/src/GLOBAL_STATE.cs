using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;

namespace SelteRio.Revit.FramingExtensions4D
{
    public enum FRAME_HOST_TYPE
    {
        WALL_HOST,
        FLOOR_HOST,
    }

    /// <summary>
    /// State of the framing tool that runs: the host it frames and the material it frames with.
    /// The tool sets it when it starts.
    /// </summary>
    public static class GLOBAL_STATE
    {
        public static FRAME_HOST_TYPE FRAME_HOST_TYPE { get; set; } = FRAME_HOST_TYPE.WALL_HOST;

        public static StructuralMaterialType ToolMaterial { get; set; } = StructuralMaterialType.Wood;

        public static bool IsSteelTool()
        {
            return ToolMaterial == StructuralMaterialType.Steel;
        }

        /// <summary>
        /// The built-in categories, as integers, of the hosts the tool frames; with framing members
        /// also those of the members.
        /// </summary>
        public static List<int> GetBuiltinCategoriesOfToolInt(bool includeFramingMembers)
        {
            var categories = new List<int>
            {
                (int)(FRAME_HOST_TYPE == FRAME_HOST_TYPE.WALL_HOST ? BuiltInCategory.OST_Walls : BuiltInCategory.OST_Floors)
            };
            if (includeFramingMembers)
            {
                categories.Add((int)BuiltInCategory.OST_StructuralFraming);
                categories.Add((int)BuiltInCategory.OST_StructuralColumns);
            }
            return categories;
        }
    }
}
