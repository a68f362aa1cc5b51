using System;
using System.Collections.Generic;

namespace PackagesLib
{
    public partial class CPolygon
    {
        private List<CPolyVertex> _vertexes;
        private List<CRib> _ribs;

        public List<CPolyVertex> Vertexes
        {
            get { return _vertexes; }
            set { _vertexes = value; }
        }

        public List<CRib> Ribs
        {
            get { return _ribs; }
            set { _ribs = value; }
        }

        /// <summary>
        /// Deep copy: dst gets new lists of new vertexes and ribs.
        /// </summary>
        public void CopyTo(CPolygon dst)
        {
            dst.Vertexes = _vertexes.ConvertAll(v => new CPolyVertex(v));
            dst.Ribs = _ribs?.ConvertAll(r => new CRib
            {
                StartPoint = new CPolyVertex(r.StartPoint),
                EndPoint = new CPolyVertex(r.EndPoint),
                AvgTrianglePoint = r.AvgTrianglePoint == null ? null : new CPolyVertex(r.AvgTrianglePoint),
                RibAngleWithAvgPoint = r.RibAngleWithAvgPoint,
                RibOrientation = r.RibOrientation,
                StartPointIndex = r.StartPointIndex,
                EndPointIndex = r.EndPointIndex,
                IsResearched = r.IsResearched,
                Text = r.Text
            });
        }

        private static double GetEuclidDistance(double[] p1, double[] p2)
        {
            return MathEx.GetEuclidDistance(p1, p2);
        }

        /// <summary>
        /// Plane A*x + B*y + C*z + D = 0 through the three points: (A, B, C) = (p2 - p1) x (p3 - p1).
        /// </summary>
        public double[] GetNormalVector(CPolyVertex p1, CPolyVertex p2, CPolyVertex p3)
        {
            double[] a = p1.Coordinates, b = p2.Coordinates, c = p3.Coordinates;
            double ux = b[0] - a[0], uy = b[1] - a[1], uz = b[2] - a[2];
            double vx = c[0] - a[0], vy = c[1] - a[1], vz = c[2] - a[2];
            double A = uy * vz - uz * vy;
            double B = uz * vx - ux * vz;
            double C = ux * vy - uy * vx;
            return new double[] { A, B, C, -(A * a[0] + B * a[1] + C * a[2]) };
        }

        /// <summary>
        /// Angle in degrees, in [0, 360), of the normal's projection on the XZ plane, measured from OX.
        /// </summary>
        public double GetAngleBetweenNormalAndOX(double[] n)
        {
            double sin_alpha, cos_alpha, sin_phi, cos_phi;
            GetVectorAndPlainIntersection(n, out sin_alpha, out cos_alpha, out sin_phi, out cos_phi);
            double angle = MathEx.RadToDeg(Math.Atan2(sin_phi, cos_phi));
            return angle < 0 ? angle + 360 : angle;
        }

        /// <summary>
        /// True when the plane of the polygon is parallel to OY (its normal has no Y part).
        /// </summary>
        public bool IsVertical()
        {
            double[] n = GetNormalVector(_vertexes[0], _vertexes[1], _vertexes[2]);
            return Math.Abs(n[1]) <= 1e-12 * Math.Sqrt(n[0] * n[0] + n[1] * n[1] + n[2] * n[2]);
        }

        /// <summary>
        /// One gift-wrapping step over currRib: takes the first base vertex whose plane through the
        /// rib leaves all source points on one side and whose triangle is not yet in trianglesIn.
        /// Returns false when no such point exists.
        /// </summary>
        public bool CreateNewPointForTriangle(CRib initRib, CRib currRib, CPolyVertex[] sourcePoints_A,
                                              List<CPolygon> trianglesIn, out CPolyVertex newPoint)
        {
            double eps = 1e-7;
            newPoint = new CPolyVertex();
            int s = currRib.StartPoint.IndexOfDMU;
            int e = currRib.EndPoint.IndexOfDMU;
            foreach (CPolyVertex candidate in currRib.GetBaseVertexes(sourcePoints_A))
            {
                int c = candidate.IndexOfDMU;
                if (c == s || c == e || trianglesIn.Exists(t => t.Vertexes.Count == 3
                        && t.Vertexes.Exists(v => v.IndexOfDMU == s)
                        && t.Vertexes.Exists(v => v.IndexOfDMU == e)
                        && t.Vertexes.Exists(v => v.IndexOfDMU == c)))
                {
                    continue;
                }
                double[] n = GetNormalVector(currRib.StartPoint, currRib.EndPoint, candidate);
                double len = Math.Sqrt(n[0] * n[0] + n[1] * n[1] + n[2] * n[2]);
                if (len == 0)
                {
                    continue;
                }
                int above = 0, below = 0;
                foreach (CPolyVertex p in sourcePoints_A)
                {
                    double d = (n[0] * p.Coordinates[0] + n[1] * p.Coordinates[1] + n[2] * p.Coordinates[2] + n[3]) / len;
                    if (d > eps) above++;
                    else if (d < -eps) below++;
                }
                if (above == 0 || below == 0)
                {
                    newPoint = candidate;
                    return true;
                }
            }
            return false;
        }
    }
}
