/*
 * Tests for numeric types and wraps BinaryFormatter: it makes a deep copy by serializing to memory
 * and reading back, and it builds a string form in which each serialized byte becomes one char in
 * the range 0 to 255. DeserializeFromString reverses SerializeToString by cutting each char back
 * to its low byte, so only strings produced that way decode.
 */
namespace MivaTro.Enterprise.Infrastructure.Extensions
{
    using System.IO;
    using System.Runtime.Serialization.Formatters.Binary;
    using System.Text;

    public static class ObjectExtensions
    {
        public static bool IsNumeric(this object value)
        {
            // Only boxed built-in numeric types count; null, char and bool give false.
            return value is sbyte
                || value is byte
                || value is short
                || value is ushort
                || value is int
                || value is uint
                || value is long
                || value is ulong
                || value is float
                || value is double
                || value is decimal;
        }

        public static T CloneThroughSerialization<T>(this T value)
        {
            var formatter = new BinaryFormatter();
            using (var stream = new MemoryStream())
            {
                // Every object in the graph must be serializable, or Serialize throws.
                formatter.Serialize(stream, value);
                // Rewinds the stream, because Deserialize reads from the current position, which
                // is the end after writing.
                stream.Position = 0;

                return (T)formatter.Deserialize(stream);
            }
        }

        public static T DeserializeFromString<T>(this string text)
        {
            var formatter = new BinaryFormatter();
            var data = new byte[text.Length];
            for (var i = 0; i < text.Length; ++i)
            {
                data[i] = (byte)text[i];
            }

            using (var stream = new MemoryStream(data))
            {
                var deserialized = formatter.Deserialize(stream);
                // A stream that holds some other type yields default(T) instead of an invalid
                // cast.
                return (deserialized is T) ? (T)deserialized : default(T);
            }
        }

        public static string SerializeToString(this object value)
        {
            var formatter = new BinaryFormatter();
            using (var stream = new MemoryStream())
            {                
                formatter.Serialize(stream, value);
                var data = stream.ToArray();

                var text = new StringBuilder(data.Length);
                for (var i = 0; i < data.Length; ++i)
                {
                    text.Append((char)data[i]);
                }

                return text.ToString();
            }
        }
    }
}
