/*
 * Supplies the list delimiter and text encoding used to parse files.
 */
using System.Text;

namespace CsvImport
{
    public interface LocaleSettings
    {
        char ListDelim { get; }
        Encoding LocaleEncoding { get; }
    }
}
