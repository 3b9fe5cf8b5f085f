/*
 * Builds one sheathing profile for a paneled frame layer from the geometry of its sheets. Analyse
 * gathers the solids of every sheet, joins them and asks ProfileByVectorsAnalyzer for candidate
 * profiles in the frame's position vectors for the layer's external plane. A single candidate is
 * taken directly; otherwise CombineProfiles merges the candidates into one ProfileByVectors,
 * sorting their curves onto the four bounding planes, splicing open cut-outs into side edges and
 * sending leftover curves to side cut-outs or additional curves. Every side cut-out loop is then
 * reversed before the result is wrapped in an Option.
 */
using Autodesk.Revit.DB;
using SelteRio.ElementExtentions;
using SelteRio.CncWood.Service.Frame.LayeredFrame.Parsed;
using SelteRio.GeometryAnalyzer.Analyzers;
using SelteRio.GeometryAnalyzer.GeometryParsers.BeamParsers.Parser;
using SelteRio.GeometryAnalyzer.Models;
using SelteRio.GeometryAnalyzer.ValueObjects;
using SelteRio.GeometryAnalyzer.Utils;
using SelteRio.CollectionExtensions;
using SelteRio.CollectionExtensions.OptionalObjects;
using SelteRio.Geometry;
using SelteRio.Geometry.DataClasses;
using SelteRio.Geometry.Extensions;
using SelteRio.GeometryAnalyzer.GeometryParsers.PartParsers;

namespace SelteRio.CncWood.Service.Frame.CncFrameAnalysis.Implementations.FrameMembersAnalyzer;

/// <summary>
/// Holds no state besides the document container, which is set once, so one instance can analyse
/// several layers in turn.
/// </summary>
public class SheathingLayerProfileAnalyzer
{
    /// <summary>
    /// Supplies the short-curve tolerance used in profile extraction and combination, and the Revit
    /// document passed to the profile analyzer.
    /// </summary>
    DocumentContainer _docH;

    private SheathingLayerProfileAnalyzer(DocumentContainer docH)
    {
        _docH = docH;
    }

    /// <summary>
    /// Only way to construct the analyzer, since the constructor is private.
    /// </summary>
    public static SheathingLayerProfileAnalyzer Create(DocumentContainer docH)
    {
        return new SheathingLayerProfileAnalyzer(docH);
    }

    /// <summary>
    /// Returns None when no sheet yields a solid or the solids cannot be joined; otherwise Some
    /// with the main profile and null as the second result value.
    /// </summary>
    public Option<SheathingProfileAnalysisResult?> Analyse(IParsedHost parsedFrame, ParsedLayerPaneling parsedLayer)
    {
        List<Solid> sheetSolids = new List<Solid>();

        foreach (var sheet in parsedLayer.Sheets)
        {
            // Solids are read with the identity transform; sheets that yield no solid are skipped
            // instead of failing the layer.
            List<Solid> solids = SolidUtilities.GetSolidsByTransforms(sheet.E, Transform.Identity, false);
            if (solids.IsNotEmpty())
            {
                sheetSolids.AddRange(solids);
            }
        }

        if (sheetSolids.IsEmpty())
        {
            return Option.None<SheathingProfileAnalysisResult?>();
        }

        // Largest volume first, so the join starts from the biggest sheet solid.
        sheetSolids = sheetSolids.OrderByDescending(solid => solid.Volume).ToList();
        Solid? joinedSolid = sheetSolids.Join();

        if (joinedSolid == null)
        {
            return Option.None<SheathingProfileAnalysisResult?>();
        }

        // Position vectors are oriented by the normal of the layer's external plane, so Top,
        // Right, Bottom and Left below are relative to that face.
        PositionVectors pv = parsedFrame.Frame.GetFrameVectors().GetPV(parsedLayer.ExternalFromCoreP.Normal);

        // The fifth argument is true only when the frame has no hosting assembly instance.
        var possibleProfilesInitial = ProfileByVectorsAnalyzer.GetPosibleProfilesFromSolid(joinedSolid, parsedLayer.ExternalFromCoreP, pv, _docH.ShortCurveTolerance, (parsedFrame.Frame.GetHostingAssemblyInstance() == null), true, _docH.Doc);

        SheathingProfileAnalysisResult? analyzeResult;

        ProfileByVectors? mainProfile = null;

        // Exactly one candidate is used as it is; zero or several candidates are merged by
        // CombineProfiles.
        if (possibleProfilesInitial.IsNotEmpty() && possibleProfilesInitial.Count == 1)
        {
            mainProfile = possibleProfilesInitial[0];
        }
        else
        {
            analyzeResult = CombineProfiles(parsedLayer, pv, joinedSolid, possibleProfilesInitial, _docH.ShortCurveTolerance);
            mainProfile = analyzeResult?.MainProfile;
        }

        // Runs on both paths, so a single candidate's side cut-outs are reversed too.
        mainProfile = MakeContourCutoutsGoClockwise(mainProfile);

        return Option.Some(SheathingProfileAnalysisResult.Create(mainProfile, null));
    }

