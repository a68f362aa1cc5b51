namespace CsvImport.Csv
{
    /// <summary>
    /// Specifies how the <see cref="CsvReader"/> behaves when an exception occurs while parsing input.
    /// </summary>
    public enum ParseErrorAction
    {
        /// <summary>
        /// Raise the <see cref="CsvReader.ParseError"/> event, then try to recover if execution continues.
        /// </summary>
        RaiseEvent,

        /// <summary>
        /// Attempt to recover by advancing to the next line of input.
        /// </summary>
        AdvanceToNextLine,

        /// <summary>
        /// Throw an exception that describes the error.
        /// </summary>
        ThrowException
    }
}
