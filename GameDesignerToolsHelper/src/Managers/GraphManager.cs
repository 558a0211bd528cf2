/*
 * Reads and edits 32-bit bitmaps through a flat managed byte array, and converts between pixel
 * positions and flat indices. UpdateImageData locks a bitmap, copies its pixels into the array,
 * hands the array to a delegate and writes it back; ReadImageData does the same without the
 * write-back. Each pixel takes four bytes in B, G, R, A order, which GetColor, UpdateImageData and
 * FillColor all follow. FormatImage brings other pixel formats to 32 bits first, and MergeColor
 * chains these steps to tint a copy of an image.
 */
#region

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using GameDesignerToolsHelper.Utils;

#endregion

namespace GameDesignerToolsHelper.Managers
{
	public static class GraphManager
	{
		#region 混合颜色

		/// <summary>
		/// Returns null when opacity lies outside 0..1 or the image is not a Bitmap. FormatImage
		/// hands back the same instance for 32-bit input, so that case is copied first and the
		/// caller's image is never edited.
		/// </summary>
		public static Image MergeColor(Image image, Color newColor, double opacity)
		{
			if (opacity < 0 || opacity > 1) return null;
			var originBmp = image as Bitmap;
			if (originBmp == null) return null;

			var newBmp = FormatImage(originBmp);
			if (ReferenceEquals(newBmp, originBmp)) newBmp = new Bitmap(originBmp);
			UpdateImageData(newBmp, MergeImageColor, newColor, opacity);
			return newBmp;
		}

		/// <summary>
		/// Delegate body for UpdateImageData: args[0] is the tint colour and args[1] the opacity,
		/// in the order MergeColor passes them. The loop steps one pixel, four bytes, at a time.
		/// </summary>
		private static void MergeImageColor(byte[] imageData, params object[] args)
		{
			var newColor = (Color)args[0];
			var opacity = (double)args[1];
			for (var i = 0; i < imageData.Length; i += 4)
			{
				MergeColor(imageData, i, newColor.R, newColor.G, newColor.B, opacity);
			}
		}

		private static void MergeColor(byte[] imageData, int i, byte mergeColorR, byte mergeColorG, byte mergeColorB,
			double opacity)
		{
			byte newR;
			byte newG;
			byte newB;
			MergeColor(imageData, i, mergeColorR, mergeColorG, mergeColorB, opacity, out newR, out newG, out newB);
			// Alpha is written as 255, so the tinted image is fully opaque whatever the source
			// alpha was.
			UpdateImageData(imageData, i, 0xff, newR, newG, newB);
		}

		private static void MergeColor(byte[] imageData, int i, byte r, byte g, byte b, double opacity, out byte newR,
			out byte newG, out byte newB)
		{
			// Bytes sit in B, G, R order, so r1 here holds blue and b1 holds red. Passing b1 first
			// therefore hands the blend its arguments in red, green, blue order.
			byte r1 = imageData[i];
			byte g1 = imageData[i + 1];
			byte b1 = imageData[i + 2];
			MergeColor(b1, g1, r1, r, g, b, opacity, out newR, out newG, out newB);
		}

		#endregion

		#region 解析位置信息

		/// <summary>
		/// Duplicate indices collapse into one key, and every value is true, so the dictionary
		/// works as a set for quick lookups.
		/// </summary>
		public static Dictionary<int, bool> GetColorIndexDictionary(List<int> colorIndexGroup)
		{
			var dic = new Dictionary<int, bool>();
			foreach (var i in colorIndexGroup)
			{
				dic[i] = true;
			}
			return dic;
		}

		public static List<int> GetColorIndexGroup(Dictionary<int, bool> colorIndexDictionary)
		{
			var group = new List<int>(colorIndexDictionary.Keys);
			return group;
		}

		/// <summary>
		/// Scales a point into an image and clamps x and y to the last column and row. Negative
		/// results are not clamped.
		/// </summary>
		public static Point FormatImagePosition(Point p, double xScale, double yScale, Size imageSize)
		{
			var pX = (int)Math.Round(p.X * xScale);
			if (pX >= imageSize.Width) pX = imageSize.Width - 1;
			var pY = (int)Math.Round(p.Y * yScale);
			if (pY >= imageSize.Height) pY = imageSize.Height - 1;
			var p2 = new Point(pX, pY);
			return p2;
		}

		/// <summary>
		/// Converts a flat pixel index to a point; with width 10, index 23 gives (3, 2).
		/// GetImageIndex is its inverse.
		/// </summary>
		public static Point GetImagePosition(int i, Size imageSize)
		{
			var x = i % imageSize.Width;
			var y = i / imageSize.Width;
			var p = new Point(x, y);
			return p;
		}

		public static List<Point> GetImagePositionGroup(List<int> imageIndexGroup, Size imageSize)
		{
			var group = new List<Point>();

			foreach (var i in imageIndexGroup)
			{
				var p = GetImagePosition(i, imageSize);
				group.Add(p);
			}
			return group;
		}

