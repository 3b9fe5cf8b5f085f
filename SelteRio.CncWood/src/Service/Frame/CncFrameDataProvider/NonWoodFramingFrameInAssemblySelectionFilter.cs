/*
 * Selection filter that accepts an element only when it is, or belongs to, an assembly whose
 * naming category is structural framing. That assembly must also have exactly one member host
 * object that passes the framed-host selection filter. Elements with extended data are rejected,
 * and any exception thrown during the checks also rejects the element. References are always
 * allowed.
 */
using SelteRio.CollectionExtensions;
using SelteRio.ElementExtentions;
using SelteRio.ElementUtils;
using SelteRio.Revit.FramingExtensions4D.Classes.Assembly.Persistance;
using SelteRio.Revit.FramingExtensions4D.Classes.Selection;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;

namespace SelteRio.CncWood.Service.Frame.CncFrameDataProvider
{
    public class NonWoodFramingFrameInAssemblySelectionFilter : ISelectionFilter
    {
        private readonly ISelectionFilter _framingHostCategoryFilter;

        public NonWoodFramingFrameInAssemblySelectionFilter()
        {
            // Built once per instance with false and reused for every member check in
            // AllowElement.
            _framingHostCategoryFilter = FramedHostObjectSelectionManager.GetHostObjectSelectionFilter(false);          
        }

        public bool AllowElement(Element elem)
        {
            try
           {
            if (elem?.Category != null)
            {
                // An assembly is used as it is; any other element is replaced by the assembly
                // found through its AssemblyInstanceId, and no assembly means rejection.
                var assembly = elem as AssemblyInstance ?? elem.Document.GetElement(elem.AssemblyInstanceId) as AssemblyInstance;
                if (assembly == null) return false;

                if (elem.HasExtendedData()) return false; // rejeita member subpanel   
                if (assembly.NamingCategoryId.GetBuiltInCategory() != BuiltInCategory.OST_StructuralFraming) return false;
                var members = assembly.GetMembers();
                if(members.IsEmpty())return false; 
                
                // Exactly one matching host member is required: zero, two or more matches all
                // reject the element.
                return members.FindAll(member => member is HostObject && _framingHostCategoryFilter.AllowElement(member)).Count == 1;
               }
           }
           catch
           {
           }

            return false;
       }

        public bool AllowReference(Reference reference, XYZ position)
       {
          return  true;
       }
   }
}
