/*
 * Typed wrappers over a WinForms IDataObject that look up the stored data by the CLR type of T.
 */
using System.Windows.Forms;

namespace MivaTro.Enterprise.Infrastructure.Extensions
{
    public static class DataObjectExtensions
    {
        public static T GetData<T>(this IDataObject data)
        {
            // Any failure, such as a failed cast, yields default(T) instead of throwing.
            try
            {
                return (T) data.GetData(typeof (T));
            }
            catch
            {
                return default(T);
            }
        }

        public static bool GetDataPresent<T>(this IDataObject data)
        {
            return data.GetDataPresent(typeof (T));
        }
    }
}
