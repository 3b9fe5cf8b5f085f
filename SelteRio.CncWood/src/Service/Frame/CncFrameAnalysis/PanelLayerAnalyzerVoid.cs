/*
 * Implements IPanelLayerAnalyzer without analyzing any geometry. Analyze ignores the frame and the
 * configuration and returns ParsedLayerVoid.Create(layer); DocH and BoundaryPointsCalculator are
 * never read here.
 */
using SelteRio.ElementExtentions;
using Autodesk.Revit.DB;
using SelteRio.CncWood.Service.Frame.LayeredFrame.Parsed;
using SelteRio.CncWood.Service.Frame.LayeredFrame;
using SelteRio.CncWood.ExporterConfiguration;

namespace SelteRio.CncWood.Service.Frame.CncFrameAnalysis
{
    public class PanelLayerAnalyzerVoid : IPanelLayerAnalyzer
    {

        public DocumentContainer DocH { get; set; }
        public IParsedElementBoundaryPointsCalculatorByFrame BoundaryPointsCalculator { get; set; }

        public IParsedLayer Analyze(IParsedHost parsedFrame, FrameLayerM layer, FrameAnalyzerConfiguration frameAnalyzerConfig)
        {
            return ParsedLayerVoid.Create(layer);
        }
    }
}
