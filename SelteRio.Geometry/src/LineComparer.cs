/*
 * Lets Revit lines serve as hash-based collection keys, with equality decided by LineUtils.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;
using SelteRio.Geometry;

namespace SelteRio.Geometry;

public class LineComparer : IEqualityComparer<Line>
{
	public bool Equals(Line x, Line y)
	{
		return LineUtils.AreLinesEqual(x, y);
	}

	public int GetHashCode(Line obj)
	{
		try
		{
			// Hashes both endpoints' text in order; if reading them throws, the line's own hash is
			// used.
			return (CurveUtils.GetEndPoint(obj, 0).ToString() + CurveUtils.GetEndPoint(obj, 1).ToString()).GetHashCode();
		}
		catch
		{
		}
		return obj.GetHashCode();
	}
}
