/*
 * Provides an opening-curve validator that accepts every curve it is given.
 */
namespace SelteRio.Revit.FramingExtensions4D.Classes.Framing.Update
{
    public class EmptyValidator : IOpeningCurveValidator
    {
        public bool IsCurveValidForFrame(Autodesk.Revit.DB.Curve curve)
        {
            // Any curve, even null, passes with no checks.
            return true;
        }
    }
}
