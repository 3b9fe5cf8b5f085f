/*
 * Turns a WPF image into a GDI+ icon by encoding it as PNG in memory and reading it back as a
 * System.Drawing bitmap.
 */
using System.Drawing;
using System.IO;
using System.Windows.Media.Imaging;

namespace SelteRio.Utilities
{
    public static class BitmapSourceExtensions
    {
        /// <summary>
        /// The image scaled to a 16 by 16 icon, such as a WinForms window icon.
        /// </summary>
        public static Icon ToIcon16(this BitmapSource source)
        {
            var encoder = new PngBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(source));
            using (var stream = new MemoryStream())
            {
                encoder.Save(stream);
                // Rewinds the stream so Bitmap reads the PNG from its start.
                stream.Position = 0;
                using (var image = new Bitmap(stream))
                using (var bitmap = new Bitmap(image, 16, 16))
                {
                    // The resize ignores the aspect ratio, so a 32 by 64 image is squeezed to 16
                    // by 16.
                    return Icon.FromHandle(bitmap.GetHicon());
                }
            }
        }
    }
}
