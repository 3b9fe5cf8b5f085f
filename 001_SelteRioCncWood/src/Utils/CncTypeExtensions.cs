using SelteRio.ElementExtentions.StorageClasses.CNC.DataClasses;

namespace SelteRio.CncWood.Utils
{
    public static class CncTypeExtensions
    {
        /// <summary>
        /// The machines that read BTL files place a part by the reference points on its bottom
        /// side, so only they offer the frame origin from the elements' bottom points.
        /// </summary>
        public static bool OriginByElementsBottomPointsAvailable(this CncType cncType)
        {
            return cncType is CncType.BTLx or CncType.Hundegger or CncType.Hundegger2K or CncType.Cadwork;
        }
    }
}
