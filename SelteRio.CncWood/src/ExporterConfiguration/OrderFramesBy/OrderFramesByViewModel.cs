using Autodesk.Revit.DB;
using SelteRio.CommonControls.UI.Ordering;

namespace SelteRio.CncWood.ExporterConfiguration.OrderFramesBy
{
    /// <summary>
    /// What OrderFramesByView binds: the order of the frames, the order of the members within a
    /// frame, and the frame origin point.
    /// </summary>
    public class OrderFramesByViewModel
    {
        private readonly FramesOrderBy _framesOrderBy;
        private readonly FramesOrderBy _membersOrderBy;
        private readonly FramesOriginPoint _framesOriginPoint;

        public OrderFramesByViewModel(FramesOrderBy framesOrderBy, FramesOrderBy membersOrderBy, FramesOriginPoint framesOriginPoint)
        {
            _framesOrderBy = framesOrderBy;
            _membersOrderBy = membersOrderBy;
            _framesOriginPoint = framesOriginPoint;
        }

        public OrderByViewModel<Element> OrderByVM => _framesOrderBy.OrderByVM;

        public OrderByViewModel<Element> MembersOrderByVM => _membersOrderBy.OrderByVM;

        public OriginPointCalculationType FrameOriginPointBy
        {
            get { return _framesOriginPoint.FrameOriginPointBy; }
            set { _framesOriginPoint.FrameOriginPointBy = value; }
        }
    }
}
