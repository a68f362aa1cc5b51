/*
 * Stores a point as a coordinate array that callers read and replace directly.
 */
namespace PackagesLib
{
    public class Point2D
    {
        private double[] _coords;

        public double[] Coordinates
        {
            get { return _coords; }
            set { _coords = value; }
        }
    }
}
