namespace SelteRio.Revit.FramingExtensions4D.Classes.Joins.CustomFramingJoins.Model
{
    /// <summary>
    /// A custom framing join (connection) layout; the top cover and bottom pad block events carry it.
    /// </summary>
    public class CustomConnectionBase : CustomConnectionBaseBase
    {
    }
}
