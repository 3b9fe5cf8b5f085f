/*
 * Walks every layer of a parsed frame and attaches a MemberPositionOutline to each beam or sheet
 * it can lay out on one plane. Beams get the boundary curves of the bounding-plane side that faces
 * the layer's parsing-plane normal. Sheets reuse their already computed profile contour. Layers
 * with no beams or sheets are skipped. The host is changed in place and the same instance is
 * returned.
 */
using SelteRio.CncWood.Service.Frame.LayeredFrame.Parsed;
using SelteRio.CollectionExtensions;
using SelteRio.ElementExtentions;
using SelteRio.GeometryAnalyzer.GeometryParsers.BeamParsers.Interfaces;
using SelteRio.GeometryAnalyzer.GeometryParsers.PartParsers;
using SelteRio.GeometryAnalyzer.ValueObjects;
using Autodesk.Revit.DB;
using System;
using System.Linq;

namespace SelteRio.CncWood.Service.Frame.CncFrameAnalysis
{
    /// <summary>
    /// Рассчитывает положение раскроя всех элементов каркаса на одной плоскости
    /// </summary>
    public class MembersPositionLayoutCalculator
    {
        private readonly DocumentContainer _docH;

        private MembersPositionLayoutCalculator(DocumentContainer docH)
        {
            _docH = docH;
        }

        public static MembersPositionLayoutCalculator Create(DocumentContainer docH)
        {
            return new MembersPositionLayoutCalculator(docH);
        }

        public IParsedHost Calculate(IParsedHost parsedFrame)
        {
            foreach (var layerX in parsedFrame.ParsedLayers)
            {
                // The three casts are checked separately, so a layer matching more than one type
                // is processed once for each match. A combined layer hands over only its framing
                // sublayer, and only when that sublayer exists and has beams.
                var combinedLayer = layerX as ParsedLayerCombined;
                if (combinedLayer != null)
                {
                    if (combinedLayer.Framings != null && combinedLayer.Framings.ParsedBeams.IsNotEmpty())
                    {
                        CalculateLayoutPositions(parsedFrame, combinedLayer.Framings);
                    }
                }

                var framingLayer = layerX as IParsedFramingLayer;
                if (framingLayer != null)
                {
                    if (framingLayer.ParsedBeams.IsNotEmpty())
                    {
                        CalculateLayoutPositions(parsedFrame, framingLayer);
                    }
                }

                var panelingLayer = layerX as IParsedPanelingLayer;
                if (panelingLayer != null)
                {
                    if (panelingLayer.Sheets.IsNotEmpty())
                    {
                        CalculateLayoutPositions(parsedFrame, panelingLayer);
                    }
                }
            }
            return parsedFrame;
        }



        /// <summary>
        /// For each beam, the bounding plane whose normal matches the layer's parsing-plane normal
        /// is found, and the boundary curves on that side become the beam's outline.
        /// </summary>
        private void CalculateLayoutPositions(IParsedHost parsedFrame, IParsedFramingLayer layer)
        {
            foreach (var framing in layer.ParsedBeams)
            {
                try
                {
                    var curves = framing.ParsedBeam.BP.CalculateBoundaryCurvesOnSide(
                        framing.ParsedBeam.BP.FindPlaneByNormal(layer.CurvesParsingPlane.Normal));
                    // If no curves come back, curveList is null rather than throwing here.
                    var curveList = curves?.ToList();


                    // A beam with no boundary curves gets no outline and is left out of the
                    // layout.
                    if (curveList.IsNotEmpty())
                    {



                        layer.AddMemberPositionOutline(MemberPositionOutline.CreateByCurves(
                            framing.ParsedBeam, curveList));
                    }


                }
                catch (Exception e)
                {
                    // A beam whose outline cannot be calculated is skipped; the other beams of
                    // the layer still get theirs.
                    continue;
                }
            }
        }

        /// <summary>
        /// Sheets reuse the profile contour computed by PanelLayerAnalyzer, so that analysis must
        /// run first. A sheet whose outline cannot be created is skipped.
        /// </summary>
        private void CalculateLayoutPositions(IParsedHost parsedFrame, IParsedPanelingLayer layer)
        {
            foreach (var parsedSheat in layer.Sheets)
            {
                try
                {
                    // No check is made here; a sheet is handed over with whatever ProfileContour
                    // it carries.
                    layer.AddMemberPositionOutline(MemberPositionOutline.CreateByProfile(parsedSheat, parsedSheat.ProfileContour));
                }
                catch (Exception e)
                {
                    continue;
                }
            }
        }



    }
}
