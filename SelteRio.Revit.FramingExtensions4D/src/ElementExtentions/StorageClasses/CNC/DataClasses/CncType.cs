namespace SelteRio.ElementExtentions.StorageClasses.CNC.DataClasses
{
    /// <summary>
    /// The CNC machines (and machine file formats) frame data can be exported to.
    /// </summary>
    public enum CncType
    {
        Randek240,
        BTLx,
        Cadwork,
        Compucut,
        CrossCutSaw,
        DieboldECut,
        EasyFrame,
        EasyFrameCncUtils,
        EasyFrameFabrication,
        EasyFrameNewInst,
        EasyFrameSheeting,
        EasyWall,
        EasyWallFabrication,
        EasyWallSheeting,
        Hundegger,
        Hundegger2K,
        KreatorXp,
        Lenox,
        MarkezSeries48,
        PztUniPix,
        Weinmann,
    }
}
