namespace SelteRio.Revit.FramingExtensions4D.Classes.CNC.MarkingConfig
{
    /// <summary>
    /// Horizontal place of the BTL marking text, by its code in the BTL file.
    /// </summary>
    public enum BtlMarkingHorizontalPosition
    {
        _0, _1, _2
    }
}
