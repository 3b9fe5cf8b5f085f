namespace SelteRio.Revit.FramingExtensions4D.Classes.CNC.MarkingConfig
{
    /// <summary>
    /// What a marking setting is about: the marked text or the member type.
    /// </summary>
    public enum MarkingUiCategory
    {
        Text,
        Type
    }
}
