namespace RegressionStatistics
{
    using System;
    using RegressionModels;

    /// <summary>
    /// The selector of the best regression function model.
    /// </summary>
    class BestFunctionSelector
    {
        /// <summary>
        /// The selector of the best regression function model using R square statistics.
        /// </summary>
        /// <param name="yObserved">Observed Y values.</param>
        /// <param name="xFuncArgs">X function arguments matrix.</param>
        /// <param name="functions">Analized regression functions.</param>
        /// <param name="regcat">Regression function cathegory.</param>
        /// <returns>The best function.</returns>
        public static RegressionModels.CFunction GetBestFunctionByRSquare(double[] yObserved, double[,] xFuncArgs, RegressionModels.CFunction[] functions,
            RegressionModels.UserFunctionCategory regcat)
        {
            RegressionModels.CFunction bestFunc = new RegressionModels.CFunction();

            double[] rSquareArray = new double[functions.Length];
            for (int i = 0; i < functions.Length; i++)
            {
                double[] coeffs = new double[functions[i].Coefficients.Count];

                // Fixed starting guesses for the first three coefficients; any further ones
                // start at 0, and a model with fewer takes only its own.
                coeffs[0] = 19050;
                if (coeffs.Length > 1) coeffs[1] = 0.024;
                if (coeffs.Length > 2) coeffs[2] = 0.182;

                double[] result;
                // The fit is capped at 100000 iterations.
                result = Levenberg.GetRegressionCoefficients(functions[i].FunctionView, yObserved, xFuncArgs, coeffs, (int)100000);

                for (int j = 0; j < functions[i].Coefficients.Count; j++)
                {
                    // The fitted values are written back into every candidate function, not only
                    // the one returned.
                    functions[i].Coefficients[j].CoefficientValue = result[j];
                }
                IRegressionStats regStats;
                if (functions[i].Linearity == RegressionModels.RegressionType.Linear)
                {
                    regStats = new CLinearRegressionStats();
                }
                else
                {
                    regStats = new CNonlinearRegressionStats();
                }

                regStats.YObservedValues = yObserved;
                regStats.XRegressionFunctionArguments = xFuncArgs;
                regStats.RegressionCoefficients = result;
                regStats.RegressionFunctionView = functions[i].FunctionView;
                // The significance level is fixed at 0.05 for every candidate.
                regStats.SignificanceLevel = 0.05;

                rSquareArray[i] = regStats.DeterminationCoefficient.Value;
            }
            int bestIndex = 0;
            for (int i = 1; i < functions.Length; i++)
            {
                // The comparison is strict, so on equal R square the earlier function in the array
                // is kept.
                if (rSquareArray[i] > rSquareArray[bestIndex])
                {
                    bestIndex = i;
                }
            }
            bestFunc = functions[bestIndex];
            return bestFunc;
        }

        /// <summary>
        /// The selector of the best regression function model using error square sum.
        /// </summary>
        /// <param name="yObserved">Observed Y values.</param>
        /// <param name="xFuncArgs">X function arguments matrix.</param>
        /// <param name="functions">Analized regression functions.</param>
        /// <param name="regcat">Regression function cathegory.</param>
        /// <returns>The best function.</returns>
        public static RegressionModels.CFunction GetBestFunctionByErrorSquareSum(double[] yObserved, double[,] xFuncArgs, RegressionModels.CFunction[] functions,
            RegressionModels.UserFunctionCategory regcat)
        {
            RegressionModels.CFunction bestFunc = new RegressionModels.CFunction();

            double[] errSquareArray = new double[functions.Length];
            for (int i = 0; i < functions.Length; i++)
            {
                double[] coeffs = new double[functions[i].Coefficients.Count];

                // Fixed starting guesses for the first three coefficients; any further ones
                // start at 0, and a model with fewer takes only its own.
                coeffs[0] = 10000;
                if (coeffs.Length > 1) coeffs[1] = 0.001;
                if (coeffs.Length > 2) coeffs[2] = 0.002;

                double[] result;

                result = Levenberg.GetRegressionCoefficients(functions[i].FunctionView, yObserved, xFuncArgs, coeffs, (int)100000);

                for (int j = 0; j < functions[i].Coefficients.Count; j++)
                {
                    functions[i].Coefficients[j].CoefficientValue = result[j];
                }
                IRegressionStats regStats;
                if (functions[i].Linearity == RegressionModels.RegressionType.Linear)
                {
                    regStats = new CLinearRegressionStats();
                }
                else
                {
                    regStats = new CNonlinearRegressionStats();
                }

                regStats.YObservedValues = yObserved;
                regStats.XRegressionFunctionArguments = xFuncArgs;
                regStats.RegressionCoefficients = result;
                regStats.RegressionFunctionView = functions[i].FunctionView;
                regStats.SignificanceLevel = 0.05;
                regStats.GetYVals_Predicted();
                regStats.GetRegressionResiduals();

                for (int j = 0; j < regStats.RegressionResidualsDescription.Length; j++)
                {
                    // The error measure is the sum of squared residuals; lower is better.
                    errSquareArray[i] += Math.Pow(regStats.RegressionResidualsDescription[j].Value, 2);
                }
            }
            int bestIndex = 0;
            for (int i = 1; i < functions.Length; i++)
            {
                // The comparison is strict, so on equal error sums the earlier function is kept.
                if (errSquareArray[i] < errSquareArray[bestIndex])
                {
                    bestIndex = i;
                }
            }
            bestFunc = functions[bestIndex];
            return bestFunc;
        }

    }
}
