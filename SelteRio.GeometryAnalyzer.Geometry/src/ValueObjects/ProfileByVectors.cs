using Autodesk.Revit.DB;
using System.Collections.Generic;

namespace SelteRio.GeometryAnalyzer.ValueObjects {

	/// <summary>
	/// A profile found in a plane: its outer contour loop and the closed loops inside it.
	/// </summary>
	public class ProfileByVectors {
		public List<Curve> ContourLoop { get; set; }

		public List<List<Curve>> InnerClosedLoops { get; set; } = new List<List<Curve>>();
	}
}
