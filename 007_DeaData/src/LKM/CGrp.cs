using System;
using System.Collections.Generic;

namespace LKM
{
    /// <summary>
    /// The units and variables of one data set, in the order of the data set's rows.
    /// </summary>
    internal class CGrp
    {
        private List<CTov> _tovs;
        private List<CVarDea> _prms;

        public CGrp(List<CTov> tovs, List<CVarDea> prms)
        {
            _tovs = tovs;
            _prms = prms;
        }

        public List<CTov> TovList() { return _tovs; }
        public int CountObj { get { return _tovs.Count; } }
        public int CountPrm { get { return _prms.Count; } }
        public CVarDea PrmItem(int inx) { return _prms[inx]; }
        public CTov TovItem(int inx) { return _tovs[inx]; }
    }
}
