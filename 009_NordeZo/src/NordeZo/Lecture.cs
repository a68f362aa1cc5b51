/*
 * Keeps an ordered list of Slide items together with an ID, a name and an order number. Slides are
 * appended with Add and read back by zero-based index, and Count gives how many there are.
 */
using System.Collections.Generic;

namespace NordeZo
{
    class Lecture
    {
        List<Slide> _lst;

        public int ID { get; set; }
        public string Name { get; set; }
        public int Order { get; set; }

        public Lecture()
        {
            _lst = new List<Slide>();
        }
        public void Add(Slide sld)
        {
            _lst.Add(sld);
        }
        public int Count
        {
            get
            {
                return _lst.Count;
            }
        }
        public Slide this[int inx]
        {
            get
            {
                return _lst[inx];
            }
        }
    }
}
