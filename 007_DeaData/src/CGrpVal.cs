/*
 * Holds one group's parameter values in a dictionary keyed by object ID and parameter ID.
 * Index-based lookups first resolve the object and parameter through the wrapped group to get
 * their IDs, then build the same key used when values were added. A pair with no entry yields a
 * new zero-valued CPrmVal that is not stored, so ReplaceNullVals and createLst never see it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LKM;

namespace DeaData
{
    internal class CGrpVal
    {
        private CGrp _grp;
        private Dictionary<string, CPrmVal> _valCol;

        public CGrpVal(CGrp grp)
        {
            _grp = grp;
            _valCol = new Dictionary<string, CPrmVal>();
        }

        public List<CPrmVal> createLst()
        {
            // List order is the dictionary's enumeration order, not the group's object or
            // parameter order.
            var lst = new List<CPrmVal>(_valCol.Count);
            foreach (var i in _valCol)
            {
                lst.Add(i.Value);
            };
            return lst;
        }
        public bool ReplaceNullVals()
        {
            CPrmVal prmVal;
            var isrepl = false;
            foreach (var i in _valCol)
            {
                prmVal = i.Value;
                // Any stored value within 1e-14 of zero, such as -1e-15, becomes 0.001; the result
                // is true if at least one value changed.
                if (Math.Abs(prmVal.Val) < 1e-14)
                {
                    prmVal.Val = 0.001;
                    isrepl = true;
                }
            }
            return isrepl;
        }

        public CPrmVal Add(int idObj, int idPrm, double val)
        {
            var prmVal = new CPrmVal(idObj, idPrm, val);
            // Object 3 with parameter 12 gives key "3_12"; adding the same pair twice makes
            // Dictionary.Add throw.
            var key = idObj.ToString() + "_" + idPrm.ToString();
            _valCol.Add(key, prmVal);
            return prmVal;
        }
        // properties
        public CGrp refGrp { get { return _grp; } }

        public List<CTov> TovList()
        {
            return _grp.TovList();
        }
        public int CountObj { get { return _grp.CountObj; } }
        public int CountPrm { get { return _grp.CountPrm; } }
        public CVarDea PrmItem(int inx) { return _grp.PrmItem(inx); }
        public CTov TovItem(int inx) { return _grp.TovItem(inx); }

        public CPrmVal getVal(int inxObj, int inxPrm)
        {
            CTov tov = _grp.TovItem(inxObj);
            CVarDea dea = _grp.PrmItem(inxPrm);

            // Translates positions into IDs, so a value is found only if it was added under the
            // IDs of the object and parameter at those indices.
            CPrmVal val = prmByID(tov.ID, dea.ID);
            return val;
        }
        public CPrmVal prmByID(int idObj, int idPrm)
        {
            var key = idObj.ToString() + "_" + idPrm.ToString();
            if (_valCol.ContainsKey(key))
            {
                return _valCol[key];
            };
            // потому что в КОЛЛЕКЦИИ могут не быть нулевых записей
            return new CPrmVal(idObj, idPrm, 0.0);
        }

    }
}
