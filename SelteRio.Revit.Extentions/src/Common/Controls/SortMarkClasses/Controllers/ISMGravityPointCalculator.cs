namespace SelteRio.Revit.Extentions.Common.Controls.SortMarkClasses.Controllers;

/// <summary>
///     Interface for element balance point calculation
/// </summary>
public interface ISMGravityPointCalculator
{
    /// <summary>
    ///     Compute
    /// </summary>
    public string Compute(Autodesk.Revit.DB.Element e);
}
