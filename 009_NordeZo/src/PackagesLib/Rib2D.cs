/*
 * Describes a segment by two Point2D references, stored as given, so ribs can share point
 * instances.
 */
namespace PackagesLib
{
    public class Rib2D
    {
        private Point2D _startPoint;
        private Point2D _endPoint;

        public Point2D StartPoint
        {
            get { return _startPoint; }
            set { _startPoint = value; }
        }

        public Point2D EndPoint
        {
            get { return _endPoint; }
            set { _endPoint = value; }
        }
    }
}