    /// <summary>
    /// Merges candidate profiles into one. Sub-profiles whose contour lies inside the side planes
    /// of the common bounding planes become closed inner loops; the rest contribute their side
    /// cut-outs and the curves lying on each bounding plane. Two sheets side by side, for example,
    /// both reach the bounding planes, so both stay and their edges on each plane are joined into
    /// one side list.
    /// </summary>
    private SheathingProfileAnalysisResult? CombineProfiles(ParsedLayerPaneling parsedLayer, PositionVectors pv, Solid joinedSolid, List<ProfileByVectors> possibleProfilesInitial, double tolerance = 0.0001)
    {
        // Shallow copy, so the removals below leave the caller's list unchanged.
        var subProfiles = possibleProfilesInitial.Select(x => x).ToList();

        // The bounding planes span the curves of every candidate, which lets a sheet enclosed by
        // the others be found below.
        BoundingPlanes bp = BoundingPlanesUtils.CreateBoundingPlanes(subProfiles.SelectMany(profileCurves => profileCurves.AllProfileCurves).ToList(), pv);

        ProfileByVectors mainProfile = new ProfileByVectors
        {
            PV = pv,
            BP = bp,
            RoundLoops = subProfiles.SelectMany<ProfileByVectors, List<Curve>>(round => round.RoundLoops).ToList(),

            OtherClosedLoops = subProfiles.SelectMany<ProfileByVectors, List<Curve>>(otherClosed => otherClosed.OtherClosedLoops).ToList()
        };


        // Contours lying inside the side planes are holes of the combined panel: they move to
        // OtherClosedLoops and no longer contribute edges or cut-outs.
        var insideProfiles = subProfiles.FindAll(subProfile => bp.AreCurvesInsideSidePlanes(subProfile.ContourLoop))?.ToList();

        if (insideProfiles.IsNotEmpty())
        {
            subProfiles.RemoveAll(subProfile => bp.AreCurvesInsideSidePlanes(subProfile.ContourLoop));
            mainProfile.OtherClosedLoops.AddRange(insideProfiles.Select(insideProfile => insideProfile.ContourLoop));
        }

        mainProfile.SidesCutouts = subProfiles.SelectMany<ProfileByVectors, List<Curve>>(otherClosed => otherClosed.SidesCutouts).ToList();

        // Curves on bp.Left form the top list, those on bp.Top the right list, bp.Right the bottom
        // list and bp.Bottom the left list; each list is turned to run along its direction,
        // ordered, and offered the open cut-outs that touch it.
        List<Curve> filterTopCurves = subProfiles.SelectMany<ProfileByVectors, Curve>(curves => curves.AllProfileCurves.FindAll(c => bp.Left.IsOnPlane(c, tolerance))).ToList();

        // Open cut-out loops are taken out of SidesCutouts and offered to the side lists; those no
        // side claims are added back after all four sides.
        var notClosedInnerLoops = mainProfile.SidesCutouts.FindAll(loop => !loop.IsClosedLoop(tolerance));

        if (notClosedInnerLoops.IsNotEmpty())
        {
            mainProfile.SidesCutouts.RemoveAll(loop => !loop.IsClosedLoop(tolerance));
        }

        if (filterTopCurves.IsNotEmpty())
        {
            filterTopCurves = filterTopCurves.Select(c => c.MakeCurveGoDirection(pv.Top)).ToList().OrderCurvesByDirection(pv.Top, false);
            // notClosedInnerLoops is passed by ref, so a loop spliced into this side is no longer
            // offered to the later sides.
            filterTopCurves = IncludeContourCutoutLinesFromInnerLoops(filterTopCurves, ref notClosedInnerLoops, tolerance);
        }

        List<Curve> filterRightCurves = subProfiles.SelectMany<ProfileByVectors, Curve>(curves => curves.AllProfileCurves.FindAll(c => bp.Top.IsOnPlane(c, tolerance))).ToList();

        if (filterRightCurves.IsNotEmpty())
        {
            filterRightCurves = filterRightCurves.Select(c => c.MakeCurveGoDirection(pv.Right)).ToList().OrderCurvesByDirection(pv.Right, false);
            filterRightCurves = IncludeContourCutoutLinesFromInnerLoops(filterRightCurves, ref notClosedInnerLoops, tolerance);
        }

        List<Curve> filterBottomCurves = subProfiles.SelectMany<ProfileByVectors, Curve>(curves => curves.AllProfileCurves.FindAll(c => bp.Right.IsOnPlane(c, tolerance))).ToList();

        if (filterBottomCurves.IsNotEmpty())
        {
            filterBottomCurves = filterBottomCurves.Select(c => c.MakeCurveGoDirection(pv.Bottom)).ToList().OrderCurvesByDirection(pv.Bottom, false);
            filterBottomCurves = IncludeContourCutoutLinesFromInnerLoops(filterBottomCurves, ref notClosedInnerLoops, tolerance);
        }

        List<Curve> filterLeftCurves = subProfiles.SelectMany<ProfileByVectors, Curve>(curves => curves.AllProfileCurves.FindAll(c => bp.Bottom.IsOnPlane(c, tolerance))).ToList();

        if (filterLeftCurves.IsNotEmpty())
        {
            filterLeftCurves = filterLeftCurves.Select(c => c.MakeCurveGoDirection(pv.Left)).ToList().OrderCurvesByDirection(pv.Left, false);
            filterLeftCurves = IncludeContourCutoutLinesFromInnerLoops(filterLeftCurves, ref notClosedInnerLoops, tolerance);
        }

        if (notClosedInnerLoops.IsNotEmpty())
        {
            mainProfile.SidesCutouts.AddRange(notClosedInnerLoops);
        }

        mainProfile.Profile = new ProfileCurveModel(filterLeftCurves, filterTopCurves, filterBottomCurves, filterRightCurves);

        // Holds every curve already placed in the combined profile; sub-profile curves equal to
        // one of them in either direction are skipped below.
        List<Curve> allCurves = new List<Curve>();
        allCurves.AddRange(filterLeftCurves);
        allCurves.AddRange(filterTopCurves);
        allCurves.AddRange(filterBottomCurves);
        allCurves.AddRange(filterRightCurves);
        allCurves.AddRange(mainProfile.SidesCutouts.SelectMany(x => x));
        allCurves.AddRange(mainProfile.AdditionalCurves);

        // Unplaced top and bottom curves are grouped into loops as side cut-outs, while unplaced
        // left and right curves are kept loose as additional curves.
        foreach (var profile in subProfiles)
        {
            List<Curve> filterOuterCurves = profile.BottomSide.FindAll(contourCurve => !allCurves.Any(mainCurve => contourCurve.AreEqualInAnyDirection(mainCurve)));
            AddToSideCutouts(mainProfile, filterOuterCurves);

            filterOuterCurves = profile.TopSide.FindAll(contourCurve => !allCurves.Any(mainCurve => contourCurve.AreEqualInAnyDirection(mainCurve)));
            AddToSideCutouts(mainProfile, filterOuterCurves);

            filterOuterCurves = profile.LeftSide.FindAll(contourCurve => !allCurves.Any(mainCurve => contourCurve.AreEqualInAnyDirection(mainCurve)));
            AddToAdditionalCutouts(mainProfile, filterOuterCurves);

            filterOuterCurves = profile.RightSide.FindAll(contourCurve => !allCurves.Any(mainCurve => contourCurve.AreEqualInAnyDirection(mainCurve)));
            AddToAdditionalCutouts(mainProfile, filterOuterCurves);
        }

        return SheathingProfileAnalysisResult.Create(mainProfile, null);
    }

