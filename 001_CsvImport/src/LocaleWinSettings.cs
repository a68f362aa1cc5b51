using System.Globalization;
using System.Text;

namespace CsvImport
{
    /// <summary>
    /// Locale settings taken from the current culture and the system's default encoding.
    /// </summary>
    public class LocaleWinSettings : LocaleSettings
    {
        public char ListDelim { get { return CultureInfo.CurrentCulture.TextInfo.ListSeparator[0]; } }
        public Encoding LocaleEncoding { get { return Encoding.Default; } }
    }
}
