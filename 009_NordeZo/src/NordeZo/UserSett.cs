/*
 * Holds one user's display and calculation choices as get/set properties over private fields, with
 * defaults set in the constructor. Nothing is checked or derived: every setter stores the value as
 * given.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DEA;

namespace NordeZo {
    public class UserSett {
        private bool _showDmuLongNames;
        private ToolForObjectName _objectNameView;
        private DeaInputOrOutput _InOut;
        private List<bool> _lectureChoice;
        private List<bool> _dmuChoice;

        private CalcStrategy _malmCalcStrategy;
        private int _malmInxBasePeriod;
        private int _malmNewPeriodShiftValue;

        /// <summary>
        /// Defaults are long names shown, names automatic as symbols, the output side, the
        /// adjacent-base strategy with a shift of 1, and base period index 0. Both choice lists
        /// stay null until assigned.
        /// </summary>
        public UserSett() {
            _showDmuLongNames = true;
            _objectNameView   = ToolForObjectName.AutoAsSymbols;
            _InOut            = DeaInputOrOutput.Output;

            _malmCalcStrategy = CalcStrategy.AdjacentBase;
            _malmNewPeriodShiftValue = 1;
            _malmInxBasePeriod = 0;
        }

        /// <summary>
        /// A read-only view of the field LectChoice sets, so a list assigned there comes back here.
        /// </summary>
        public List<bool> LectureChoice {
            get { return _lectureChoice; }
        }

        public DeaInputOrOutput InOut {
            get { return _InOut; }
            set { _InOut = value; }
        }

        public bool ShowDmuLongNames {
            get { return _showDmuLongNames; }
            set { _showDmuLongNames = value; }
        }

        public ToolForObjectName ObjectNameView {
            get { return _objectNameView; }
            set { _objectNameView = value; }
        }

        /// <summary>
        /// Null until assigned. The getter hands back the stored list itself, so a caller's changes
        /// to it show here.
        /// </summary>
        public List<bool> ChoisDmu {
            get { return _dmuChoice; }
            set { _dmuChoice = value; }
        }

        public List<bool> LectChoice {
            get { return _lectureChoice; }
            set { _lectureChoice = value; }
        }

        public CalcStrategy MalmCalcMethod {
            get { return _malmCalcStrategy; }
            set { _malmCalcStrategy = value; }
        }

        public Int32 InxBasePeriod {
            get { return _malmInxBasePeriod; }
            set { _malmInxBasePeriod = value; }
        }

        public Int32 NewPeriodShiftValue {
            get { return _malmNewPeriodShiftValue; }
            set { _malmNewPeriodShiftValue = value; }
        }
    }
}
