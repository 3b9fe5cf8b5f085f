/*
 * Pairs one frame, fixed at construction, with its parts, split into configured ones and Revit
 * elements that have no configuration.
 */
using Autodesk.Revit.DB;
using System.Collections.Generic;

namespace SelteRio.CncWood.Service.Frame.LayeredFrame
{
    public class CncFrameWithPartsConfig
    {
        public ICncFrame Frame
        {
            get; private set;
        }

        /// <summary>
        /// Both part collections start empty, not null, so callers can add to them directly.
        /// </summary>
        public Dictionary<string, ExporterConfiguration.FrameAnalyzerConfiguration> PartsWithConfigs { get; set; }
            = new Dictionary<string, ExporterConfiguration.FrameAnalyzerConfiguration>();

        public List<Element> PartsWithoutConfig = new List<Element>();

        public CncFrameWithPartsConfig(ICncFrame frame)
        {
            Frame = frame;
        }
    }
}
