/*
 * Loads a delimited text file into a two-dimensional string table, taking the delimiter and
 * encoding from Windows locale settings. parseFile opens a new reader on each call.
 * parseFileToString calls it twice: the first pass counts records, and the second copies fields
 * into a table whose column count comes from that second reader.
 */
using System.Text;
using System.IO;
using CsvImport.Csv;

namespace CsvImport
{
    public class ImportController
    {
        LocaleSettings _sett;
        string _filename;

        public ImportController(string filename)
        {
            _filename = filename;
            _sett = new LocaleWinSettings();
        }

        /// <summary>
        /// The caller owns the returned reader and must dispose it.
        /// </summary>
        public CsvReader parseFile()
        {
            Encoding myEncoding = _sett.LocaleEncoding;
            char delim = _sett.ListDelim;

            // A byte order mark in the file overrides the locale encoding.
            StreamReader sr = new StreamReader(_filename, myEncoding, true);
            CsvReader csv = new CsvReader(sr, false, delim);
            return csv;
        }

        public string[,] parseFileToString()
        {
            int length = 0;
            using (var counter = parseFile())
            {
                while (counter.Read())
                {
                    length++;
                }
            }
            using (CsvReader csv = parseFile())
            {
                string[,] strTable = new string[length, csv.FieldCount];
                for (int i = 0; i < length ; i++)
                {
                    csv.MoveTo(i);
                    for (int j = 0; j < csv.FieldCount; j++)
                    {
                        strTable[i,j] = csv[j];
                    }
                }
                return strTable;
            }
        }
    }
}
