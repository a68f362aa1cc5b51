using System;

namespace PackagesLib
{
    public partial class EffTrianglesMaker
    {
        static double GetEuclidDistance(double[] p1, double[] p2)
        {
            return MathEx.GetEuclidDistance(p1, p2);
        }

        static double GetEuclidDistanceXZ(double[] p1, double[] p2)
        {
            return Math.Sqrt((p2[0] - p1[0]) * (p2[0] - p1[0]) + (p2[2] - p1[2]) * (p2[2] - p1[2]));
        }

        static double GetYAtLine(double pX, double pZ, double intX, double intY, double intZ,
                                 double centerX, double centerY, double centerZ)
        {
            return CPolygon.GetYAtLine(pX, pZ, intX, intY, intZ, centerX, centerY, centerZ);
        }

        /// <summary>
        /// Copy of p lifted onto the upper half of the ellipsoid: y = cy + b*sqrt(1 - (x-cx)^2/a^2 - (z-cz)^2/c^2).
        /// </summary>
        static CPolyVertex GetPointAtEllipsoid(CPolyVertex p, double cx, double cy, double cz, double a, double b, double c)
        {
            CPolyVertex point = new CPolyVertex(p);
            double dx = p.Coordinates[0] - cx;
            double dz = p.Coordinates[2] - cz;
            point.Coordinates[1] = cy + b * Math.Sqrt(1 - dx * dx / (a * a) - dz * dz / (c * c));
            return point;
        }

        /// <summary>
        /// Copies of the source points, each coordinate moved by less than eps (fixed seed), so no
        /// two points share a coordinate exactly; IndexOfDMU is kept.
        /// </summary>
        static CPolyVertex[] GetSourceApproximation(CPolyVertex[] sourcePoints, double eps)
        {
            Random random = new Random(1);
            CPolyVertex[] approx = new CPolyVertex[sourcePoints.Length];
            for (int i = 0; i < sourcePoints.Length; i++)
            {
                approx[i] = new CPolyVertex(sourcePoints[i]);
                for (int k = 0; k < approx[i].Coordinates.Length; k++)
                {
                    approx[i].Coordinates[k] += eps * random.NextDouble();
                }
            }
            return approx;
        }
    }
}
