/*
 * Pairs one numeric statistic with a Russian and an English description; each property reads or
 * writes its field directly with no checks.
 */
namespace RegressionStatistics {
    public class CStatParameter {
        private double _val;
        private string _description_rus;
        private string _description_eng;
        public double Value {
            get { return _val; }
            set { _val = value; }
        }
        public string DescriptionRus {
            get { return _description_rus; }
            set { _description_rus = value; }
        }
        public string DescriptionEng {
            get { return _description_eng; }
            set { _description_eng = value; }
        }
        /// <summary>
        /// Starts the value at 0.0 and both descriptions as empty strings rather than null.
        /// </summary>
        public CStatParameter() { _val = 0.0; _description_eng = ""; _description_rus = ""; }
    }
}
