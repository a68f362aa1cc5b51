/*
 * Groups a slide's steps and reports with its axis captions and order; steps are read through
 * Count and the indexer, reports through CountRpt and getRpt.
 */
using System.Collections.Generic;

namespace NordeZo
{
    /// <summary>
    /// слайд - набор шагов и отчетов
    /// </summary>
    class Slide
    {
        private List<Step> _lst;
        private List<Rpt> _rpts;

        public int ID { get; set; }
        public string Name { get; set; }
        public string XAxis { get; set; }
        public string YAxis { get; set; }
        public string ZAxis { get; set; }
        public int Order { get; set; }

        public Slide()
        {
            _lst = new List<Step>();
            _rpts = new List<Rpt>();
        }

        /// <summary>
        /// Steps keep the order they are added in, which is the order the indexer returns;
        /// duplicates are kept.
        /// </summary>
        public void Add(Step stp)
        {
            _lst.Add(stp);
        }

        public void AddRpt(Rpt rpt)
        {
            _rpts.Add(rpt);
        }

        public int Count
        {
            get { return _lst.Count; }
        }

        public int CountRpt
        {
            get { return _rpts.Count; }
        }

        /// <summary>
        /// An index outside 0 to Count - 1 throws ArgumentOutOfRangeException from List.
        /// </summary>
        public Step this[int inx]
        {
            get { return _lst[inx]; }
        }

        public Rpt getRpt(int inx)
        {
            return _rpts[inx];
        }
    }
}
