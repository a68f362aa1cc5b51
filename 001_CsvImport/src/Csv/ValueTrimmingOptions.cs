using System;

namespace CsvImport.Csv
{
    /// <summary>
    /// Options for white space trimming.
    /// </summary>
    [Flags]
    public enum ValueTrimmingOptions
    {
        /// <summary>
        /// Don't trim white space around values.
        /// </summary>
        None = 0,

        /// <summary>
        /// Trim white space around unquoted values only.
        /// </summary>
        UnquotedOnly = 1,

        /// <summary>
        /// Trim white space around quoted values only.
        /// </summary>
        QuotedOnly = 2,

        /// <summary>
        /// Trim white space around quoted and unquoted values.
        /// </summary>
        All = UnquotedOnly | QuotedOnly
    }
}
