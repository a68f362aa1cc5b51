using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace CsvImport.Csv
{
    /// <summary>
    /// Forward-only reader of delimited records. Quoted fields may hold the delimiter, line breaks
    /// and doubled quotes; unquoted values are trimmed; empty lines are skipped. A record with
    /// fewer fields than the first one is a parse error, extra fields are ignored.
    /// </summary>
    public class CsvReader : IDisposable
    {
        TextReader _reader;
        bool _hasHeaders;
        char _delimiter;
        bool _started;
        int _fieldCount = -1;
        long _currentRecordIndex = -1;
        string[] _fields;
        // A record read ahead by FieldCount and not yet made current.
        string[] _next;

        public CsvReader(TextReader reader, bool hasHeaders, char delimiter)
        {
            _reader = reader;
            _hasHeaders = hasHeaders;
            _delimiter = delimiter;
        }

        public int FieldCount
        {
            get
            {
                if (_fieldCount < 0 && _next == null)
                    _next = ReadRecord();
                return Math.Max(_fieldCount, 0);
            }
        }

        public string this[int field]
        {
            get { return _fields[field]; }
        }

        public bool Read()
        {
            string[] record = _next ?? ReadRecord();
            _next = null;
            if (record == null)
                return false;
            _fields = record;
            _currentRecordIndex++;
            return true;
        }

        public bool MoveTo(long record)
        {
            if (record < _currentRecordIndex)
                return false;
            while (_currentRecordIndex < record)
            {
                if (!Read())
                    return false;
            }
            return true;
        }

        public void Dispose()
        {
            _reader.Dispose();
        }

        private string[] ReadRecord()
        {
            if (!_started)
            {
                _started = true;
                if (_hasHeaders)
                {
                    List<string> headers = ReadFields();
                    if (headers != null)
                        _fieldCount = headers.Count;
                }
            }
            List<string> fields = ReadFields();
            if (fields == null)
                return null;
            if (_fieldCount < 0)
                _fieldCount = fields.Count;
            if (fields.Count < _fieldCount)
                throw new FormatException("Record " + (_currentRecordIndex + 1) + " has " + fields.Count + " fields, " + _fieldCount + " expected.");
            return fields.GetRange(0, _fieldCount).ToArray();
        }

        /// <summary>
        /// Reads the fields of the next non-empty line, or null at the end of the input.
        /// </summary>
        private List<string> ReadFields()
        {
            while (_reader.Peek() >= 0)
            {
                List<string> fields = new List<string>();
                StringBuilder sb = new StringBuilder();
                bool quoted = false;
                bool inQuotes = false;
                while (true)
                {
                    int c = _reader.Read();
                    if (inQuotes)
                    {
                        if (c < 0)
                            throw new FormatException("A quoted field is not closed.");
                        if (c != '"')
                            sb.Append((char)c);
                        else if (_reader.Peek() == '"')
                            sb.Append((char)_reader.Read());
                        else
                            inQuotes = false;
                    }
                    else if (c == '"' && !quoted && sb.ToString().Trim().Length == 0)
                    {
                        sb.Length = 0;
                        quoted = inQuotes = true;
                    }
                    else if (c == _delimiter)
                    {
                        fields.Add(quoted ? sb.ToString() : sb.ToString().Trim());
                        sb.Length = 0;
                        quoted = false;
                    }
                    else if (c < 0 || c == '\n' || c == '\r')
                    {
                        if (c == '\r' && _reader.Peek() == '\n')
                            _reader.Read();
                        fields.Add(quoted ? sb.ToString() : sb.ToString().Trim());
                        break;
                    }
                    else
                        sb.Append((char)c);
                }
                if (fields.Count > 1 || quoted || fields[0].Length > 0)
                    return fields;
            }
            return null;
        }
    }
}
