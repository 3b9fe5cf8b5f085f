/*
 * Builds the selection filter for pick prompts from the categories GLOBAL_STATE reports for the
 * running tool, so which hosts can be picked depends on GLOBAL_STATE.FRAME_HOST_TYPE when the
 * filter is made.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;

namespace SelteRio.Revit.FramingExtensions4D.Classes.Selection
{
    public static class FramedHostObjectSelectionManager
    {
        /// <summary>
        /// Allows the elements in the categories of the hosts the tool frames; with framing
        /// members also those of the members.
        /// </summary>
        public static ISelectionFilter GetHostObjectSelectionFilter(bool includeFramingMembers)
        {
            // The category list is read once here, so a later change to GLOBAL_STATE does not
            // affect a filter that already exists.
            return new CategorySelectionFilter(GLOBAL_STATE.GetBuiltinCategoriesOfToolInt(includeFramingMembers));
        }

        private class CategorySelectionFilter : ISelectionFilter
        {
            private readonly List<int> _categories;

            public CategorySelectionFilter(List<int> categories)
            {
                _categories = categories;
            }

            public bool AllowElement(Element elem)
            {
                // Elements without a category are refused rather than dereferenced; ids are
                // compared as integers, the same form GLOBAL_STATE gives.
                return elem?.Category != null && _categories.Contains(elem.Category.Id.IntegerValue);
            }

            public bool AllowReference(Reference reference, XYZ position)
            {
                // Every reference passes, so only AllowElement narrows the pick.
                return true;
            }
        }
    }
}
