// The pictures and videos of the social services stand-in (see ServiceStandIn.cs): any address
// that ends in .png, .jpg, .jpeg or .gif (Twitter's :large and :small suffixes allowed) gets a
// picture drawn for it, and .avi, .mp4 or .mov gets a short uncompressed AVI movie. A size in the
// name (goal_640x360.png) sets the size; pictures are otherwise 100x100 (48x48 for _normal
// avatars) and movies 160x120.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace SocialServices
{
    public partial class ServiceStandIn
    {
        private const int MovieFrames = 10;

        /// <summary>The size that an address names, e.g. 640x360 in goal_640x360.png.</summary>
        private static Size Size(string url)
        {
            var match = Regex.Match(url ?? string.Empty, @"(\d{1,4})x(\d{1,4})");
            if (match.Success)
            {
                return new Size(Math.Max(1, int.Parse(match.Groups[1].Value)), Math.Max(1, int.Parse(match.Groups[2].Value)));
            }

            bool movie = Regex.IsMatch(url ?? string.Empty, @"\.(avi|mp4|mov)$", RegexOptions.IgnoreCase);
            return movie ? new Size(160, 120) : (url ?? string.Empty).Contains("_normal") ? new Size(48, 48) : new Size(100, 100);
        }

        private static bool Media(string file, string extension, Reply reply)
        {
            switch (extension)
            {
                case ".png":
                    Draw(file, Size(file), ImageFormat.Png, "image/png", reply);
                    return true;
                case ".jpg":
                case ".jpeg":
                    Draw(file, Size(file), ImageFormat.Jpeg, "image/jpeg", reply);
                    return true;
                case ".gif":
                    Draw(file, Size(file), ImageFormat.Gif, "image/gif", reply);
                    return true;
                case ".avi":
                case ".mp4":
                case ".mov":
                    // An .mp4 or .mov address still gets AVI bytes under the type video/avi here,
                    // whereas a real media host sends MPEG-4 or QuickTime data under its own
                    // content type.
                    reply.ContentType = "video/avi";
                    reply.Body = Movie(file, Size(file));
                    return true;
            }

            return false;
        }

        /// <summary>A Graph profile picture: /id/picture?width=w&amp;height=h.</summary>
        private static void Picture(string id, int width, int height, Reply reply)
        {
            // The JPEG is sent as the reply body itself, while Graph's picture edge by default
            // answers with a redirect to the image.
            Draw(id, new Size(width, height), ImageFormat.Jpeg, "image/jpeg", reply);
        }

        /// <summary>A picture in a colour taken from the name, with the name written on it.</summary>
        private static void Draw(string name, Size size, ImageFormat format, string contentType, Reply reply)
        {
            using (var bitmap = new Bitmap(size.Width, size.Height))
            using (var graphics = Graphics.FromImage(bitmap))
            using (var stream = new MemoryStream())
            {
                // Every picture is a flat colour with its name written on it, not the posted photo
                // that a real service would return.
                graphics.Clear(Colour(name));
                using (var font = new Font(FontFamily.GenericSansSerif, Math.Max(6, Math.Min(size.Width, size.Height) / 8)))
                {
                    graphics.DrawString(name, font, Brushes.White, new RectangleF(0, 0, size.Width, size.Height));
                }

                bitmap.Save(stream, format);
                reply.ContentType = contentType;
                reply.Body = stream.ToArray();
            }
        }

        private static Color Colour(string name)
        {
            string hash = Sign(name);
            return Color.FromArgb(Convert.ToInt32(hash.Substring(0, 2), 16) % 160 + 40, Convert.ToInt32(hash.Substring(2, 2), 16) % 160 + 40,
                                  Convert.ToInt32(hash.Substring(4, 2), 16) % 160 + 40);
        }

        /// <summary>
        /// An uncompressed 24-bit AVI of MovieFrames frames at 10 per second, a bar moving across
        /// the name's colour.
        /// </summary>
        private static byte[] Movie(string name, Size size)
        {
            int stride = (size.Width * 3 + 3) / 4 * 4;
            int frameSize = stride * size.Height;
            var colour = Colour(name);
            var stream = new MemoryStream();
            var writer = new BinaryWriter(stream);

            Chunk(writer, "RIFF", "AVI ", () =>
            {
                Chunk(writer, "LIST", "hdrl", () =>
                {
                    Chunk(writer, "avih", null, () =>
                    {
                        foreach (int value in new[] { 100000, frameSize * 10, 0, 0x10, MovieFrames, 0, 1, frameSize, size.Width, size.Height, 0, 0, 0, 0 })
                        {
                            writer.Write(value);
                        }
                    });
                    Chunk(writer, "LIST", "strl", () =>
                    {
                        Chunk(writer, "strh", null, () =>
                        {
                            writer.Write(Encoding.ASCII.GetBytes("vidsDIB "));
                            foreach (int value in new[] { 0, 0, 0, 1, 10, 0, MovieFrames, frameSize, -1, 0 })
                            {
                                writer.Write(value);
                            }

                            writer.Write((short)0);
                            writer.Write((short)0);
                            writer.Write((short)size.Width);
                            writer.Write((short)size.Height);
                        });
                        Chunk(writer, "strf", null, () =>
                        {
                            writer.Write(40);
                            writer.Write(size.Width);
                            writer.Write(size.Height);
                            writer.Write((short)1);
                            writer.Write((short)24);
                            foreach (int value in new[] { 0, frameSize, 0, 0, 0, 0 })
                            {
                                writer.Write(value);
                            }
                        });
                    });
                });

                Chunk(writer, "LIST", "movi", () =>
                {
                    for (int frame = 0; frame < MovieFrames; frame++)
                    {
                        Chunk(writer, "00db", null, () =>
                        {
                            int bar = size.Width * frame / MovieFrames;
                            var row = new byte[stride];
                            for (int x = 0; x < size.Width; x++)
                            {
                                bool white = x >= bar && x < bar + Math.Max(1, size.Width / 10);
                                row[x * 3] = white ? (byte)255 : colour.B;
                                row[x * 3 + 1] = white ? (byte)255 : colour.G;
                                row[x * 3 + 2] = white ? (byte)255 : colour.R;
                            }

                            for (int y = 0; y < size.Height; y++)
                            {
                                writer.Write(row);
                            }
                        });
                    }
                });

                Chunk(writer, "idx1", null, () =>
                {
                    for (int frame = 0; frame < MovieFrames; frame++)
                    {
                        writer.Write(Encoding.ASCII.GetBytes("00db"));
                        writer.Write(0x10);
                        writer.Write(4 + frame * (frameSize + 8));
                        writer.Write(frameSize);
                    }
                });
            });

            writer.Flush();
            return stream.ToArray();
        }

        /// <summary>A RIFF chunk: its id, its size once the body is written, an optional list type.</summary>
        private static void Chunk(BinaryWriter writer, string id, string type, Action body)
        {
            writer.Write(Encoding.ASCII.GetBytes(id));
            writer.Write(0);
            long start = writer.BaseStream.Position;
            if (type != null)
            {
                writer.Write(Encoding.ASCII.GetBytes(type));
            }

            body();
            long end = writer.BaseStream.Position;
            writer.BaseStream.Position = start - 4;
            writer.Write((int)(end - start));
            writer.BaseStream.Position = end;
            if ((end - start) % 2 == 1)
            {
                writer.Write((byte)0);
            }
        }
    }
}
