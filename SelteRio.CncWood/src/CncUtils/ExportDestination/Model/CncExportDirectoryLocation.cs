namespace SelteRio.CncUtils.ExportDestination.Model
{
    /// <summary>
    /// Where the export files go: beside the project file or into a folder the user chose.
    /// </summary>
    public enum CncExportDirectoryLocation
    {
        ProjectFileDirectory,
        Custom
    }
}
