using System;

namespace PackagesLib
{
    /// <summary>
    /// A frontier point with three coordinates (x, y, z); IndexOfDMU is -1 when no unit is
    /// attached.
    /// </summary>
    public class CPolyVertex
    {
        private int     _indexOfDmu;
        private double[] _coords;
        private Orientation _vertOrient;
        private double  _angleWithX;
        private double  _distToZero;
        private string  _text;

        #region Свойства
        /// <summary>
        /// Property. text
        /// </summary>
        public string Text
        {
            get { return _text; }
            set { _text = value; }
        }

        /// <summary>
        /// Property. Coordinates
        /// </summary>
        public double[] Coordinates
        {
            get { return _coords; }
            set { _coords = value; }
        }

        public Orientation VertexOrientation
        {
            get { return _vertOrient; }
            set { _vertOrient = value; }
        }

        public double AngleWithX
        {
            get { return _angleWithX; }
            set { _angleWithX = value; }
        }

        public double DistanceToZero
        {
            get { return _distToZero; }
            set { _distToZero = value; }
        }

        public int IndexOfDMU
        {
            get { return _indexOfDmu; }
            set { _indexOfDmu = value; }
        }
        #endregion
        
        /// <summary>
        /// Standart constructor
        /// </summary>
        public CPolyVertex()
        {
            this._indexOfDmu = -1;

            this._coords = new double[3];
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="point"></param>
        public CPolyVertex(CPolyVertex point)
        {
            this._indexOfDmu = point.IndexOfDMU;

            this._coords = new double[point._coords.Length];
            for (int i = 0; i < _coords.Length; i++)
            {
                this._coords[i] = point.Coordinates[i];
            }

            this._angleWithX = point.AngleWithX;
            this._distToZero = point.DistanceToZero;
            this._text = point.Text;
            this._vertOrient = point.VertexOrientation;
        }

        public CPolyVertex(double x, double y, double z)
        {
            this._indexOfDmu = -1;
            this._coords = new double[3];

            this._coords[0] = x;
            this._coords[1] = y;
            this._coords[2] = z;
        }

        public CPolyVertex(int inxDmu, double x, double y, double z)
        {
            this._indexOfDmu = inxDmu;
            this._coords = new double[3];

            this._coords[0] = x;
            this._coords[1] = y;
            this._coords[2] = z;
        }

        public CPolyVertex(double[] coordinates)
        {
            this._indexOfDmu = -1;
            this._coords = new double[coordinates.Length];
            for (int i = 0; i < _coords.Length; i++)
            {
                this._coords[i] = coordinates[i];
            }
        }

        public CPolyVertex(int inxDmu, double[] coordinates)
        {
            this._indexOfDmu = inxDmu;
            this._coords = new double[coordinates.Length];
            for (int i = 0; i < _coords.Length; i++)
            {
                this._coords[i] = coordinates[i];
            }
        }

        /// <summary>
        /// Copies only the index and coordinates; the target must have at least as many
        /// coordinates, and text, orientation and cached values stay untouched.
        /// </summary>
        public void CopyTo(CPolyVertex dstVertex)
        {
            dstVertex.IndexOfDMU = this._indexOfDmu;
            for (int i = 0; i < this._coords.Length; i++)
            {
                dstVertex.Coordinates[i] = this._coords[i];
            }
        }

        public double GetDistanceToZero()
        {
            // длина от точки до нуля в трехмерном пространстве
            _distToZero = Math.Sqrt(_coords[0] * _coords[0] + _coords[1] * _coords[1] + _coords[2] * _coords[2]);

            return _distToZero;
        }

        /// <summary>
        /// Вычисляет Евклидово расстояние до переданной точки(полигона не обязательно)
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        public double GetEuclidDistanceTo(CPolyVertex point)
        {
            double d = 0.0;

            d = Math.Sqrt(Math.Pow((point.Coordinates[0] - this._coords[0]), 2) 
                        + Math.Pow((point.Coordinates[1] - this._coords[1]), 2) 
                        + Math.Pow((point.Coordinates[2] - this._coords[2]), 2));

            return d;
        }

        /// <summary>
        /// Расстояние между точкой(полигоном вершиной) 
        /// и переданной точкой в плоскости XZ
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        public double GetDistanceToPoint_XZ(CPolyVertex point)
        {
            return Math.Sqrt(Math.Pow((point.Coordinates[0] - this._coords[0]), 2)
                            + Math.Pow((point.Coordinates[2] - this._coords[2]), 2));
        }

        /// <summary>
        /// Находит среднюю точку между данной и переданной точками
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        public CPolyVertex GetMidPointOfRib(CPolyVertex point)
        {
            CPolyVertex midPoint = new CPolyVertex();

            midPoint.Coordinates[0] = (this._coords[0] + point.Coordinates[0]) / 2;
            midPoint.Coordinates[1] = (this._coords[1] + point.Coordinates[1]) / 2;
            midPoint.Coordinates[2] = (this._coords[2] + point.Coordinates[2]) / 2;

            return midPoint;
        }

        public double GetAngleWithX()
        {
            // Stores the x/z ratio; z = 0 yields infinity and x = 0 yields zero, and the result is
            // cached in AngleWithX.
            _angleWithX = 1 / (_coords[2] / _coords[0]);

            return _angleWithX;
        }

        /// <summary>
        /// Проверяет, лежит ли точка на прямой, проходящей через две переданные точки
        /// </summary>
        /// <param name="startPoint"></param>
        /// <param name="endPoint"></param>
        /// <returns></returns>
        public bool BelongsToLine(CPolyVertex startPoint, CPolyVertex endPoint)
        {
            double m = endPoint.Coordinates[0] - startPoint.Coordinates[0];
            double n = endPoint.Coordinates[1] - startPoint.Coordinates[1];
            double q = endPoint.Coordinates[2] - startPoint.Coordinates[2];

            double dx = _coords[0] - startPoint.Coordinates[0];
            double dy = _coords[1] - startPoint.Coordinates[1];
            double dz = _coords[2] - startPoint.Coordinates[2];

            // The point is on the line when (point - start) x (end - start) vanishes. Products
            // need no division, so lines parallel to an axis work too, and the cross product may
            // stay below 1e-9 of the two lengths' product, so rounding does not reject the point.
            double cx = dy * q - dz * n;
            double cy = dz * m - dx * q;
            double cz = dx * n - dy * m;
            if ((cx * cx + cy * cy + cz * cz) <= 1e-18 * (dx * dx + dy * dy + dz * dz) * (m * m + n * n + q * q))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
