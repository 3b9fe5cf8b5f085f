// Stand-in of the host API's AssemblyInstance: a named group of member elements; each member
// knows its assembly through Element.AssemblyInstanceId.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class AssemblyInstance : Element
    {
        private readonly List<ElementId> _memberIds = new List<ElementId>();

        public ElementId NamingCategoryId { get; set; } = ElementId.InvalidElementId;

        /// <summary>
        /// Revit refuses this outside a transaction or with members it cannot assemble; the stub
        /// checks neither and accepts any ids.
        /// </summary>
        public static AssemblyInstance Create(Document document, ICollection<ElementId> assemblyMemberIds, ElementId namingCategoryId)
        {
            var assembly = document.Add(new AssemblyInstance { NamingCategoryId = namingCategoryId }, BuiltInCategory.OST_Assemblies);
            assembly.AddMemberIds(assemblyMemberIds);
            return assembly;
        }

        public ICollection<ElementId> GetMemberIds() => _memberIds.ToList();

        internal void AddMemberIds(ICollection<ElementId> memberIds)
        {
            foreach (var id in memberIds.Where(id => !_memberIds.Contains(id)))
            {
                _memberIds.Add(id);
                var member = Document.GetElement(id);
                if (member != null)
                    member.AssemblyInstanceId = Id;
            }
        }
    }
}
