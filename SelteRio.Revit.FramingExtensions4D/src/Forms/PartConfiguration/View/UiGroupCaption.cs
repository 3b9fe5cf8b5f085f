namespace SelteRio.Revit.FramingExtensions4D.Forms.PartConfiguration.View
{
    /// <summary>
    /// Caption of a setting group in a part configuration tab, handed to the tab's mouse enter
    /// command: the suffixes of the 2D (DisplayImage) and 3D (DisplayImageSecondary) pictures that
    /// show the group; an empty one keeps the tab's default picture.
    /// </summary>
    public class UiGroupCaption
    {
        public string DisplayImage { get; set; }

        public string DisplayImageSecondary { get; set; }
    }
}
