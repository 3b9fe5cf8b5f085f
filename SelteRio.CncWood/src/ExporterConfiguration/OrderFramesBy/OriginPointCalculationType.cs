namespace SelteRio.CncWood.ExporterConfiguration.OrderFramesBy
{
    /// <summary>
    /// Where the frame origin for the zero point shift is taken from.
    /// </summary>
    public enum OriginPointCalculationType
    {
        Elements,
        ElementsBottomPoints,
        Host
    }
}
