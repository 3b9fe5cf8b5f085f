/*
 * Implements ICutsPrecollector by ignoring its inputs and returning the stored Cuts list, which
 * starts empty.
 */
using System.Collections.Generic;
using SelteRio.GeometryAnalyzer.GeometryParsers.BeamParsers.Interfaces;
using SelteRio.GeometryAnalyzer.Models;
namespace SelteRio.GeometryAnalyzer.GeometryParsers.CutParsing.Cuts {

	public class CutsPrecollectorEmpty : ICutsPrecollector {

		public List<CutInfo> Cuts { get; set; } = new List<CutInfo> ();


		/// <summary>
		/// Returns the Cuts instance itself, so changes a caller makes to the result also change
		/// Cuts.
		/// </summary>
		public List<CutInfo> CollectPossibleCuts( IParsedElement parsedElement, List<FaceInfo> allFacesCur ) {

			return Cuts;
		}
	}
}
