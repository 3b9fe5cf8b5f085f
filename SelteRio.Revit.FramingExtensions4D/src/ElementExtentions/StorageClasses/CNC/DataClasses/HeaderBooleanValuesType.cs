namespace SelteRio.ElementExtentions.StorageClasses.CNC.DataClasses
{
    /// <summary>
    /// How yes/no values are written in the export file header: as numbers or as text.
    /// </summary>
    public enum HeaderBooleanValuesType
    {
        Numeric,
        String
    }
}
