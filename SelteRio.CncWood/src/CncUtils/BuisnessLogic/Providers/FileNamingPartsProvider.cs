/*
 * Gathers the distinct text parameters that a file name can be built from. It collects the placed
 * elements of the frame categories and, if asked, adds the project information. Each element's
 * text parameters, with type parameters if asked, are then merged into one list. AddNew keeps only
 * the first parameter seen under a name, so the category order decides which one stays.
 * MaterialsProvider reuses AddNew.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using SelteRio.BimCore.Models.Parameters;
using SelteRio.ElementExtentions;
using SelteRio.ElementExtentions.ParametersReading;

namespace SelteRio.CncUtils.BuisnessLogic.Providers
{
    public static class FileNamingPartsProvider
    {
        /// <summary>
        /// These categories are queried in this order, and that order decides which element's
        /// parameter is kept when several share a name.
        /// </summary>
        private static readonly BuiltInCategory[] FrameCategories =
        {
            BuiltInCategory.OST_Walls, BuiltInCategory.OST_Floors, BuiltInCategory.OST_Roofs, BuiltInCategory.OST_Assemblies
        };

        /// <summary>
        /// The text parameters of the frames (walls, floors, roofs and assemblies), one per name;
        /// with the flags also those of the project information and of the frames' types.
        /// </summary>
        public static List<IParamInfo> CollectFileNamingTextParameters(DocumentContainer docH, bool includeProjectInformation, bool includeTypeParameters)
        {
            var elements = FrameCategories
                .SelectMany(category => new FilteredElementCollector(docH.Doc).OfCategory(category).WhereElementIsNotElementType().ToElements())
                .ToList();

            // Without the flag, or when the document has no project information, only the frame
            // elements are read.
            if (includeProjectInformation && docH.Doc.ProjectInformation is not null)
            {
                elements.Add(docH.Doc.ProjectInformation);
            }

            var collected = new List<IParamInfo>();
            foreach (var element in elements)
            {
                AddNew(collected, ParameterInfoBase.GetAllParametersFromElement(element, includeTypeParameters, SpecTypeId.String.Text));
            }

            return collected;
        }

        internal static void AddNew(List<IParamInfo> collected, List<ParameterInfoBase> parameters)
        {
            // A parameter is skipped when its name is already in the list, so the first parameter
            // with a given name stays.
            collected.AddRange(parameters.Where(p => !collected.Any(c => c.Name == p.Name)));
        }
    }
}
