namespace SelteRio.Revit.FramingExtensions4D.Forms.AssemblyErrorReport
{
    /// <summary>
    /// Kind of an entry of the assembly error report.
    /// </summary>
    public enum ReportItemType
    {
        ErrorAssembly,
    }
}
