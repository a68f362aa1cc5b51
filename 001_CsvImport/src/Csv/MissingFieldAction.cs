namespace CsvImport.Csv
{
    /// <summary>
    /// Options for what to do when a field is missing from an input line.
    /// </summary>
    public enum MissingFieldAction
    {
        /// <summary>
        /// Treat as a parse error.
        /// </summary>
        ParseError,

        /// <summary>
        /// Treat field as an empty string.
        /// </summary>
        ReplaceByEmpty,

        /// <summary>
        /// Treat field as a null reference.
        /// </summary>
        ReplaceByNull
    }
}
