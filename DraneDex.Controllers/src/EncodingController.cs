/*
 * Holds a process-wide current encoding, starting at code page 1251, replaceable by code page
 * number.
 */
using System.Text;

namespace DraneDex.Controllers
{
    public static class EncodingController
    {
        public const int DefaultEncodingCode = 1251;
        public static readonly Encoding DefaultEncoding = Encoding.GetEncoding(DefaultEncodingCode);
        public const int CyrillicEncodingCode = 1251;

        public static Encoding CurrentEncoding { get; set; } = DefaultEncoding;

        /// <summary>
        /// An unknown code page throws and leaves CurrentEncoding unchanged.
        /// </summary>
        public static void SetCurrentEncoding(int code) => CurrentEncoding = Encoding.GetEncoding(code);
    }
}