		public static int GetImageIndex(Point p, Size imageSize)
		{
			var i = p.X + (p.Y * imageSize.Width);
			return i;
		}

		public static List<int> GetImageIndexGroup(List<Point> imagePositionGroup, Size imageSize)
		{
			var group = new List<int>();

			foreach (var p in imagePositionGroup)
			{
				var i = GetImageIndex(p, imageSize);
				group.Add(i);
			}
			return group;
		}

		/// <summary>
		/// Maps a pixel index from one image size to another. For example, index 23 in a 10-wide
		/// image is (3, 2); scale 0.5 gives Math.Round(1.5) = 2 and 1, so in a 5-wide image the new
		/// index is 2 + 1*5 = 7. Math.Round rounds halves to even.
		/// </summary>
		public static int GetNewImageIndex(int i, Size originSize, Size newSize, double xScale, double yScale)
		{
			var x = i % originSize.Width;
			var y = i / originSize.Width;
			x = (int)Math.Round(x * xScale);
			if (x >= newSize.Width) x = newSize.Width - 1;
			y = (int)Math.Round(y * yScale);
			if (y >= newSize.Height) y = newSize.Height - 1;
			var ni = x + (y * newSize.Width);
			return ni;
		}

		#endregion

		#region 解析图像数据

		public static Color GetGrayscaleColor(byte grayscaleValue)
		{
			var c = Color.FromArgb(grayscaleValue, grayscaleValue, grayscaleValue);
			return c;
		}

		public static bool ColorEquals(Color color, byte a, byte r, byte g, byte b)
		{
			if (color.A == a && color.R == r && color.G == g && color.B == b) return true;
			return false;
		}

		public static bool ColorEquals(Color color1, Color color2)
		{
			return ColorEquals(color1, color2.A, color2.R, color2.G, color2.B);
		}

		/// <summary>
		/// i is a byte offset (pixel index times 4), not a pixel index.
		/// </summary>
		public static void GetColor(byte[] imageData, int i, out byte a, out byte r, out byte g, out byte b)
		{
			b = imageData[i];
			g = imageData[i + 1];
			r = imageData[i + 2];
			a = imageData[i + 3];
		}

		public static Color GetColor(byte[] imageData, int i)
		{
			byte r;
			byte g;
			byte b;
			byte a;
			GetColor(imageData, i, out a, out r, out g, out b);
			var c = Color.FromArgb(a, r, g, b);
			return c;
		}

		public static void UpdateImageData(byte[] imageData, int i, Color color)
		{
			UpdateImageData(imageData, i, color.A, color.R, color.G, color.B);
		}

		public static void UpdateImageData(byte[] imageData, int i, byte a, byte r, byte g, byte b)
		{
			imageData[i] = b;
			imageData[i + 1] = g;
			imageData[i + 2] = r;
			imageData[i + 3] = a;
		}

		public static void ResetImageData(byte[] imageData)
		{
			ResetImageData(imageData, 0, imageData.Length - 1);
		}

		/// <summary>
		/// endIndex is inclusive, which is why the overload above passes Length - 1 to clear the
		/// whole array.
		/// </summary>
		public static void ResetImageData(byte[] imageData, int beginIndex, int endIndex)
		{
			for (var i = beginIndex; i <= endIndex; i++)
			{
				imageData[i] = 0;
			}
		}

		/// <summary>
		/// The byte count assumes four bytes per pixel and rows without padding, which holds for
		/// 32-bit formats. The delegate's edits reach the bitmap only through the second
		/// Marshal.Copy.
		/// </summary>
		public static void UpdateImageData(Bitmap bmp, UpdateImageDataDelegate updateImageDataDelegate, params object[] args)
		{
			var rect = new Rectangle(0, 0, bmp.Width, bmp.Height);
			var bmpData = bmp.LockBits(rect, ImageLockMode.ReadWrite, bmp.PixelFormat);
			var ptr = bmpData.Scan0;
			var bytes = rect.Width * rect.Height * 4;
			var imageData = new byte[bytes];
			Marshal.Copy(ptr, imageData, 0, bytes);
			updateImageDataDelegate(imageData, args);
			Marshal.Copy(imageData, 0, ptr, bytes);
			bmp.UnlockBits(bmpData);
		}

		public static void ReadImageData(Bitmap bmp, UpdateImageDataDelegate updateImageDataDelegate, params object[] args)
		{
			var rect = new Rectangle(0, 0, bmp.Width, bmp.Height);
			var bmpData = bmp.LockBits(rect, ImageLockMode.ReadOnly, bmp.PixelFormat);
			var ptr = bmpData.Scan0;
			var bytes = rect.Width * rect.Height * 4;
			var imageData = new byte[bytes];
			Marshal.Copy(ptr, imageData, 0, bytes);
			updateImageDataDelegate(imageData, args);
			bmp.UnlockBits(bmpData);
		}

		#endregion

		#region 处理图像数据

