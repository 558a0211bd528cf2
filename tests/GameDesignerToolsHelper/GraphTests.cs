/*
 * Checks the image helpers on 4×2 32-bit ARGB bitmaps that are filled through the same
 * callback-driven data update the tests then read back, covering colour blending, raw pixel reads
 * and conversion to 8-bit indexed and back.
 */
using System.Drawing;
using System.Drawing.Imaging;
using GameDesignerToolsHelper.Managers;
using Xunit;

namespace Tests.GameDesignerToolsHelper
{
    public class GraphTests
    {
        /// <summary>
        /// Fills every pixel through UpdateImageData, which hands its extra arguments to the
        /// callback as an array, so the colour comes back as args[0].
        /// </summary>
        private static Bitmap NewBitmap(Color color)
        {
            var bmp = new Bitmap(4, 2, PixelFormat.Format32bppArgb);
            GraphManager.UpdateImageData(bmp, (data, args) => GraphManager.FillColor(data, (Color)args[0]), color);
            return bmp;
        }

        [Fact]
        public void MergeColor_BlendsEveryPixel()
        {
            var blue = NewBitmap(Color.Blue);
            var merged = (Bitmap)GraphManager.MergeColor(blue, Color.Red, 0.5);
            // Blue and red at 0.5 give 0.5 × 255 = 127.5 in the red and blue channels, and the
            // expected value is 127, so the blend drops the fraction.
            Assert.Equal(Color.FromArgb(255, 127, 0, 127).ToArgb(), merged.GetPixel(3, 1).ToArgb());
            // The source bitmap must stay blue, so MergeColor has to return a separate image.
            Assert.Equal(Color.Blue.ToArgb(), blue.GetPixel(3, 1).ToArgb());
            // A ratio of 1.5 gives null rather than an image.
            Assert.Null(GraphManager.MergeColor(NewBitmap(Color.Blue), Color.Red, 1.5));
        }

        [Fact]
        public void FillAndReadImageData()
        {
            Color read = Color.Empty;
            // Alpha 10 has to survive the fill and the read, so the round trip covers all four
            // channels; the image is uniform, so any pixel inside it gives the fill colour.
            GraphManager.ReadImageData(NewBitmap(Color.FromArgb(10, 20, 30, 40)), (data, args) => read = GraphManager.GetColor(data, 4));
            Assert.Equal(Color.FromArgb(10, 20, 30, 40).ToArgb(), read.ToArgb());
        }

        [Fact]
        public void Convert8BitAnd32Bit_KeepsGrayValue()
        {
            Bitmap gray8 = GraphManager.ConvertTo8BitImage(NewBitmap(Color.FromArgb(255, 100, 100, 100)));
            Assert.Equal(PixelFormat.Format8bppIndexed, gray8.PixelFormat);
            Bitmap back32 = GraphManager.FormatImage(gray8);
            // A 24-bit bitmap passed through FormatImage must come out in a format that
            // CheckRenderImageFormatValid accepts.
            Assert.True(GraphManager.CheckRenderImageFormatValid(GraphManager.FormatImage(new Bitmap(4, 2, PixelFormat.Format24bppRgb))));
            Assert.Equal(Color.FromArgb(255, 100, 100, 100).ToArgb(), back32.GetPixel(1, 1).ToArgb());
        }
    }
}
