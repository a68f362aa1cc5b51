/*
 * Holds one life-cycle stage for a slide: start and end moments, a curve array sized to their
 * difference, the label link point, the name, and the line's opacity and RGB colour. Each
 * constructor sizes the curve array from the moments it sets; changing StartMoment or EndMoment
 * later leaves the array's length as it was.
 */
namespace NordeZo
{
    class LifeCycleStep
    {
        //moments
        private int _startMoment;
        public int StartMoment
        {
            get { return _startMoment; }
            set { _startMoment = value; }
        }
        private int _endMoment;
        public int EndMoment
        {
            get { return _endMoment; }
            set { _endMoment = value; }
        }

        private double[] _lifeCycleCurvePart;
        /// <summary>
        /// The setter takes any array, so its length need not equal EndMoment minus StartMoment.
        /// </summary>
        public double[] LifeCycleCurvePart
        {
            get { return _lifeCycleCurvePart; }
            set { _lifeCycleCurvePart = value; }
        }

        //расположение точки начала указателя
        private double[] _labelLinkPointCoordinates;
        public double[] LabelLinkPointCoordinates
        {
            get { return _labelLinkPointCoordinates; }
            set { _labelLinkPointCoordinates = value; }
        }

        //имя этапа жизненного цикла на слайде
        private string _name;
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        //характеристики линии этапа жизненного цикла
        //непрозрачность
        private byte _opacity;
        /// <summary>
        /// Opacity and the three colour channels are bytes, so each stays within 0 to 255.
        /// </summary>
        public byte Opacity
        {
            get { return _opacity; }
            set { _opacity = value; }
        }

        //цвет
        private byte _red;
        public byte Red
        {
            get { return _red; }
            set { _red = value; }
        }
        private byte _green;
        public byte Green
        {
            get { return _green; }
            set { _green = value; }
        }
        private byte _blue;
        public byte Blue
        {
            get { return _blue; }
            set { _blue = value; }
        }

        //конструкторы
        public LifeCycleStep()
        {
            _startMoment = 0; _endMoment = 0; 
            // Both moments are zero here, so the curve array has length 0, and the three label
            // coordinates start at 0.
            _lifeCycleCurvePart = new double[_endMoment - _startMoment];
            _labelLinkPointCoordinates = new double[3];
            _name = "";
        }

        public LifeCycleStep(int startMoment, int endMoment)
        {
            _startMoment = startMoment; 
            _endMoment = endMoment;
            // One element per moment in [start, end): moments 3 and 8 give 5 elements; an end
            // before the start gives a negative size and throws OverflowException.
            _lifeCycleCurvePart = new double[_endMoment - _startMoment];
            _labelLinkPointCoordinates = new double[3];
            _name = "";
        }

        public LifeCycleStep(int startMoment, int endMoment, string name)
        {
            _startMoment = startMoment; 
            _endMoment = endMoment;
            _lifeCycleCurvePart = new double[_endMoment - _startMoment];
            _labelLinkPointCoordinates = new double[3];
            _name = name;
        }

        public LifeCycleStep(int startMoment, int endMoment, string name, 
                             double[] labelLinkPointCoordinates)
        {
            _startMoment = startMoment;
            _endMoment = endMoment;
            _lifeCycleCurvePart = new double[_endMoment - _startMoment];
            // The caller's array is stored by reference, so later edits to it show through
            // LabelLinkPointCoordinates.
            _labelLinkPointCoordinates = labelLinkPointCoordinates;
            _name = name;
        }

    }
}
