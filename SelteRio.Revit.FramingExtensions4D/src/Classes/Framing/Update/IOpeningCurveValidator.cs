namespace SelteRio.Revit.FramingExtensions4D.Classes.Framing.Update
{
    /// <summary>
    /// Decides whether a curve of an opening is taken into the frame.
    /// </summary>
    public interface IOpeningCurveValidator
    {
        bool IsCurveValidForFrame(Autodesk.Revit.DB.Curve curve);
    }
}
