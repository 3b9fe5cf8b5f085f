/*
 * Memoizes the base intersection searches so each runs at most once per instance. Each override
 * stores the base result as a list on its first call and returns that list afterwards, and nothing
 * in this class clears it.
 */
using SelteRio.Revit.InsertExtensions.Model.Base;
using SelteRio.Revit.InsertExtensions.Searching.ElementSearchers;
using SelteRio.Revit.FramingExtensions4D.Forms.SmartDetails.VM.Rules;
using Autodesk.Revit.DB;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SelteRio.Revit.InsertExtensions.Model
{
    public class CachedIntersectionFinder : IntersectionsFinder
    {
        private List<Tuple<Element, Transform, Line, XYZ, Line>> _cachedAroundElements;

        private List<Tuple<Element, Transform>> _cachedAroundElementsLight;

        public CachedIntersectionFinder(ElementHost elementHost, SDRule rule, IElementSearcher elementSearcher) : base(elementHost, rule, elementSearcher)
        {
        }

        protected override IEnumerable<Tuple<Element, Transform, Line, XYZ, Line>> GetIntesectingElements(Line intersectionLine, List<Plane> elementPlanes, List<XYZ> intersectionSearchDirections)
        {
            // After the first call the arguments are ignored, so a later call with another line,
            // planes or directions returns the first call's elements.
            if (_cachedAroundElements == null)
            {
                _cachedAroundElements = base.GetIntesectingElements(intersectionLine, elementPlanes, intersectionSearchDirections).ToList();
            }

            return _cachedAroundElements;
        }

        protected override IEnumerable<Tuple<Element, Transform>> GetIntersectingElementsLight()
        {
            if (_cachedAroundElementsLight == null)
            {
                // ToList runs the base search once, so enumerating the result again does not
                // repeat the search.
                _cachedAroundElementsLight = base.GetIntersectingElementsLight().ToList();
            }
            
            return _cachedAroundElementsLight;
        }
    }
}
