namespace NordeZo.DeaVision
{
    /// <summary>
    /// Class for saving of DMU names
    /// </summary>
    public class DMUName
    {
        /// <summary>
        /// Empty strings from either constructor mean a name not yet set; only the one-argument
        /// constructor fills the input-file name.
        /// </summary>
        private string _shortName;  // short name of DMU with no units of measurement
        private string _inputName;    // name in the input file
        private string _compoundName;    // name with units of measurement

        public string ShortName
        {
            get { return _shortName; }
            set { _shortName = value; }
        }
        public string InputName
        {
            get { return _inputName; }
            set { _inputName = value; }
        }
        public string CompoundName
        {
            get { return _compoundName; }
            set { _compoundName = value; }
        }

        public DMUName()
        {
            _shortName = "";
            _inputName = "";
            _compoundName = "";
        }

        public DMUName(string inputName)
        {
            _shortName = "";
            _inputName = inputName;
            _compoundName = "";
        }
    }
}
