using SelteRio.ElementExtentions.StorageClasses.CNC.DataClasses;

namespace SelteRio.CncWood.Utils
{
    public static class CncTypeExtensions
    {
        /// <summary>
        /// No machine is offered the frame origin from the elements' bottom points: OrderFramesByView
        /// keeps that choice disabled.
        /// </summary>
        public static bool OriginByElementsBottomPointsAvailable(this CncType cncType)
        {
            return false;
        }
    }
}
