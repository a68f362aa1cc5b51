namespace NordeZo
{
    /// <summary>
    /// виды элементов в Rpt-колонке
    /// </summary>
    enum TypeColumns
    {
        ColumnTxt,
        ColumnDbl
    }

    /// <summary>
    /// Sequential values, not flags, so styles cannot be combined in one value.
    /// </summary>
    enum FontStyle
    {
        Normal,
        Bold,
        Italic,
        UnderLine
    }
}
