/*
 * Holds points in the order they were added, together with an ID, a name, separate A, R, G and B
 * bytes, and a float W. Points can only be appended with Add and read by index.
 */
using System.Collections.Generic;

namespace NordeZo
{
    class LordarioObj
    {
        List<LordarioObjPoint> _lst;

        public int ID { get; set; }
        public string Name { get; set; }
        public byte A { get; set; }
        public byte R { get; set; }
        public byte G { get; set; }
        public byte B { get; set; }
        public float W { get; set; }

        public LordarioObj()
        {
            _lst = new List<LordarioObjPoint>();
        }

        public void Add(LordarioObjPoint pt)
        {
            _lst.Add(pt);
        }

        public int Count
        {
            get { return _lst.Count; }
        }

        public LordarioObjPoint this[int inx]
        {
            // An index outside 0 to Count-1 throws ArgumentOutOfRangeException from the list.
            get { return _lst[inx]; }
        }
    }
}
