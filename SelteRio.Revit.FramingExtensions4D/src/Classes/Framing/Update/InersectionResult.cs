/*
 * Pairs a Revit XYZ point with a boolean flag, both set in the constructor and kept in public
 * fields that callers can still overwrite.
 */
using Autodesk.Revit.DB;

namespace SelteRio.Revit.FramingExtensions4D.Classes.Framing.Update;

public class InersectionResult
{
    public XYZ Point;
    /// <summary>
    /// Stored exactly as passed to the constructor; nothing in this type reads or changes it.
    /// </summary>
    public bool DoNotDeleteElementCreatedInThisPositionByOpeningProtectionBoxes;

    public InersectionResult(XYZ point,
        bool doNotDeleteElementCreatedInThisPositionByOpeningProtectionBoxes)
    {
        Point = point;
        DoNotDeleteElementCreatedInThisPositionByOpeningProtectionBoxes = doNotDeleteElementCreatedInThisPositionByOpeningProtectionBoxes;
    }
}
