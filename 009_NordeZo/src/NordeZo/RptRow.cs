/*
 * Report column rows carry an ID, a position index and a value typed as object, which each
 * subclass stores as text or as a double.
 */
namespace NordeZo
{
    /// <summary>
    /// строка Rpt-колонки
    /// </summary>
    abstract class RptRow
    {
        public abstract object Val { get; set; }

        public int ID { get; set; }
        public int Inx { get; set; }
    }

    /// <summary>
    /// текстовая строка Rpt-колонки
    /// </summary>
    class RptRowTxt : RptRow
    {
        private string _txt;
        public override object Val
        {
            get { return _txt; }
            set { _txt = (string)value; }
        }
    }

    /// <summary>
    /// числовая строка Rpt-колонки
    /// </summary>
    class RptRowDbl : RptRow
    {
        private double _dbl;
        public override object Val
        {
            get { return _dbl; }
            // The cast unboxes, so only a boxed double is accepted; a boxed int such as 5 throws
            // InvalidCastException.
            set { _dbl = (double)value; }
        }
    }
}
