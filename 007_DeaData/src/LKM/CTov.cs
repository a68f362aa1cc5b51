using System;

namespace LKM
{
    /// <summary>
    /// A unit (DMU) of the data set.
    /// </summary>
    internal class CTov
    {
        private int _id;
        private string _name;
        private bool _isAnalisable;

        public CTov(int id, string name)
        {
            _id = id;
            _name = name;
        }

        public int ID { get { return _id; } }
        public string Name { get { return _name; } }
        public bool IsAnalisable
        {
            get { return _isAnalisable; }
            set { _isAnalisable = value; }
        }
    }

    /// <summary>
    /// A variable of the data set: IsCtrl when it takes part in the calculation, IsOut when it is
    /// an output.
    /// </summary>
    internal class CVarDea
    {
        private int _id;
        private string _name;
        private bool _isCtrl;
        private bool _isOut;

        public CVarDea(int id, string name, bool isCtrl, bool isOut)
        {
            _id = id;
            _name = name;
            _isCtrl = isCtrl;
            _isOut = isOut;
        }

        public int ID { get { return _id; } }
        public string Name { get { return _name; } }
        public bool IsCtrl { get { return _isCtrl; } }
        public bool IsOut { get { return _isOut; } }
    }

    /// <summary>
    /// The value of one variable for one unit.
    /// </summary>
    internal class CPrmVal
    {
        private int _idObj;
        private int _idPrm;
        private double _val;

        public CPrmVal(int idObj, int idPrm, double val)
        {
            _idObj = idObj;
            _idPrm = idPrm;
            _val = val;
        }

        public double Val
        {
            get { return _val; }
            set { _val = value; }
        }
    }

    /// <summary>
    /// Result of DeaCalcForLect.ValidateParams.
    /// </summary>
    internal enum ParamOut { AllOut, AllInput, ParamsOK }
}
