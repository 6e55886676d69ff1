using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace GalteNo
{
    /// <summary>
    /// 빠른 픽셀 읽기: LockImage copies the pixels once; GetPixel then reads the copy. A point
    /// outside the image reads as white, so scans that look past the edge see no mark there.
    /// </summary>
    public class FastBitmap
    {
        private readonly Bitmap bitmap;
        private int[] pixels;
        private int width;
        private int height;

        public FastBitmap(Bitmap bitmap)
        {
            this.bitmap = bitmap;
        }

        public void LockImage()
        {
            width = bitmap.Width;
            height = bitmap.Height;
            Rectangle rect = new Rectangle(0, 0, width, height);
            BitmapData data = bitmap.LockBits(rect, ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            pixels = new int[width * height];
            for (int y = 0; y < height; y++)
                Marshal.Copy(data.Scan0 + y * data.Stride, pixels, y * width, width);
            bitmap.UnlockBits(data);
        }

        public void UnlockImage()
        {
            pixels = null;
        }

        public Color GetPixel(int x, int y)
        {
            if (x < 0 || y < 0 || x >= width || y >= height) return Color.White;
            return Color.FromArgb(pixels[y * width + x]);
        }
    }
}
