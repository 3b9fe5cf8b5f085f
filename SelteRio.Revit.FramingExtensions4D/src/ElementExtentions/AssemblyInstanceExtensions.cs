/*
 * Resolves an assembly's member ids to elements of the assembly's own document.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace SelteRio.ElementExtentions
{
    public static class AssemblyInstanceExtensions
    {
        /// <summary>
        /// The member elements of the assembly.
        /// </summary>
        public static List<Element> GetMembers(this AssemblyInstance assembly)
        {
            // Ids that resolve to no element are dropped, so the list can be shorter than
            // GetMemberIds.
            return assembly.GetMemberIds()
                .Select(id => assembly.Document.GetElement(id))
                .Where(member => member != null)
                .ToList();
        }
    }
}
