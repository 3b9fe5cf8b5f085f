namespace SelteRio.Revit.FramingExtensions4D.Classes.Joins.CustomFramingJoins.Model
{
    /// <summary>
    /// A layout of a custom framing join, shown by its name.
    /// </summary>
    public class CustomConnectionBaseBase
    {
        public string Name { get; set; }
    }
}
