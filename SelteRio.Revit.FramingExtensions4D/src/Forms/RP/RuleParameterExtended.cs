namespace SelteRio.Revit.FramingExtensions4D.Forms.RP
{
    /// <summary>
    /// One setting of a framing rule as the settings screens show it; the in-build code only holds it.
    /// </summary>
    public class RuleParameterExtended
    {
    }
}
