/*
 * Holds one coefficient value with its Russian and English labels. The value starts at zero until
 * it is set, and CFunction.GetValueAt copies these values in list order.
 */
namespace RegressionModels
{
    public class CFunctionCoefficientInfo
    {
        private double _val;
        private string _descr_rus;
        private string _descr_eng;

        public double CoefficientValue
        {
            get { return _val; }
            set { _val = value; }
        }

        public string DescriptionRus
        {
            get { return _descr_rus; }
            set { _descr_rus = value; }
        }

        public string DescriptionEng
        {
            get { return _descr_eng; }
            set { _descr_eng = value; }
        }

        public CFunctionCoefficientInfo()
        {
            _val = 0;
            _descr_rus = "";
            _descr_eng = "";
        }
    }
}
