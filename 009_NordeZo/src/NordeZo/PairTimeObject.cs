namespace NordeZo
{
    using System;
    using System.Linq;

    /// <summary>
    /// The map from Malmquist DMUs to user labels for DMUs.
    /// </summary>
    public class PairTimeObject
    {
        /// <summary>
        /// Index of the associated real DMU in DEA configuration.
        /// </summary>
        private int _inxDmuInSourceDea;

        /// <summary>
        /// Index of the tied Malmquist DMU in the total Malmquist configuration accounting for time period duplicates.
        /// </summary>
        private int _inxUniqueDmu;

        /// <summary>
        /// Name of the tied DMU in DEA configuration.
        /// </summary>
        private string _dmuNameInSourceDea;

        /// <summary>
        /// Current time interval name.
        /// </summary>
        private string _timePeriodName;

        /// <summary>
        /// Name for Malmquist DMU.
        /// </summary>
        private string _dmuName;
            
        /// <summary>
        /// Initializes a new instance of the PairTimeObject class.
        /// </summary>
        public PairTimeObject()
        {
            // -1 means the index is not yet assigned, and an empty string means the name is not
            // yet set.
            _inxDmuInSourceDea = -1;
            _inxUniqueDmu = -1;
            _timePeriodName = "";
            _dmuName = "";
            _dmuNameInSourceDea = "";
        }

        /// <summary>
        /// Initializes a new instance of the PairTimeObject class.
        /// </summary>
        /// <param name="inxDmuInSourceDea"> The index of Malmquist DMU in source DEA configuration.</param>
        /// <param name="dmuNameInSourceDea"> The name Malmquist DMU in source DEA configuration.</param>
        public PairTimeObject(int inxDmuInSourceDea, string dmuNameInSourceDea)
        {
            _inxDmuInSourceDea = inxDmuInSourceDea;
            // The unique index is left unassigned; it is set later through InxUniqueDmu.
            _inxUniqueDmu = -1;
            _dmuNameInSourceDea = dmuNameInSourceDea;
            _timePeriodName = "";
            _dmuName = "";
        }

        /// <summary>
        /// The index of Malmquist DMU in source DEA configuration.
        /// </summary>
        public int InxDmuInSourceDea
        {
            get
            {
                return _inxDmuInSourceDea;
            }

            set
            {
                _inxDmuInSourceDea = value;
            }
        }

        /// <summary>
        /// The DMU index in the pair-to total Malmquist configuration.
        /// </summary>
        public int InxUniqueDmu
        {
            get
            {
                return _inxUniqueDmu;
            }

            set
            {
                _inxUniqueDmu = value;
            }
        }

        /// <summary>
        /// Current time interval.
        /// </summary>
        public string TimePeriodName
        {
            get
            {
                return _timePeriodName;
            }

            set
            {
                _timePeriodName = value;
            }
        }

        /// <summary>
        /// Malmquist DMU name.
        /// </summary>
        public string DmuNameInSourceDea
        {
            get
            {
                return _dmuNameInSourceDea;
            }

            set
            {
                _dmuNameInSourceDea = value;
            }
        }

        /// <summary>
        /// Pure DMU name.
        /// </summary>
        public string PureDmuName
        {
            get
            {
                // PureDmuName is backed by _dmuName.
                return _dmuName;
            }

            set
            {
                _dmuName = value;
            }
        }
        
        /// <summary>
        /// This function copies PairTimeObject class instance.
        /// </summary>
        /// <param name="pairTimeObject">The exit PairTimeObject</param>
        public void CopyTo(PairTimeObject pairTimeObject)
        {
            // All five fields of the target are overwritten. The target must be non-null.
            pairTimeObject.DmuNameInSourceDea = _dmuNameInSourceDea;
            pairTimeObject.InxDmuInSourceDea = _inxDmuInSourceDea;
            pairTimeObject.InxUniqueDmu = _inxUniqueDmu;
            pairTimeObject.PureDmuName = _dmuName;
            pairTimeObject.TimePeriodName = _timePeriodName;
        }
    }
}
