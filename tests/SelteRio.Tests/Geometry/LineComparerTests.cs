/*
 * Checks that LineComparer treats bound lines with equal end points as equal, so a HashSet built
 * with it drops duplicates.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;
using SelteRio.Geometry;
using Xunit;

namespace SelteRio.Tests.Geometry;

public class LineComparerTests
{
    [Fact]
    public void HashSetKeepsOneOfEqualLines()
    {
        // The first two lines are identical and the third differs only in its end z (3 against 4),
        // so three adds leave 2 entries.
        var lines = new HashSet<Line>(new LineComparer())
        {
            Line.CreateBound(new XYZ(0, 0, 0), new XYZ(1, 2, 3)),
            Line.CreateBound(new XYZ(0, 0, 0), new XYZ(1, 2, 3)),
            Line.CreateBound(new XYZ(0, 0, 0), new XYZ(1, 2, 4)),
        };

        Assert.Equal(2, lines.Count);
        // Contains goes through the comparer, so a newly created line with the same points is
        // found.
        Assert.Contains(Line.CreateBound(new XYZ(0, 0, 0), new XYZ(1, 2, 4)), lines);
    }
}