		public static void FillColor(byte[] imageData, Color color)
		{
			for (var i = 0; i < imageData.Length; i += 4)
			{
				imageData[i] = color.B;
				imageData[i + 1] = color.G;
				imageData[i + 2] = color.R;
				imageData[i + 3] = color.A;
			}
		}

		/// <summary>
		/// Linear blend: opacity 0 keeps the first colour and 1 gives the second. For example, red
		/// 200 and 100 at 0.25 give 200*0.75 + 100*0.25 = 175. The byte cast drops any fraction.
		/// </summary>
		public static void MergeColor(byte r1, byte g1, byte b1, byte r2, byte g2, byte b2, double opacity, out byte newR,
			out byte newG, out byte newB)
		{
			var or1 = 1 - opacity;
			var or2 = opacity;
			newR = (byte)(r1 * or1 + r2 * or2);
			newG = (byte)(g1 * or1 + g2 * or2);
			newB = (byte)(b1 * or1 + b2 * or2);
		}

		#endregion

		#region 格式化图像

		public static bool CheckRenderImageFormatValid(Image image)
		{
			if (image.PixelFormat == PixelFormat.Format32bppArgb || image.PixelFormat == PixelFormat.Format32bppRgb) return true;
			return false;
		}

		/// <summary>
		/// 32-bit RGB and ARGB bitmaps come back as the same instance. 8-bit indexed ones are
		/// redrawn to premultiplied 32-bit, and any other format is redrawn onto a new 32-bit ARGB
		/// canvas.
		/// </summary>
		public static Bitmap FormatImage(Bitmap bmp)
		{
			if (bmp == null) return null;

			switch (bmp.PixelFormat)
			{
				case PixelFormat.Format32bppRgb:
					return bmp;

				case PixelFormat.Format8bppIndexed:
					var newBmp3 = Convert8BitTo32BitImage(bmp);
					return newBmp3;
			}

			if (bmp.PixelFormat == PixelFormat.Format32bppArgb) return bmp;

			var formatBmp = new Bitmap(bmp.Width, bmp.Height, PixelFormat.Format32bppArgb);
			var g = Graphics.FromImage(formatBmp);
			g.DrawImage(bmp, 0, 0, bmp.Width, bmp.Height);
			g.Dispose();
			return formatBmp;
		}

		/// <summary>
		/// Returns null when the file decodes to an Image that is not a Bitmap.
		/// </summary>
		public static Bitmap LoadBitmap(string fileName)
		{
			var originImg = Image.FromFile(fileName);
			var bmp = originImg as Bitmap;
			return bmp;
		}

		public static Bitmap Convert8BitTo32BitImage(Image image)
		{
			if (image.PixelFormat != PixelFormat.Format8bppIndexed) return null;

			var newBmp = new Bitmap(image.Width, image.Height, PixelFormat.Format32bppPArgb);
			var g = Graphics.FromImage(newBmp);
			g.DrawImage(image, 0, 0, image.Width, image.Height);
			return newBmp;
		}

		/// <summary>
		/// args[0] must be a byte array at least as long as imageData.
		/// </summary>
		private static void CopyImageData(byte[] imageData, params object[] args)
		{
			var destinationData = args[0] as byte[];
			for (var i = 0; i < imageData.Length; i++)
			{
				destinationData[i] = imageData[i];
			}
		}

		/// <summary>
		/// Copies each pixel's first byte, the blue channel, into the matching 8-bit index, writing
		/// only the first width bytes of each stride-long row. It then installs a 256-entry
		/// grayscale palette so that index n displays as gray n. The source must be 32-bit for the
		/// four-byte step to line up.
		/// </summary>
		public static Bitmap ConvertTo8BitImage(Bitmap bmp)
		{
			var buffer = new byte[bmp.Width * bmp.Height * 4];
			ReadImageData(bmp, CopyImageData, buffer);

			var rect = new Rectangle(0, 0, bmp.Width, bmp.Height);
			var newBmp = new Bitmap(rect.Width, rect.Height, PixelFormat.Format8bppIndexed);
			var data = newBmp.LockBits(rect, ImageLockMode.WriteOnly, PixelFormat.Format8bppIndexed);
			var ptr = data.Scan0;
			var length = data.Stride * rect.Height;
			var imageData = new byte[length];
			Marshal.Copy(ptr, imageData, 0, length);
			for (var y = 0; y < rect.Height; y++)
			{
				for (var x = 0; x < rect.Width; x++)
				{
					imageData[y * data.Stride + x] = buffer[(y * rect.Width + x) * 4];
				}
			}
			Marshal.Copy(imageData, 0, ptr, length);
			newBmp.UnlockBits(data);

			// The palette is fetched, edited and assigned back, because the Palette getter returns
			// a copy and edits to it alone do not reach the bitmap.
			var pal = newBmp.Palette;
			for (var i = 0; i < 256; i++)
			{
				pal.Entries[i] = Color.FromArgb(i, i, i);
			}
			newBmp.Palette = pal;

			return newBmp;
		}

		#endregion
	}
}
