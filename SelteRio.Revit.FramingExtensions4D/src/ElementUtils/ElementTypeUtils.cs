using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Autodesk.Revit.DB;

namespace SelteRio.ElementUtils.ElementTypeUtils
{
    public static class ElementTypeUtils
    {
        /// <summary>
        /// The host's preview of the type at the given size, else at the smaller one, as a WPF
        /// image; null when the host has none.
        /// </summary>
        public static ImageSource GetPreviewImage(ElementType elementType, Size size, Size smallerSize)
        {
            using Bitmap bitmap = elementType.GetPreviewImage(size) ?? elementType.GetPreviewImage(smallerSize);
            if (bitmap == null)
                return null;
            var stream = new MemoryStream();
            bitmap.Save(stream, ImageFormat.Png);
            stream.Position = 0;
            return BitmapFrame.Create(stream, BitmapCreateOptions.None, BitmapCacheOption.OnLoad);
        }
    }
}
