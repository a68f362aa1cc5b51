namespace RegressionStatistics
{
    using System;
    using RegressionModels;
    using MatrixAlgebra;
    using DerivativesLib;

    /// <summary>
    /// Levenberg-Marquardt least-squares fit of a regression function's coefficients.
    /// </summary>
    class Levenberg
    {
        /// <summary>
        /// Fits f to yObserved (row i of xFuncArgs gives the arguments of observation i), starting
        /// from initialCoeffs, in at most maxIterations accepted or rejected steps.
        /// </summary>
        public static double[] GetRegressionCoefficients(RegressionFunction f, double[] yObserved, double[,] xFuncArgs,
            double[] initialCoeffs, int maxIterations)
        {
            int n = yObserved.Length;
            int m = initialCoeffs.Length;
            double byCoeffStep = 1.0E-5;
            double lambda = 0.001;
            UserFunctionEx[] fvector = new UserFunctionEx[n];
            for (int i = 0; i < n; i++)
            {
                fvector[i] = f.Invoke;
            }
            double[] coeffs = (double[])initialCoeffs.Clone();
            double[] residuals = GetResiduals(f, yObserved, xFuncArgs, coeffs);
            double sse = CMatrixAlgebra.VectorMultiplyVector(residuals, residuals);
            double[,] jtj = null;
            double[] jtr = null;
            for (int iter = 0; iter < maxIterations && sse > 0 && lambda < 1.0E+12; iter++)
            {
                if (jtj == null)
                {
                    double[,] coeffmatrix = new double[n, m];
                    for (int i = 0; i < n; i++)
                    {
                        for (int j = 0; j < m; j++)
                        {
                            coeffmatrix[i, j] = coeffs[j];
                        }
                    }
                    double[,] jacobi = CDerivatives.GetJacobiMatrixByCoefficients(fvector, xFuncArgs, coeffmatrix, byCoeffStep);
                    double[,] jacobiT = CMatrixAlgebra.TransposeMatrix(jacobi);
                    jtj = CMatrixAlgebra.MatrixMultiplyMatrix(jacobiT, jacobi);
                    jtr = CMatrixAlgebra.MatrixMultiplyVector(jacobiT, residuals);
                }
                // Marquardt damping: the diagonal of J^T J is scaled by (1 + lambda).
                double[,] damped = (double[,])jtj.Clone();
                for (int j = 0; j < m; j++)
                {
                    damped[j, j] += lambda * jtj[j, j];
                }
                double[,] inverted = CMatrixAlgebra.InvertMatrix(damped);
                if (inverted == null)
                {
                    lambda *= 10;
                    continue;
                }
                double[] step = CMatrixAlgebra.MatrixMultiplyVector(inverted, jtr);
                double[] trial = new double[m];
                for (int j = 0; j < m; j++)
                {
                    trial[j] = coeffs[j] + step[j];
                }
                double[] trialResiduals = GetResiduals(f, yObserved, xFuncArgs, trial);
                double trialSse = CMatrixAlgebra.VectorMultiplyVector(trialResiduals, trialResiduals);
                if (trialSse < sse)
                {
                    bool converged = Math.Sqrt(CMatrixAlgebra.VectorMultiplyVector(step, step))
                        <= 1.0E-12 * Math.Sqrt(CMatrixAlgebra.VectorMultiplyVector(coeffs, coeffs));
                    coeffs = trial;
                    residuals = trialResiduals;
                    sse = trialSse;
                    lambda /= 10;
                    jtj = null;
                    if (converged)
                    {
                        break;
                    }
                }
                else
                {
                    lambda *= 10;
                }
            }
            return coeffs;
        }

        private static double[] GetResiduals(RegressionFunction f, double[] yObserved, double[,] xFuncArgs, double[] coeffs)
        {
            int nargs = xFuncArgs.GetLength(1);
            double[] residuals = new double[yObserved.Length];
            for (int i = 0; i < yObserved.Length; i++)
            {
                double[] args = new double[nargs];
                for (int j = 0; j < nargs; j++)
                {
                    args[j] = xFuncArgs[i, j];
                }
                residuals[i] = yObserved[i] - f(args, coeffs);
            }
            return residuals;
        }
    }
}
