/*
 * Reads one end point of a curve: index 0 is the start and 1 is the end.
 */
using Autodesk.Revit.DB;

namespace SelteRio.Geometry;

public static class CurveUtils
{
	public static XYZ GetEndPoint(Curve curve, int index)
	{
		return curve.GetEndPoint(index);
	}
}
