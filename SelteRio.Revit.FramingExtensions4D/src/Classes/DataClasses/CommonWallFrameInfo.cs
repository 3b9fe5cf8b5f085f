namespace SelteRio.Revit.FramingExtensions4D.Classes.DataClasses
{
    /// <summary>
    /// Frame information that only a wall frame has; the in-build code only asks whether it is there.
    /// </summary>
    public class CommonWallFrameInfo
    {
    }
}
