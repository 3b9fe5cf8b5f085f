/*
 * Restricts interactive Revit picking to elements that pass a supplied stud filter and also belong
 * to a bracing group segment of the frame they resolve to. References are never allowed, so only
 * whole elements can be picked.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;
using SelteRio.Revit.FramingExtensions4D.Classes.DataClasses;
using SelteRio.Revit.FramingExtensions4D.Classes.Selection;
using SelteRio.Revit.FramingExtensions4D.Classes.Services.Search;

namespace SelteRio.Revit.FramingExtensions4D.Classes.Framing.Bracing.BraceGroups.Modify
{
    public class BraceGroupElementSelectionFilter : ISelectionFilter
    {
        private readonly ISelectionFilter _studFilter;
        
        /// <summary>
        /// The given stud filter is the first gate, checked on every pick before any frame lookup.
        /// </summary>
        public BraceGroupElementSelectionFilter(ISelectionFilter studFilter)
        {
            _studFilter = studFilter;
        }
        
        public bool AllowElement(Element elem)
        {
            if (_studFilter.AllowElement(elem))
            {
                // Any exception from the frame lookup is swallowed, so an element that fails to
                // resolve is simply not selectable.
                try
                {
                    // Проверяем, относится ли элемент к группе раскосов
                    TotalFrame totalFrame = ExtractFrameRelatedDataFromElement.GetFrameFromStud(elem, null);
                    // All three must hold: a frame was found, it has common wall frame info, and a
                    // bracing segment is keyed by this element's UniqueId.
                    if (totalFrame != null && totalFrame.CommonWallFrameInfo != null
                        && totalFrame.FindBracingGroupSegmentByBeamUid(elem.UniqueId) != null)
                    {
                        return true;
                    }
                }
                catch
                {
                    // Если возникла ошибка при проверке, пропускаем элемент
                }
            }
            
            return false;
        }
        
        public bool AllowReference(Reference reference, XYZ position)
        {
            // Rejecting every reference keeps faces, edges and points out of the pick.
            return false;
        }
    }
}
