namespace SelteRio.Revit.Extentions.InsertElements.ByCategory.RulesConfiguration
{
    /// <summary>
    /// The kinds of host a frame is built in.
    /// </summary>
    public enum HostType
    {
        Wall,
        Floor,
        CLT
    }
}
