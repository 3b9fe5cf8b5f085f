// Stand-in of the host API's curves: a bounded straight line with real geometry.
using System;

namespace Autodesk.Revit.DB
{
    public abstract class Curve
    {
        public abstract XYZ GetEndPoint(int index);
    }

    public class Line : Curve
    {
        private readonly XYZ _start;
        private readonly XYZ _end;

        private Line(XYZ start, XYZ end) { _start = start; _end = end; }

        public static Line CreateBound(XYZ start, XYZ end)
        {
            // Revit refuses lines below its short-curve tolerance; this refuses only
            // near-coincident points.
            if (start.IsAlmostEqualTo(end))
                throw new ArgumentException("The points are too close to make a line.");
            return new Line(start, end);
        }

        public override XYZ GetEndPoint(int index) =>
            index == 0 ? _start : index == 1 ? _end : throw new ArgumentOutOfRangeException(nameof(index));
    }
}
