namespace SelteRio.Revit.FramingDimensioning.BusinessLogic.Model.Rule.Global.Measure.CutParser.Model
{
    /// <summary>
    /// Where dimensioned elements lie as seen in the view.
    /// </summary>
    public enum DimensionElementsInViewPosition
    {
        Front,
        Side,
        Back,
    }
}
