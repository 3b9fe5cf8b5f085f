using System.Collections.Generic;
using System.Linq;

namespace SelteRio.Revit.FramingExtensions4D.Classes.DataClasses
{
    /// <summary>
    /// The frame of one framed host as the framing tool keeps it: the wall's frame information
    /// (none for other hosts) and the segments of its bracing groups.
    /// </summary>
    public class TotalFrame
    {
        public CommonWallFrameInfo CommonWallFrameInfo { get; set; }
        public List<BracingGroupSegment> BracingGroupSegments { get; set; } = new List<BracingGroupSegment>();

        /// <summary>
        /// The bracing-group segment that holds the beam with this UniqueId, else null.
        /// </summary>
        public BracingGroupSegment FindBracingGroupSegmentByBeamUid(string beamUid)
        {
            return BracingGroupSegments.FirstOrDefault(s => s.BeamUids.Contains(beamUid));
        }
    }
}
