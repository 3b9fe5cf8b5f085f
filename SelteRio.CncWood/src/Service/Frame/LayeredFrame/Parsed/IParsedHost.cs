namespace SelteRio.CncWood.Service.Frame.LayeredFrame.Parsed
{
    /// <summary>
    /// A frame parsed for export; the exporter's caller hands it in.
    /// </summary>
    public interface IParsedHost
    {
        ICncFrame Frame { get; }
    }
}
