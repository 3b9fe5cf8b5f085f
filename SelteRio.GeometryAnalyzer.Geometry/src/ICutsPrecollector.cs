using System.Collections.Generic;
using SelteRio.GeometryAnalyzer.GeometryParsers.BeamParsers.Interfaces;
using SelteRio.GeometryAnalyzer.Models;

namespace SelteRio.GeometryAnalyzer.GeometryParsers.CutParsing.Cuts {

	/// <summary>
	/// Collects the cuts that may lie on a parsed element, given its faces.
	/// </summary>
	public interface ICutsPrecollector {

		List<CutInfo> CollectPossibleCuts( IParsedElement parsedElement, List<FaceInfo> allFacesCur );
	}
}
