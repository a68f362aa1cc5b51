/*
 * Pairs a Point2D list with a Rib2D list; both start null and callers set and share them.
 */
using System.Collections.Generic;

namespace PackagesLib
{
    public class Polygon2D
    {
        private List<Point2D> _points;
        private List<Rib2D> _ribs;
        public List<Point2D> Points
        {
            get { return _points; }
            set { _points = value; }
        }
        public List<Rib2D> Ribs
        {
            get { return _ribs; }
            set { _ribs = value; }
        }
    }
}
