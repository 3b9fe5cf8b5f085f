using System.Collections.Generic;

namespace SelteRio.Revit.FramingExtensions4D.Classes.DataClasses
{
    /// <summary>
    /// One segment of a bracing group: the UniqueIds of the beams (studs) it braces.
    /// </summary>
    public class BracingGroupSegment
    {
        public List<string> BeamUids { get; set; } = new List<string>();
    }
}
