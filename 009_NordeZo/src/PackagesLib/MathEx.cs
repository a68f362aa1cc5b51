/*
 * Static numeric helpers for the polygon code: distance over the first three coordinates, triangle
 * area by Heron's formula, a 3 × 3 linear solver by Cramer's rule, a least-squares quadratic fit
 * built on that solver, and radian-to-degree conversion.
 */
using System;

namespace PackagesLib
{
    public class MathEx
    {
        /// <summary>
        /// Reads only indices 0 to 2, so longer arrays are compared by their first three
        /// coordinates and shorter ones throw.
        /// </summary>
        public static double GetEuclidDistance(double[] p1, double[] p2)
        {
            double d = 0;

            d = Math.Sqrt(Math.Pow((p2[0] - p1[0]), 2) + Math.Pow((p2[1] - p1[1]), 2) + Math.Pow((p2[2] - p1[2]), 2));

            return d;
        }

        public static double GetTriangleArea_Heron(double[] point1, double[] point2, double[] point3)
        {
            // сторона, точки 1-2
            double a = GetEuclidDistance(point1, point2);
            // сторона, точки 2-3
            double b = GetEuclidDistance(point2, point3);
            // сторона, точки 3-1
            double c = GetEuclidDistance(point1, point3);

            // This is the semi-perimeter: sides 3, 4 and 5 give p = 6 and an area of sqrt(6 · 3 ·
            // 2 · 1) = 6. For collinear points, rounding can push the product slightly below zero,
            // and Math.Sqrt then returns NaN.
            double p = (a + c + b) / 2;

            // площадь треугольника по формуле Герона
            double S = Math.Sqrt(p * (p - a) * (p - b) * (p - c));

            return S;
        }

        /// <param name="solutionVector">если система имеет уникальное решение, то solutionVector != null,
        /// если не имеет, то solution == null</param>
        /// <returns>если решение системы существует и причем единственное, то возвращает true</returns>
        public static bool SolveSystem_Cramer_ThreeUnknowns(double[,] leftPartsMatrix, double[] rightPartsVector, out double[] solutionVector)
        {
            // Changes the caller's arrays: every matrix and right-side entry with magnitude below
            // 1e-7 has 1e-7 added, so an exact zero becomes 1e-7. The matrix must be 3 × 3, and
            // the right side must be at least 3 long.
            bool res = false;

            int m = leftPartsMatrix.GetLength(0);
            int n = leftPartsMatrix.GetLength(1);

            // чтобы избежать точек, лежащих на одной прямой, и погрешности вычислений
            for (int i = 0; i < m; i++)
            {
                for (int j = 0; j < n; j++)
                {
                    if (System.Math.Abs(leftPartsMatrix[i, j]) < 0.0000001)
                    {
                        leftPartsMatrix[i, j] += 0.0000001;
                    }
                }
                if (System.Math.Abs(rightPartsVector[i]) < 0.0000001)
                {
                    rightPartsVector[i] += 0.0000001;
                }
            }

            double del = MatrixAlgebra.CMatrixAlgebra.GetDeterminant(leftPartsMatrix);
            // Only an exactly zero determinant counts as having no unique solution, and
            // solutionVector is then null.
            if (del == 0)
            {
                solutionVector = null;
                res = false;
            }
            else
            {
                solutionVector = new double[n];
                // формируем 3 вспомогательные матрицы
                double[,] del_x_Matrix = new double[m, n];
                double[,] del_y_Matrix = new double[m, n];
                double[,] del_z_Matrix = new double[m, n];
                // Each helper matrix is the left side with one column replaced by the right side.
                // For diag(2, 4, 5) and right side (2, 8, 10), ignoring the 1e-7 nudges to zero
                // entries, del = 40, del_x = 40, del_y = 80 and del_z = 80, so the solution is (1,
                // 2, 2).
                for (int i = 0; i < m; i++)
                {
                    for (int j = 0; j < n; j++)
                    {
                        if (j == 0)
                        {
                            del_x_Matrix[i, j] = rightPartsVector[i];
                            del_y_Matrix[i, j] = leftPartsMatrix[i, j];
                            del_z_Matrix[i, j] = leftPartsMatrix[i, j];
                        }
                        else if (j == 1)
                        {
                            del_x_Matrix[i, j] = leftPartsMatrix[i, j];
                            del_y_Matrix[i, j] = rightPartsVector[i];
                            del_z_Matrix[i, j] = leftPartsMatrix[i, j];
                        }
                        else if (j == 2)
                        {
                            del_x_Matrix[i, j] = leftPartsMatrix[i, j];
                            del_y_Matrix[i, j] = leftPartsMatrix[i, j];
                            del_z_Matrix[i, j] = rightPartsVector[i];
                        }
                    }
                }
                double del_x = MatrixAlgebra.CMatrixAlgebra.GetDeterminant(del_x_Matrix);
                double del_y = MatrixAlgebra.CMatrixAlgebra.GetDeterminant(del_y_Matrix);
                double del_z = MatrixAlgebra.CMatrixAlgebra.GetDeterminant(del_z_Matrix);
                solutionVector[0] = del_x / del;
                solutionVector[1] = del_y / del;
                solutionVector[2] = del_z / del;

                res = true;
            }
            return res;
        }

        /// <summary>
        /// Fits y = a·x² + b·x + c by least squares. The normal equations, divided by the point
        /// count m, go to the Cramer solver, and (a, b, c) come back. Points (-1, 1), (0, 0) and
        /// (1, 1) give a = 1, b = 0 and c = 0, apart from the 1e-7 nudges the solver applies to
        /// zero entries.
        /// </summary>
        public static double[] GetQuadraticFunctionCoefficients(double[] XVals, double[] YVals)
        {
            int m = YVals.Length; // т.е. кол-во точек, через которое проходит кв. функция

            double Sx4 = 0;
            double Sx3 = 0;
            double Sx2 = 0;
            double Sx = 0;

            double Sx2y = 0;
            double Sxy = 0;
            double Sy = 0;

            for (int i = 0; i < m; i++)
            {
                Sx += XVals[i];
                Sx2 += XVals[i] * XVals[i];
                Sx3 += XVals[i] * XVals[i] * XVals[i];
                Sx4 += XVals[i] * XVals[i] * XVals[i] * XVals[i];

                Sxy += XVals[i] * YVals[i];
                Sx2y += XVals[i] * XVals[i] * YVals[i];
                Sy += YVals[i];
            }

            double mSx4 = Sx4 / m;
            double mSx3 = Sx3 / m;
            double mSx2 = Sx2 / m;
            double mSx = Sx / m;

            double mSx2y = Sx2y / m;
            double mSxy = Sxy / m;
            double mSy = Sy / m;

            double[,] A = new double[3, 3] { { mSx4, mSx3, mSx2 }, { mSx3, mSx2, mSx }, { mSx2, mSx, 1 } };
            double[] B = new double[3] { mSx2y, mSxy, mSy };
            double[] X = new double[3];

            // When the system is singular, X is null and that null is returned.
            bool b = SolveSystem_Cramer_ThreeUnknowns(A, B, out X);
            if (b)
            {
                return X;
            }
            else
            {
                return X;
            }
        }

        /// <summary>
        /// Multiplies by 180 and divides by π, so π / 2 gives 90.
        /// </summary>
        public static double RadToDeg(double rad)
        {
            double deg = 0;

            deg = (180 * rad) / Math.PI;

            return deg;
        }
    }
}
