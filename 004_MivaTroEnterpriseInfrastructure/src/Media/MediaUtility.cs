using System;
using System.Drawing;
using System.IO;

namespace MivaTro.Enterprise.Infrastructure.Media
{
	public static class MediaUtility
	{
		/// <summary>
		/// Loads an image without keeping the file locked. A .tga file is decoded here, every other
		/// format by System.Drawing. Gives null when the file cannot be read as an image.
		/// </summary>
		public static Image GetImage(string file)
		{
			try
			{
				var bytes = File.ReadAllBytes(file);

				if (string.Equals(Path.GetExtension(file), ".tga", StringComparison.OrdinalIgnoreCase))
				{
					return ReadTga(bytes);
				}

				using (var stream = new MemoryStream(bytes))
				using (var image = Image.FromStream(stream))
				{
					return new Bitmap(image);
				}
			}
			catch (Exception)
			{
				return null;
			}
		}

		/// <summary>
		/// Reads colour-mapped (1, 9), true-colour (2, 10) and grey (3, 11) images of 8, 16, 24 or 32
		/// bits, raw or run-length encoded; the descriptor's bits 4 and 5 give the first pixel's corner.
		/// </summary>
		private static Bitmap ReadTga(byte[] data)
		{
			int idLength = data[0];
			var colorMapType = (ColorMapType) data[1];
			int imageType = data[2];
			int mapFirst = BitConverter.ToUInt16(data, 3);
			int mapLength = BitConverter.ToUInt16(data, 5);
			int mapEntryBytes = (data[7] + 7)/8;
			int width = BitConverter.ToUInt16(data, 12);
			int height = BitConverter.ToUInt16(data, 14);
			int pixelBytes = (data[16] + 7)/8;
			var horizontal = (HorizontalTransferOrder) Utilities.GetBits(data[17], 4, 1);
			var vertical = (VerticalTransferOrder) Utilities.GetBits(data[17], 5, 1);

			if (imageType == 0 || (imageType & ~8) > 3)
			{
				throw new NotSupportedException("TGA image type " + imageType);
			}

			var position = 18 + idLength;
			var colorMap = new Color[colorMapType == ColorMapType.COLOR_MAP_INCLUDED ? mapFirst + mapLength : 0];

			for (var i = mapFirst; i < colorMap.Length; i++, position += mapEntryBytes)
			{
				colorMap[i] = ReadColor(data, position, mapEntryBytes, false);
			}

			var grey = (imageType & 3) == 3;
			var mapped = (imageType & 3) == 1;
			var pixels = new Color[width*height];
			var count = 0;

			while (count < pixels.Length)
			{
				var runLength = 1;
				var packetType = RLEPacketType.RAW;

				if (imageType > 8)
				{
					packetType = (RLEPacketType) Utilities.GetBits(data[position], 7, 1);
					runLength = Utilities.GetBits(data[position++], 0, 7) + 1;
				}

				for (var i = 0; i < runLength && count < pixels.Length; i++)
				{
					pixels[count++] = mapped
						? colorMap[data[position] + (pixelBytes > 1 ? data[position + 1] << 8 : 0)]
						: ReadColor(data, position, pixelBytes, grey);

					if (packetType == RLEPacketType.RAW || i == runLength - 1)
					{
						position += pixelBytes;
					}
				}
			}

			var bitmap = new Bitmap(width, height);

			for (var i = 0; i < pixels.Length; i++)
			{
				int x = i%width, y = i/width;
				bitmap.SetPixel(horizontal == HorizontalTransferOrder.LEFT ? width - 1 - x : x,
					vertical == VerticalTransferOrder.TOP ? y : height - 1 - y, pixels[i]);
			}

			return bitmap;
		}

		/// <summary>
		/// Pixels are stored blue, green, red, alpha; 16 bits hold 5-5-5 with one alpha bit.
		/// </summary>
		private static Color ReadColor(byte[] data, int position, int bytes, bool grey)
		{
			switch (bytes)
			{
				case 1:
					return grey ? Color.FromArgb(data[position], data[position], data[position]) : Color.Empty;
				case 2:
					var color = Utilities.GetColorFrom2Bytes(data[position + 1], data[position]);
					return Color.FromArgb(255, color);
				case 3:
					return Color.FromArgb(data[position + 2], data[position + 1], data[position]);
				default:
					return Color.FromArgb(data[position + 3], data[position + 2], data[position + 1], data[position]);
			}
		}
	}
}