    /// <summary>
    /// Groups the curves into loops with CurvesAnalyzer and appends them as side cut-outs; if the
    /// loop search throws, nothing is added and the exception is discarded.
    /// </summary>
    private void AddToSideCutouts(ProfileByVectors profile, List<Curve> additionalCurves)
    {
        try
        {
            if (additionalCurves.IsEmpty())
            {
                return;
            }
            List<List<Curve>> filterOuterLoops = new List<List<Curve>>();
            CurvesAnalyzer.FindAllPossibleLoops(additionalCurves, ref filterOuterLoops);

            if (filterOuterLoops.IsNotEmpty())
            {
                profile.SidesCutouts.AddRange(filterOuterLoops);
            }
        }
        catch
        {

        }
    }

    /// <summary>
    /// Appends the curves unchanged to AdditionalCurves; an empty list is ignored.
    /// </summary>
    private void AddToAdditionalCutouts(ProfileByVectors profile, List<Curve> additionalCurves)
    {
        try
        {
            if (additionalCurves.IsEmpty())
            {
                return;
            }

            profile.AdditionalCurves.AddRange(additionalCurves);
        }
        catch
        {

        }
    }

    /// <summary>
    /// Splices each open cut-out into the side edge it touches at exactly two points, walking the
    /// loop from the point where a side curve ends. A spliced loop leaves the list, so it is not
    /// kept as a side cut-out too. Any failure returns the side curves as they stand at that point.
    /// </summary>
    private List<Curve> IncludeContourCutoutLinesFromInnerLoops(List<Curve> sideCurves, ref List<List<Curve>> notClosedInnerLoops, double tolerance = 0.0001)
    {
        if (EnumerableExtensions.IsEmpty(notClosedInnerLoops))
        {
            return sideCurves;
        }

        try
        {
            // Side end points are collected once, before any splicing.
            List<XYZ> sideEndPoints = sideCurves.SelectMany(x => x.EndPoints()).GetDistinctPoints().ToList();

            for (int index = 0; index < notClosedInnerLoops.Count; index++)
            {
                var loop = notClosedInnerLoops[index];

                // A loop that closes within the tolerance stays in the list untouched.
                if (loop.IsClosedLoop(tolerance))
                {
                    continue;
                }

                var loopPoints = loop.SelectMany(x => x.EndPoints()).GetDistinctPoints().ToList();

                var sharedPoints = sideEndPoints.FindAll(sidePoint => loopPoints.Any(loopPoint => sidePoint.ArePointsEqual(loopPoint, tolerance)));

                // Only a loop touching the side at exactly two points is spliced; one or three
                // touches leave it in the list.
                if (sharedPoints.IsNotEmpty() && sharedPoints.Count == 2)
                {
                    // The insertion point is the first side curve whose end at parameter 1 meets
                    // the loop, and the loop walk starts from the loop curve that has that point
                    // as an end.
                    int sideCurveIndex = sideCurves.FindIndex(sideCurve => loopPoints.Any(loopPoint => sideCurve.EndPoint(1).ArePointsEqual(loopPoint, tolerance)));

                    XYZ sideEndPoint = sideCurves[sideCurveIndex].EndPoint(1);

                    List<Curve> loopCurvesUntilSideEndPoint = CurvesAnalyzer.FindContourLoop(loop.Find(x => x.IsEndPoint(sideEndPoint, tolerance)), loop, tolerance);

                    // Inserting right after that curve keeps the side one chain: side curve, then
                    // the cut-out path.
                    sideCurves.InsertRange(sideCurveIndex + 1, loopCurvesUntilSideEndPoint);

                    // The post-decrement stops the loop from skipping an entry: removing index 1
                    // of [A, B, C] leaves [A, C], index drops to 0 and then steps to 1, which now
                    // holds C.
                    notClosedInnerLoops.RemoveAt(index--);
                }
            }
        }
        catch
        {

        }

        return sideCurves;
    }

    /// <summary>
    /// Reverses each side cut-out loop with ReverseCurves(true) without checking its current
    /// orientation, and replaces SidesCutouts with the reversed copies.
    /// </summary>
    private ProfileByVectors? MakeContourCutoutsGoClockwise(ProfileByVectors mainProfile)
    {
        List<List<Curve>> ccwCurves = new List<List<Curve>>();
        foreach (var ccwCurvesList in mainProfile.SidesCutouts)
        {
            ccwCurves.Add(ccwCurvesList.ReverseCurves(true));
        };
        mainProfile.SidesCutouts = ccwCurves;

        return mainProfile;
    }
}
