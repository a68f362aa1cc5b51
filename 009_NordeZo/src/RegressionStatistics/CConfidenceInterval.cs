/*
 * Holds a confidence interval as a lower and an upper CStatParameter.
 */
namespace RegressionStatistics
{
    /// <summary>
    /// доверительный интервал (нижняя и верхняя границы)
    /// </summary>
    public class CConfidenceInterval
    {
        CStatParameter _lower_bound;
        public CStatParameter LowerBound
        {
            get { return _lower_bound; }
            set { _lower_bound = value; }
        }

        CStatParameter _upper_bound;
        public CStatParameter UpperBound
        {
            get { return _upper_bound; }
            set { _upper_bound = value; }
        }

        /// <summary>
        /// Both bounds start as new CStatParameter objects, so reading either one before it is set
        /// gives an object, not null.
        /// </summary>
        public CConfidenceInterval()
        {
            _lower_bound = new CStatParameter();
            _upper_bound = new CStatParameter();
        }
    }
}
