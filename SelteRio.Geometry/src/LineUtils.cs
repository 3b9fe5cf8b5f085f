using Autodesk.Revit.DB;

namespace SelteRio.Geometry;

public static class LineUtils
{
	/// <summary>
	/// Lines are equal when their end points are equal in order, so that equal lines also hash
	/// alike in <see cref="LineComparer"/>.
	/// </summary>
	public static bool AreLinesEqual(Line x, Line y)
	{
		if (ReferenceEquals(x, y))
			return true;
		if (x == null || y == null)
			return false;
		return AreEqual(CurveUtils.GetEndPoint(x, 0), CurveUtils.GetEndPoint(y, 0))
			&& AreEqual(CurveUtils.GetEndPoint(x, 1), CurveUtils.GetEndPoint(y, 1));
	}

	private static bool AreEqual(XYZ a, XYZ b) => a.X == b.X && a.Y == b.Y && a.Z == b.Z;
}
