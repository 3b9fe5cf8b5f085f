/*
 * Keeps the outline of one parsed element for layout, given either as a profile with a contour and
 * inner loops or as a plain curve list. Each factory sets only one of these, and the getters read
 * whichever one is present.
 */
using SelteRio.GeometryAnalyzer.GeometryParsers.BeamParsers.Interfaces;
using SelteRio.GeometryAnalyzer.ValueObjects;

using Autodesk.Revit.DB;

using System.Collections.Generic;

namespace SelteRio.CncWood.Service.Frame.CncFrameAnalysis
{
    public class MemberPositionOutline
    {
        private IParsedElement _parsedElement;
        private ProfileByVectors _outline;
        private List<Curve> _outlineCurves;

        public IParsedElement ParsedElement => _parsedElement;

        private MemberPositionOutline()
        {

        }

        public static MemberPositionOutline CreateByProfile(IParsedElement parsedElement, ProfileByVectors outline)
        {
            return new MemberPositionOutline() { _parsedElement = parsedElement, _outline = outline };
        }

        public static MemberPositionOutline CreateByCurves(IParsedElement parsedElement, List<Curve> outlineCurves)
        {
            return new MemberPositionOutline() { _parsedElement = parsedElement, _outlineCurves = outlineCurves };
        }

        public List<Curve> GetOutline()
        {
            // The profile's contour loop comes first. If there is no profile, or its contour is
            // null, the list passed to CreateByCurves is returned, and that list may itself be
            // null.
            return _outline?.ContourLoop ?? _outlineCurves;
        }

        public List<List<Curve>> GetInnerOutlines()
        {
            // Curve-built outlines carry no inner loops, so an empty list is returned instead of
            // null.
            return _outline?.InnerClosedLoops ?? new List<List<Curve>>();
        }
    }
}
