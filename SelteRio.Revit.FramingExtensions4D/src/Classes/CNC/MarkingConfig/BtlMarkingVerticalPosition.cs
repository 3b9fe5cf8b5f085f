namespace SelteRio.Revit.FramingExtensions4D.Classes.CNC.MarkingConfig
{
    /// <summary>
    /// Vertical place of the BTL marking text, by its code in the BTL file.
    /// </summary>
    public enum BtlMarkingVerticalPosition
    {
        _0, _1, _2
    }
}
