namespace SelteRio.Revit.FramingExtensions4D.Classes.CNC.MarkingConfig
{
    /// <summary>
    /// Whether the BTL marking writes its text (_1) or not (_0).
    /// </summary>
    public enum BtlMarkingTextYesNo
    {
        _0, _1
    }
}
