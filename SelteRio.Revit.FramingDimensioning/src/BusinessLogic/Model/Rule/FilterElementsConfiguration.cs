namespace SelteRio.Revit.FramingDimensioning.BusinessLogic.Model.Rule
{
    /// <summary>
    /// Which elements a dimensioning rule takes.
    /// </summary>
    public class FilterElementsConfiguration
    {
        public PointFaceOrHostBasedFilter FaceOrHostBasedFilter { get; set; }
    }
}
