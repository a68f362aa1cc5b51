/*
 * Computes fit, variance, standard-error, t and F test, and confidence-interval figures for a
 * regression function whose coefficients are set from outside, and wraps most of them in described
 * CStatParameter objects. The caller sets the observed Y, an X matrix with a row per observation
 * and a column per function argument, the coefficients and the significance level. Each property
 * then computes its value when read. Predictions and residuals live in cache fields that several
 * methods refresh as a side effect while some getters only read them, so call order matters.
 * Standard errors scale the residual spread by the inverse of JᵀJ, where J is a numeric Jacobian
 * with respect to the coefficients.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using RegressionModels;
using MatrixAlgebra;
using DerivativesLib;

namespace RegressionStatistics
{
    /// <summary>
    /// Computes fit statistics for a regression function already fitted elsewhere. Each instance
    /// holds its own model, so two instances never mix their results.
    /// </summary>
    public class CNonlinearRegressionStats:IRegressionStats
    {
        /// <summary>
        /// Regression function called with (arguments, coefficients) to give one Y value. The
        /// predictions, gradients and per-observation function vectors here all use it.
        /// </summary>
        RegressionFunction _regrFunction;
        /// <summary>
        /// Observed Y values. Their count n sets how many X rows the loops read, so X needs at
        /// least n rows, and an empty array makes GetYMean divide 0 by 0 and return NaN.
        /// </summary>
        double[] _y_observed;
        /// <summary>
        /// Function arguments: row i holds the arguments of observation i, and column j holds
        /// argument j. Its column count is used in place of the coefficient count by some
        /// degree-of-freedom formulas.
        /// </summary>
        double[,] _x_regr_func_args;
        /// <summary>
        /// Fitted coefficients passed to the function on every call. Their count m is the
        /// coefficient count in the residual and regression degrees of freedom and in the table t
        /// lookups for the intervals.
        /// </summary>
        double[] _regression_coeffs;
        /// <summary>
        /// Significance level handed to the table t and F lookups.
        /// </summary>
        double _lvlSignificance;
        /// <summary>
        /// Cache of predicted Y. GetYVals_Predicted rebuilds it in full, and the residual,
        /// prediction-description and Y interval code read it directly, so they see whatever the
        /// last refresh left.
        /// </summary>
        double[] _y_vals_predicted;
        /// <summary>
        /// Cache of residuals, assigned only by GetRegressionResiduals after construction.
        /// </summary>
        double[] _residuals;

        /// <summary>
        /// Held and exposed through FunctionWithInfo; no calculation in this class reads it.
        /// </summary>
        CFunction _funcWithInfo;

        /// <summary>
        /// Sets the fields to empty arrays and a 0.05 significance level. The default
        /// regression function is the simple polynomial one, and FunctionWithInfo is a fresh
        /// CFunction.
        /// </summary>
        public CNonlinearRegressionStats()
        {
            _y_observed = new double[0];
            _x_regr_func_args = new double[0,0];
            _lvlSignificance = 0.05;
            _regression_coeffs = new double[0];
            _y_vals_predicted = new double[0];
            _residuals = new double[0];
            _regrFunction = new RegressionFunction(RegressionFunctions.SimplePolynomialRegression);
            _funcWithInfo = new CFunction();
        }

        public CFunction FunctionWithInfo
        {
            get { return _funcWithInfo; }
            set { _funcWithInfo = value; }
        }
        public RegressionFunction RegressionFunctionView
        {
            get { return _regrFunction; }
            set { _regrFunction = value; }
        }
        public double[] YObservedValues
        {
            get { return _y_observed; }
            set { _y_observed = value; }
        }

        public double[,] XRegressionFunctionArguments
        {
            get { return _x_regr_func_args; }
            set { _x_regr_func_args = value; }
        }

        public double[] RegressionCoefficients
        {
            get { return _regression_coeffs; }
            set { _regression_coeffs = value; }
        }

        public double SignificanceLevel
        {
            get { return _lvlSignificance; }
            set { _lvlSignificance = value; }
        }

        /// <summary>
        /// Each read recomputes R² from scratch. Through GetRSquare it also refreshes the
        /// prediction and residual caches.
        /// </summary>
        public CStatParameter DeterminationCoefficient
        {
            get
            {
                CStatParameter param = new CStatParameter();
                param.Value = GetRSquare();
                param.DescriptionRus="Коэффициент детерминации";
                param.DescriptionEng = "Determination coefficient - the part of the Y variance predicted by regression in the total Y variance";
                return param;
            }
        }

        /// <summary>
        /// Square root of R², recomputed on every read.
        /// </summary>
        public CStatParameter MultipleDeterminationCoefficient
        {
            get
            {
                CStatParameter param = new CStatParameter();
                param.Value = GetMultipleRSquare();
                param.DescriptionRus = "Множественный коэффициент детерминации";
                param.DescriptionEng = "Multiple determination coefficient";
                return param;
            }
        }

        /// <summary>
        /// Adjusted using the X column count rather than the coefficient count; GetAdjustedRSquare
        /// has a worked value.
        /// </summary>
        public CStatParameter AdjustedMultipleDeterminationCoefficient
        {
            get
            {
                CStatParameter param = new CStatParameter();
                param.Value = GetAdjustedRSquare();
                param.DescriptionRus = "Скорректированный коэффициент множественной детерминации, учитывающий поправку на степени свободы общей и остаточной сумм квадратов";
                param.DescriptionEng = "Adjusted multiple determination coefficient taking into account degrees of freedom for total and residual square sums";
                return param;
            }
        }

        /// <summary>
        /// One parameter per observed Y, numbered from zero in its description text. An empty Y
        /// gives an empty array.
        /// </summary>
        public CStatParameter[] YObservedValuesDescription
        {
            get
            {
                int nObs = _y_observed.Length;
                CStatParameter[] y_observed_params = new CStatParameter[nObs];
                for (int i = 0; i < nObs; i++)
                {
                    y_observed_params[i] = new CStatParameter();
                    y_observed_params[i].DescriptionRus = "Наблюдаемое значение Y" + i;
                    y_observed_params[i].DescriptionEng = "Observed Y" + i + " value";
                    y_observed_params[i].Value = _y_observed[i];
                }
                return y_observed_params;
            }
        }

        /// <summary>
        /// Wraps each coefficient the same way, numbered from zero.
        /// </summary>
        public CStatParameter[] RegressionCoefficientsDescription
        {
            get
            {
                int nCoeffs = _regression_coeffs.Length;
                CStatParameter[] regression_coeffs_params = new CStatParameter[nCoeffs];
                for (int i = 0; i < nCoeffs; i++)
                {
                    regression_coeffs_params[i] = new CStatParameter();
                    regression_coeffs_params[i].Value = _regression_coeffs[i];
                    regression_coeffs_params[i].DescriptionRus = "Коэффициент нелинейной регрессии " + i;
                    regression_coeffs_params[i].DescriptionEng = "Nonlinear regression coefficient " + i;
                }
                return regression_coeffs_params;
            }
        }

        /// <summary>
        /// Reads the residual cache using the Y count as its length, so GetRegressionResiduals, or
        /// GetRSquare which calls it, must run first. With the constructor's empty cache and a
        /// nonempty Y, indexing throws IndexOutOfRangeException.
        /// </summary>
        public CStatParameter[] RegressionResidualsDescription
        {
            get
            {
                int nObs = _y_observed.Length;
                CStatParameter[] describe_residuals = new CStatParameter[nObs];
                for (int i = 0; i < nObs; i++)
                {
                    describe_residuals[i] = new CStatParameter();
                    describe_residuals[i].Value = _residuals[i];
                    describe_residuals[i].DescriptionRus = "Остаток нелинейной регрессии " + i;
                    describe_residuals[i].DescriptionEng = "Nonlinear regression residual " + i;
                }
                return describe_residuals;
            }
        }

        /// <summary>
        /// Its length comes from the prediction cache, not from Y, so before any prediction refresh
        /// it returns an empty array.
        /// </summary>
        public CStatParameter[] Y_PredictedValuesDescription
        {
            get
            {
                int nPredicted = _y_vals_predicted.Length;
                CStatParameter[] describe_y_predicted = new CStatParameter[nPredicted];
                for (int i = 0; i < nPredicted; i++)
                {
                    describe_y_predicted[i] = new CStatParameter();
                    describe_y_predicted[i].Value = _y_vals_predicted[i];
                    describe_y_predicted[i].DescriptionRus = "Предсказанное регрессией значение Y" + i;
                    describe_y_predicted[i].DescriptionEng = "Y" + i + " value predicted by regression";
                }
                return describe_y_predicted;
            }
        }

        public CStatParameter DegreesOfFreedom_Total
        {
            get
            {
                CStatParameter param = new CStatParameter();
                int nyvals = GetDegreesOfFreedom_Total();
                param.DescriptionEng = "Degrees of freedom for observed Y square sum (total square sum)";
                param.DescriptionRus = "Количество степеней свободы суммы квадратов наблюдаемых значений Y (общей суммы квадратов)";
                param.Value = nyvals;
                return param;
            }
        }

        /// <summary>
        /// Equals the coefficient count m.
        /// </summary>
        public CStatParameter DegreesOfFreedom_Regression
        {
            get
            {
                CStatParameter param = new CStatParameter();
                int n_i_vals = this.GetDegreesOfFreedom_Regression();
                param.DescriptionEng = "Degrees of freedom for predicted Y square sum (regression square sum)";
                param.DescriptionRus = "Количество степеней свободы суммы квадратов предсказанных регрессией значений Y (общей суммы квадратов).";
                param.Value = n_i_vals;
                return param;
            }
        }

        /// <summary>
        /// Equals n − m: 10 observations and 3 coefficients give 7.
        /// </summary>
        public CStatParameter DegreesOfFreedom_Residuals
        {
            get
            {
                CStatParameter param = new CStatParameter();
                int n_i_vals = this.GetDegreesOfFreedom_Residuals();
                param.DescriptionEng = "Degrees of freedom for regression residuals square sum";
                param.DescriptionRus = "Количество степеней свободы суммы квадратов остатков регрессии (остаточной суммы квадратов)";
                param.Value = n_i_vals;
                return param;
            }
        }

        /// <summary>
        /// Counts X columns, not coefficients, and subtracts one more, so 10 observations and 2
        /// argument columns give 7. CheckCoefficientSignificance uses the same count, while the
        /// confidence intervals use n − m.
        /// </summary>
        public CStatParameter DegreesOfFreedomForTStatistics
        {
            get
            {
                int n = _y_observed.Length;
                int m = _x_regr_func_args.GetLength(1);
                CStatParameter param = new CStatParameter();
                param.Value = n - m - 1; 
                param.DescriptionRus = "Количество степеней свободы t-статистики Стьюдента и F-статистики Фишера";
                param.DescriptionEng = "Degrees of freedom for Student's t-test and Fisher's F-test";
                return param;
            }
        }
        public CStatParameter SignificanceLevelDescription
        {
            get
            {
                CStatParameter param = new CStatParameter();
                param.Value = _lvlSignificance;
                param.DescriptionRus = "Уровень значимости, установленный для вычисления t-статистик Стьюдента и F-статистик Фишера";
                param.DescriptionEng = "Significance level set up for computing Student's t statistics and Fisher's F statistics";
                return param;
            }
        }

        public CStatParameter YObservedCount
        {
            get
            {
                CStatParameter param = new CStatParameter();
                param.Value = _y_observed.Length;
                param.DescriptionRus = "Количество наблюдаемых значений Y";
                param.DescriptionEng = "Observed Y values count";
                return param;
            }
        }

        /// <summary>
        /// Column means over the first n X rows, one parameter per argument column.
        /// </summary>
        public CStatParameter[] AverageXValues
        {
            get
            {
                int nArgs = _x_regr_func_args.GetLength(1);
                CStatParameter[] params_x_average = new CStatParameter[nArgs];
                double[] x_averages = GetAverageXValues();
                for (int i = 0; i < nArgs; i++)
                {
                    params_x_average[i] = new CStatParameter();
                    params_x_average[i].Value = x_averages[i];
                    params_x_average[i].DescriptionRus = "Среднее наблюдаемое значение аргумента функции нелинейной регрессии " + i;
                    params_x_average[i].DescriptionEng = "Average value of nonlinear regression function argument " + i;
                }
                return params_x_average;
            }
        }

        /// <summary>
        /// Population standard deviations, dividing by n, for each X column; see
        /// GetStandardDeviations_X.
        /// </summary>
        public CStatParameter[] StdDeviationsX
        {
            get
            {
                int nArgs = _x_regr_func_args.GetLength(1);
                CStatParameter[] params_x_std_deviations = new CStatParameter[nArgs];
                double[] x_std_deviations = GetStandardDeviations_X();
                for (int i = 0; i < nArgs; i++)
                {
                    params_x_std_deviations[i] = new CStatParameter();
                    params_x_std_deviations[i].Value = x_std_deviations[i];
                    params_x_std_deviations[i].DescriptionRus = "Стандартное отклонение X" + i;
                    params_x_std_deviations[i].DescriptionEng = "X" + i + "standard deviation";
                }
                return params_x_std_deviations;
            }
        }

        /// <summary>
        /// Total square sum divided by the count from GetDegreesOfFreedom_Total.
        /// </summary>
        public CStatParameter TotalYVariance
        {
            get
            {
                CStatParameter param = new CStatParameter();
                param.Value = GetTotalVariance_Y();
                param.DescriptionRus = "Дисперсия наблюдаемых значений Y - общая дисперсия";
                param.DescriptionEng = "Variance of observed Y values - total variance";
                return param;
            }
        }

        /// <summary>
        /// Predicted square sum divided by the coefficient count, recomputed on each read.
        /// </summary>
        public CStatParameter PredictedYVariance
        {
            get
            {
                CStatParameter param = new CStatParameter();
                param.Value = GetPredictedVariance_Y();
                param.DescriptionRus = "Дисперсия предсказанных регрессией значений Y - предсказанная дисперсия";
                param.DescriptionEng = "Variance of Y values predicted by regression - predicted variance";
                return param;
            }
        }

        /// <summary>
        /// Residual square sum over n − m. When n equals m the divisor is zero, and the
        /// floating-point division gives infinity or NaN rather than throwing.
        /// </summary>
        public CStatParameter ResidualVariance
        {
            get
            {
                CStatParameter param = new CStatParameter();
                param.Value = GetResidualVariance();
                param.DescriptionRus = "Дисперсия остатков регрессии - остаточная дисперсия";
                param.DescriptionEng = "Variance of regression residuals - residual variance";
                return param;
            }
        }

        /// <summary>
        /// Square root of the residual variance: a residual variance of 0.04 gives 0.2.
        /// </summary>
        public CStatParameter ResidualsStdDeviation
        {
            get
            {
                CStatParameter param = new CStatParameter();
                double stDev = Math.Sqrt(GetResidualVariance());
                param.Value = stDev;
                param.DescriptionRus = "Стандартное отклонение остатков нелинейной регрессии";
                param.DescriptionEng = "Standard deviation of nonlinear regression residuals";
                return param;
            }
        }

        /// <summary>
        /// Squared deviations of observed Y from their own mean.
        /// </summary>
        public CStatParameter TotalSquareSum
        {
            get
            {
                CStatParameter param = new CStatParameter();
                param.Value = GetTotalSquareSum();
                param.DescriptionRus = "Сумма квадратов наблюдаемых значений Y";
                param.DescriptionEng = "Total Y square sum";
                return param;
            }
        }

        /// <summary>
        /// Squared deviations of freshly computed predictions from the observed Y mean.
        /// </summary>
        public CStatParameter PredictedSquareSum
        {
            get
            {
                CStatParameter param = new CStatParameter();
                param.Value = GetPredictedSquareSum();
                param.DescriptionRus = "Сумма квадратов предсказанных регрессией значений Y";
                param.DescriptionEng = "Predicted Y square sum";
                return param;
            }
        }

        /// <summary>
        /// Squared differences between observed Y and freshly computed predictions.
        /// </summary>
        public CStatParameter ResidualSquareSum
        {
            get
            {
                CStatParameter param = new CStatParameter();
                param.Value = GetResidualSquareSum();
                param.DescriptionRus = "Сумма квадратов остатков регрессии";
                param.DescriptionEng = "Regression residual square sum";
                return param;
            }
        }

        /// <summary>
        /// Each element calls GetStandardErrorForCoefficient, which rebuilds and inverts the whole
        /// JᵀJ matrix, so m coefficients cost m full rebuilds.
        /// </summary>
        public CStatParameter[] StandardCoefficientErrors
        {
            get
            {
                int nCoeffs = _regression_coeffs.Length;
                CStatParameter[] stderrors = new CStatParameter[nCoeffs];
                for (int i = 0; i < nCoeffs; i++)
                {
                    stderrors[i] = new CStatParameter();
                    stderrors[i].Value = GetStandardErrorForCoefficient(i);
                    stderrors[i].DescriptionRus = "Стандартная ошибка коэффициента нелинейной регрессии " + i;
                    stderrors[i].DescriptionEng = "Standard error of nonlinear regression coefficient" + i;
                }
                return stderrors;
            }
        }

        /// <summary>
        /// One prediction standard error per observation. Each call again rebuilds and inverts JᵀJ
        /// and refreshes the prediction cache through the residual variance.
        /// </summary>
        public CStatParameter[] StandardYErrors
        {
            get
            {
                int n = _y_observed.Length;
                CStatParameter[] stderrors = new CStatParameter[n];
                for (int i = 0; i < n; i++)
                {
                    stderrors[i] = new CStatParameter();
                    stderrors[i].Value = GetStandardErrorForYi(i);
                    stderrors[i].DescriptionRus = "Стандартная ошибка предсказанного значения Y" + i;
                    stderrors[i].DescriptionEng = "Standard error of predicted Y" + i + " value";
                }
                return stderrors;
            }
        }
        /// <summary>
        /// Each coefficient divided by its standard error. A zero standard error gives infinity or
        /// NaN.
        /// </summary>
        public CStatParameter[] TStatistics_Coeffs
        {
            get
            {
                int nCoeffs = _regression_coeffs.Length;
                CStatParameter[] tstats = new CStatParameter[nCoeffs];
                for (int i = 0; i < nCoeffs; i++)
                {
                    tstats[i] = new CStatParameter();
                    tstats[i].Value = GetTStatisticsForCoefficient(i);
                    tstats[i].DescriptionRus = "t-статистика коэффициента регрессии " + i;
                    tstats[i].DescriptionEng = "t statistics of regression coefficient " + i;
                }
                return tstats;
            }
        }

        /// <summary>
        /// Recomputed on each read; see GetFStatisticsForWholeRegression.
        /// </summary>
        public CStatParameter FStatistics_WholeRegression
        {
            get
            {
                CStatParameter param = new CStatParameter();
                param.Value = GetFStatisticsForWholeRegression();
                param.DescriptionRus = "F-статистика Фишера для уравнения регрессии в целом";
                param.DescriptionEng = "Fisher's F-test for whole regression function";
                return param;
            }
        }

        /// <summary>
        /// One symmetric interval per coefficient, in coefficient order.
        /// </summary>
        public CConfidenceInterval[] ConfidenceIntervals_Coefficients
        {
            get
            {
                int nCoeffs = _regression_coeffs.Length;
                CConfidenceInterval[] intervals = new CConfidenceInterval[nCoeffs];
                for (int i = 0; i < nCoeffs; i++)
                {
                    intervals[i] = GetConfidenceIntervalForCoefficient(i);
                }
                return intervals;
            }
        }

        /// <summary>
        /// One interval per observation. Each interval's own standard-error call refreshes the
        /// prediction cache before the interval's centre is read.
        /// </summary>
        public CConfidenceInterval[] ConfidenceIntervals_YVals
        {
            get
            {
                int nObs = _y_observed.Length;
                CConfidenceInterval[] intervals = new CConfidenceInterval[nObs];
                for (int i = 0; i < nObs; i++)
                {
                    intervals[i] = GetConfidenceIntervalForYi(i);
                }
                return intervals;
            }
        }

        /// <summary>
        /// Returns n itself, so the total variance divides by n: 3 observations give 3.
        /// </summary>
        public int GetDegreesOfFreedom_Total()
        {
            int n = _y_observed.Length;
            int df_total = n;
            return df_total;
        }

        /// <summary>
        /// Returns the coefficient count m, which serves as the regression divisor in the predicted
        /// variance and the F value.
        /// </summary>
        public int GetDegreesOfFreedom_Regression()
        {
            int n = _regression_coeffs.Length;
            int df_regr = n;
            return df_regr; 
        }

        /// <summary>
        /// n − m, the residual divisor: 6 observations and 2 coefficients give 4. Equal counts give
        /// 0, and the divisions that use it then yield infinity or NaN.
        /// </summary>
        public int GetDegreesOfFreedom_Residuals()
        {
            int n = _y_observed.Length;
            int m = _regression_coeffs.Length;
            int df_residuals = n - m;
            return df_residuals;
        }
        /// <summary>
        /// calculate y values yI from x argument values and regression coefficient values
        /// </summary>
        /// <returns>predicted yI values vector</returns>
        public double[] GetYVals_Predicted()
        {
            // Replaces the cache with a new array sized to Y. It then evaluates the function once
            // per observation, using that row's arguments and the current coefficients.
            _y_vals_predicted = new double[_y_observed.Length];
            int nargs = _x_regr_func_args.GetLength(1);

            // One argument buffer is overwritten for each row, so a function that kept the array
            // it received would see later rows' values.
            double[] func_args = new double[nargs];
            for (int i = 0; i < _y_observed.Length; i++)
            {
                for (int j = 0; j < nargs; j++)
                {
                    func_args[j] = _x_regr_func_args[i, j];
                }
                _y_vals_predicted[i] = _regrFunction.Invoke(func_args, _regression_coeffs);
            }
            return _y_vals_predicted;
        }
        /// <summary>
        /// calculate vector of x values avearages
        /// x matrix columns are independent variable values
        /// </summary>
        /// <returns>average x values vector</returns>
        public double[] GetAverageXValues()
        {
            // n comes from Y, so only the first n X rows count. With n of 0 the loops never run
            // and each mean stays 0.
            int n = _y_observed.Length;
            int m = _x_regr_func_args.GetLength(1);

            double[] x_aver = new double[m];
            for (int i = 0; i < n; i++)
            {
                for (int j = 0; j < m; j++)
                {
                    // Each value is divided before it is added: a column of 2, 4, 6 gives 2/3 +
                    // 4/3 + 6/3 = 4.
                    x_aver[j] += _x_regr_func_args[i, j] / n;
                }
            }
            return x_aver;
        }

        /// <summary>
        /// predict y value from independent variable values and regression coefficients
        /// </summary>
        /// <returns>predicted y scalar value</returns>
        public double GetPredictedYByXValues(double[] func_args)
        {
            // Uses the current coefficients and leaves both caches untouched.
            double y_value = _regrFunction.Invoke(func_args, _regression_coeffs);
            return y_value;
        }
        /// <summary>
        /// Evaluates the function with each coefficient raised by one standard error.
        /// </summary>
        public double GetPredictedYByXValues_MaxParams(double[] func_args)
        {
            // Reads all standard errors first, which rebuilds JᵀJ once per coefficient.
            // Coefficients 2 and 1 with errors 0.5 and 0.1 become 2.5 and 1.1 before the call.
            CStatParameter[] std_errors = StandardCoefficientErrors;
            double[] coeffs_max = new double[RegressionCoefficients.Length];
            for (int i = 0; i < coeffs_max.Length; i++)
            {
                coeffs_max[i] = RegressionCoefficients[i] + std_errors[i].Value;
            }
            double y_value = _regrFunction.Invoke(func_args, coeffs_max);
            return y_value;
        }
        /// <summary>
        /// get regression residual array from y observed values and predicted from regression
        /// </summary>
        /// <returns>residual array</returns>
        public double[] GetRegressionResiduals()
        {
            // The length comes from the prediction cache, so GetYVals_Predicted must run first;
            // otherwise the result is an empty array. Observed 3 against predicted 2.5 gives a
            // residual of 0.5.
            int nobs = _y_vals_predicted.Length;
            _residuals = new double[nobs];
            for (int i=0; i<nobs; i++)
            {
                _residuals[i] = _y_observed[i] - _y_vals_predicted[i];
            }
            return _residuals;
        }
         /// <summary>
        /// estimate y residual variance
        /// </summary>
        public double GetResidualVariance()
        {
            // RSS divided by n − m: an RSS of 0.4 with 5 observations and 3 coefficients gives
            // 0.2. Computing the sum refreshes the prediction cache.
            int degrees_of_freedom = GetDegreesOfFreedom_Residuals();
            double residuals_square_sum = GetResidualSquareSum();
            double residuals_variance = residuals_square_sum / degrees_of_freedom;
            return residuals_variance;
        }
        /// <summary>
        /// calculates mean value of array of numbers
        /// </summary>
        /// <returns>mean value</returns>
        public double GetYMean()
        {
            // Plain mean of the observed Y. With no observations it divides 0 by 0 and returns
            // NaN.
            int n = _y_observed.Length;
            double y_sum = 0;
            for (int i = 0; i < n; i++)
            {
                y_sum += _y_observed[i];
            }
            double y_mean = y_sum / n;
            return y_mean;
        }

        /// <summary>
        /// calculates standard deviations for x values (columns)
        /// </summary>
        /// <returns>standard deviations</returns>
        public double[] GetStandardDeviations_X()
        {
            int n = _y_observed.Length;
            int m = _x_regr_func_args.GetLength(1);
            double[] x_std_devs = new double[m];
            // For each column, takes the mean and then the mean squared deviation, both divided by
            // n. A column of 1, 2, 3 has mean 2, squared deviations 1, 0, 1, variance 2/3 and
            // standard deviation about 0.816. With n of 0 each result is NaN.
            for (int j = 0; j < m; j++)
            {
                double x_sum = 0;
                double x_var = 0;
                for (int i = 0; i < n; i++)
                {
                    x_sum += _x_regr_func_args[i, j];
                }
                double x_mean = x_sum / n;
                for (int i = 0; i < n; i++)
                {
                    x_var += (_x_regr_func_args[i, j] - x_mean) * (_x_regr_func_args[i, j] - x_mean);
                }
                double x_variance = x_var / n;
                double x_std_dev = Math.Sqrt(x_variance);
                x_std_devs[j] = x_std_dev;
            }
            return x_std_devs;
        }

        /// <summary>
        /// calculates total square sum for y observed values
        /// </summary>
        /// <returns>total square sum</returns>
        public double GetTotalSquareSum()
        {
            // Sums the squared deviations of Y from its mean. For Y = 1, 2, 3 the result is 2.
            int n = _y_observed.Length;
            double mean = GetYMean();
            double total_square_sum = 0;
            for (int i = 0; i < n; i++)
            {
                total_square_sum += Math.Pow(_y_observed[i] - mean, 2);
            }
            return total_square_sum;
        }

        /// <summary>
        /// calculates regression square sum. 
        /// </summary>
        /// <returns>regression square sum</returns>
        public double GetPredictedSquareSum()
        {
            // Sums the squared deviations of the predictions from the mean of Y. The predictions
            // are refreshed first, so the sum reflects the current coefficients and X.
            _y_vals_predicted = GetYVals_Predicted();
            int n = _y_observed.Length;
            double mean = GetYMean();
            double regr_square_sum = 0;
            for (int i = 0; i < n; i++)
            {
                regr_square_sum += Math.Pow(_y_vals_predicted[i] - mean, 2);
            }
            return regr_square_sum;
        }

        /// <summary>
        /// calculate regression residual square sum
        /// </summary>
        /// <returns>residual square sum</returns>
        public double GetResidualSquareSum()
        {
            // Refreshes the prediction cache, then sums squared residuals: observed 1, 2, 3
            // against predicted 1.5, 2, 2.5 give 0.25 + 0 + 0.25 = 0.5. The residual cache is left
            // as it was.
            _y_vals_predicted = GetYVals_Predicted();
            int n = _y_observed.Length;
            double mean = GetYMean();
            double residual_square_sum = 0;
            for (int i = 0; i < n; i++)
            {
                residual_square_sum += Math.Pow(_y_observed[i] - _y_vals_predicted[i], 2);
            }       
            return residual_square_sum;
        }
        /// <summary>
        /// get total variance for Y
        /// </summary>
        /// <returns>total variance</returns>
        public double GetTotalVariance_Y()
        {
            double[] y_values = _y_observed;
            // Divides the total square sum by n. For Y = 1, 2, 3 this gives 2 / 3, about 0.67.
            int df_total = GetDegreesOfFreedom_Total();
            double total_square_sum = GetTotalSquareSum();
            double total_variance = total_square_sum / df_total;            
            return total_variance;
        }

        public double GetPredictedVariance_Y()
        {
            // Refreshes predictions before summing them; the predicted square sum does so too.
            GetYVals_Predicted();
            // Divides by the coefficient count: a predicted square sum of 1.8 with 2 coefficients
            // gives 0.9.
            int df_regr = GetDegreesOfFreedom_Regression();
            int nRegressionCoeffsCount = _x_regr_func_args.GetLength(1);
            double predicted_square_sum = GetPredictedSquareSum();
            double regression_variance = predicted_square_sum / df_regr;
            return regression_variance;
        }

        /// <summary>
        /// The calls before the ratio refresh the predictions and residuals as a side effect, and
        /// the residual variance result is discarded. The ratio uses sums about the mean of Y:
        /// predicted 1.8 against total 2 gives 0.9.
        /// </summary>
        public double GetRSquare()
        {
            double r_sq = 0;
            this.GetYVals_Predicted();
            this.GetRegressionResiduals();
            this.GetResidualVariance();
            double regression_sum_sq = this.GetPredictedSquareSum();
            double total_sum_sq = GetTotalSquareSum();
            r_sq = regression_sum_sq / total_sum_sq; 
            return r_sq;
        }

        public double GetMultipleRSquare()
        {
            // An R² of 0.81 gives 0.9. A zero total square sum turns R², and so this value, into
            // NaN or infinity.
            double Rsq = this.GetRSquare();
            double MultiRsq = Math.Sqrt(Rsq);
            return MultiRsq;
        }

        public double GetAdjustedRSquare()
        {
            int n = _y_observed.Length;
            int nargs = _x_regr_func_args.GetLength(1);
            double Rsq = GetRSquare();
            // Uses the X column count as the argument count. An R² of 0.9 with 10 observations and
            // 2 columns gives 1 − 0.1 × 9/7 ≈ 0.871. When n equals that count plus one, the
            // divisor is zero and the result is infinite.
            double AdjRsq = 1 - (1 - Rsq) * ((double)(n - 1) / (n - nargs - 1));
            return AdjRsq;
        }

        /// <summary>
        /// get t-statistics for regression coefficient
        /// </summary>
        /// <returns>t-statistics</returns>
        public double GetTStatisticsForCoefficient(int i_coeff)
        {
            double stand_err = GetStandardErrorForCoefficient(i_coeff);
            // A coefficient of 2.0 with a standard error of 0.5 gives t = 4.
            double t_stat = (_regression_coeffs[i_coeff]) / (stand_err);
            return t_stat;
        }

        /// <summary>
        /// check significance of i-th coefficient by comparing it's t-statistic 
        /// with table tabular t-statistic for a given level of significance
        /// </summary>
        /// <param name="i_coeff">coefficient number</param>
        /// <returns>true if coefficient is significant, otherwise - false</returns>
        public bool CheckCoefficientSignificance(int i_coeff)
        {
            int n = _y_observed.Length;
            int m = _x_regr_func_args.GetLength(1);
            
            // The table value uses n − (X columns) − 1 degrees of freedom, matching
            // DegreesOfFreedomForTStatistics rather than the n − m used for the intervals.
            double t_table = CDistributions.GetTabularTStatistics(_lvlSignificance, n - m - 1);
            double t_value = this.GetTStatisticsForCoefficient(i_coeff);
            bool coeff_significant = false;
            // A |t| equal to the table value counts as significant; t = −4 against a table value
            // of 2.57 is significant.
            if (Math.Abs(t_value) < t_table)
            {
                coeff_significant = false; // coefficient not significant
            }
            else
            {
                coeff_significant = true; // coefficient significant
            }
            return coeff_significant;
        }
        /// <summary>
        /// calculates standard error for i-th regression coefficient as
        /// square root of variance of i-th diagonal element of covariance matrix C=kq
        /// where k is a rest variance
        /// q = (J^T J)^-1 is cofactor matrix for coefficients -
        /// inversion of a matrix product of jacobian matrix in current argument-coefficient
        /// point multiplied by it's transposed
        /// </summary>
        /// <returns>standard error for a given coefficient</returns>
        public double GetStandardErrorForCoefficient(int i_coeff)
        {
            double stand_err = 0;

            int n = _y_observed.Length;
            int m = _regression_coeffs.Length;

            // The function vector holds the regression function once per observation, and the
            // coefficient matrix repeats the coefficients on every row. Together they give
            // GetJacobiMatrixByCoefficients one function and one coefficient set per X row.
            UserFunctionEx[] fvector = this.GetFunctionVector();
            double[,] coeffmatrix = GetCoefficientMatrix();
            // Step handed to the Jacobian routine. The prediction standard errors pass 0.001
            // instead, so their JᵀJ can differ slightly from this one.
            double byCoeffStep = 1.0E-5;
            double[,] jacobiMatrix = CDerivatives.GetJacobiMatrixByCoefficients(fvector, _x_regr_func_args, coeffmatrix, byCoeffStep);
            
            double[,] transMatrix = CMatrixAlgebra.TransposeMatrix(jacobiMatrix);
            double[,] jjjt = MatrixAlgebra.CMatrixAlgebra.MatrixMultiplyMatrix(transMatrix, jacobiMatrix);
            // (JᵀJ)⁻¹; only its diagonal entry for the requested coefficient is used below.
            double[,] m2 = MatrixAlgebra.CMatrixAlgebra.InvertMatrix(jjjt);
            double t_tab = CDistributions.GetTabularTStatistics(_lvlSignificance, n - m);

            // The residual sum refreshes the prediction cache. With an RSS of 0.4, 5 observations
            // and 3 coefficients the spread is √0.2 ≈ 0.447, and a diagonal entry of 0.25 then
            // gives 0.447 × 0.5 ≈ 0.224.
            double s2 = GetResidualSquareSum();
            double s = Math.Sqrt(s2 / (n - m));
            stand_err = Math.Sqrt(s2 / (n - m)) * Math.Sqrt(m2[i_coeff, i_coeff]);  
            return stand_err;
        }
        /// <summary>
        /// calculate confidence interval for i-th regression coefficient based on it's standard error
        /// </summary>
        /// <returns>confidence interval for given regression coefficient</returns>
        public CConfidenceInterval GetConfidenceIntervalForCoefficient(int i_coeff)
        {
            int n = _y_observed.Length;
            int m = _regression_coeffs.Length;
            CConfidenceInterval conf_interval = new CConfidenceInterval();
            // Table t at n − m degrees of freedom, the same count the prediction intervals use.
            double t_tab = CDistributions.GetTabularTStatistics(_lvlSignificance, n - m);
            double stand_err = this.GetStandardErrorForCoefficient(i_coeff);
            conf_interval.LowerBound.DescriptionRus = "Нижняя граница доверительного интервала коэффициента нелинейной регрессии " + i_coeff;
            conf_interval.LowerBound.DescriptionEng = "Lower confidence limit for nonlinear regression coefficient " + i_coeff;
            // The interval is coefficient ± t × error: 2.0 with t of 2.78 and error 0.5 gives 0.61
            // to 3.39.
            conf_interval.LowerBound.Value = _regression_coeffs[i_coeff] - t_tab * stand_err;
            conf_interval.UpperBound.DescriptionRus = "Верхняя граница доверительного интервала коэффициента нелинейной регрессии " + i_coeff;
            conf_interval.UpperBound.DescriptionEng = "Upper confidence limit for nonlinear regression coefficient " + i_coeff;
            conf_interval.UpperBound.Value = _regression_coeffs[i_coeff] + t_tab * stand_err;
            return conf_interval;
        }

        /// <summary>
        /// get standard error for regression y values predicted (y estimation)
        /// </summary>
        /// <param name="i_y_observed">number of y estimation</param>
        /// <returns>standard error for given estimation</returns>
        public double GetStandardErrorForYi(int i_y_observed)
        {
            // Computing the residual variance first also refreshes the prediction cache that
            // GetConfidenceIntervalForYi reads right after this call.
            double RestVariance = GetResidualVariance();
            double RestVariation = Math.Sqrt(RestVariance);
            double epsilon = 0.001; // value for partial derivative by coefficient differential calculation
            // Copies row i of X as the arguments of observation i.
            double[] x_arguments = new double[_x_regr_func_args.GetLength(1)];
            for (int j = 0; j < x_arguments.Length; j++)
            {
                x_arguments[j] = _x_regr_func_args[i_y_observed, j];
            }
            UserFunctionEx regr_function_by_x = _regrFunction.Invoke;
            // Gradient g of the function with respect to the coefficients at this observation,
            // taken with step 0.001.
            double[] Fcij = CDerivatives.GetGradientByCoefficients(regr_function_by_x, x_arguments, _regression_coeffs, epsilon);
            UserFunctionEx[] fvect = this.GetFunctionVector();
            double[,] coeffmatrix = this.GetCoefficientMatrix();
            double[,] Jmatrix = CDerivatives.GetJacobiMatrixByCoefficients(fvect, _x_regr_func_args, coeffmatrix, epsilon); // du / de, e - coefficient
            double[,] JmatrixT = MatrixAlgebra.CMatrixAlgebra.TransposeMatrix(Jmatrix);
            double[,] JtJ = MatrixAlgebra.CMatrixAlgebra.MatrixMultiplyMatrix(JmatrixT, Jmatrix);
            double[,] JtJ_1 = MatrixAlgebra.CMatrixAlgebra.InvertMatrix(JtJ);
            // These lines form g(JᵀJ)⁻¹gᵀ, and adding 1 before the root widens the error by one
            // full residual spread. A spread of 0.5 with a quadratic form of 0.44 gives 0.5 ×
            // √1.44 = 0.6.
            double[] FstjFxt = MatrixAlgebra.CMatrixAlgebra.VectorMultiplyMatrix(Fcij, JtJ_1);
            double xt = MatrixAlgebra.CMatrixAlgebra.VectorMultiplyVector(FstjFxt, Fcij);
            double stand_err_Yi = RestVariation * Math.Sqrt(1.0 + xt);
            return stand_err_Yi;
        }
        /// <summary>
        /// calculates standard error of predicted response variable by given regression function
        /// </summary>
        public double GetStandardErrorForYByXValues(double[] func_args)
        {
            // Same steps as GetStandardErrorForYi, but the gradient is taken at the given
            // arguments. JᵀJ still comes from the observed X rows and current coefficients.
            double RestVariance = GetResidualVariance();
            double RestVariation = Math.Sqrt(RestVariance);
            double epsilon = 0.001; // value for partial derivative by coefficient differential calculation
            UserFunctionEx regr_function_by_x = _regrFunction.Invoke;
            double[] Fcij = CDerivatives.GetGradientByCoefficients(regr_function_by_x, func_args, _regression_coeffs, epsilon);
            UserFunctionEx[] fvect = this.GetFunctionVector();
            double[,] coeffmatrix = this.GetCoefficientMatrix();
            double[,] Jmatrix = CDerivatives.GetJacobiMatrixByCoefficients(fvect, _x_regr_func_args, coeffmatrix, epsilon); // du / de, e - coefficient
            double[,] JmatrixT = MatrixAlgebra.CMatrixAlgebra.TransposeMatrix(Jmatrix);
            double[,] JtJ = MatrixAlgebra.CMatrixAlgebra.MatrixMultiplyMatrix(JmatrixT, Jmatrix);
            double[,] JtJ_1 = MatrixAlgebra.CMatrixAlgebra.InvertMatrix(JtJ);
            double[] FstjFxt = MatrixAlgebra.CMatrixAlgebra.VectorMultiplyMatrix(Fcij, JtJ_1);
            double xt = MatrixAlgebra.CMatrixAlgebra.VectorMultiplyVector(FstjFxt, Fcij);
            double stand_err_Yi = RestVariation * Math.Sqrt(1.0 + xt);
            return stand_err_Yi;
        }

        /// <summary>
        /// calculate confidence interval for i_y_value estimation 
        /// as symmetrical interval based on standard error of this estimation
        /// </summary>
        /// <param name="i_y_predicted">number of y estimation</param>
        /// <returns>confidence interval</returns>
        public CConfidenceInterval GetConfidenceIntervalForYi(int i_y_predicted)
        {
            int n = _y_observed.Length;
            int m = _regression_coeffs.Length;
            CConfidenceInterval conf_interval = new CConfidenceInterval();
            // The error is computed before the centre is read, because its residual variance call
            // refreshes the prediction cache that supplies the centre.
            double stand_err_yi = this.GetStandardErrorForYi(i_y_predicted);
            double t_tab = CDistributions.GetTabularTStatistics(_lvlSignificance, n - m);
            // Prediction ± t × error: 5.0 with t of 2.78 and error 0.6 gives about 3.33 to 6.67.
            conf_interval.LowerBound.Value = _y_vals_predicted[i_y_predicted] - t_tab * stand_err_yi;
            conf_interval.LowerBound.DescriptionRus = "Нижняя граница доверительного интервала предсказанного значения Y" + i_y_predicted;
            conf_interval.LowerBound.DescriptionEng = "Lower confidence interval bound for predicted Y" + i_y_predicted + " value";
            conf_interval.UpperBound.Value = _y_vals_predicted[i_y_predicted] + t_tab * stand_err_yi;
            conf_interval.UpperBound.DescriptionRus = "Верхняя граница доверительного интервала предсказанного значения Y" + i_y_predicted;
            conf_interval.UpperBound.DescriptionEng = "Upper confidence interval bound for predicted Y" + i_y_predicted + " value";
            return conf_interval;
        }

        public CConfidenceInterval GetConfidenceIntervalForYByXValues(double[] func_args)
        {
            int n = _y_observed.Length;
            int m = _regression_coeffs.Length;
            CConfidenceInterval conf_interval = new CConfidenceInterval();
            // The centre is evaluated directly from the given arguments, so no cache is read.
            double y_predicted_x = _regrFunction.Invoke(func_args, _regression_coeffs);
            double stand_err_yi = this.GetStandardErrorForYByXValues(func_args);
            double t_tab = CDistributions.GetTabularTStatistics(_lvlSignificance, n - m);
            conf_interval.LowerBound.Value = y_predicted_x - t_tab * stand_err_yi;
            conf_interval.LowerBound.DescriptionRus = "Нижняя граница доверительного интервала предсказанного значения Y при заданных значениях X";
            conf_interval.LowerBound.DescriptionEng = "Lower confidence interval bound for predicted Y with X values given";
            conf_interval.UpperBound.Value = y_predicted_x + t_tab * stand_err_yi;
            conf_interval.UpperBound.DescriptionRus = "Верхняя граница доверительного интервала предсказанного значения Y при заданных значениях X";
            conf_interval.UpperBound.DescriptionEng = "Upper confidence interval bound for predicted Y with X values given";
            return conf_interval;
        }

        /// <summary>
        /// calculate F-statistics for the whole regression function
        /// </summary>
        /// <returns>regression function F-statistics</returns>
        public double GetFStatisticsForWholeRegression()
        {
            double[] y_values = _y_observed;
            int n = y_values.Length;
            int nCoeffCount = _x_regr_func_args.GetLength(1);
            
            double regression_square_sum = GetPredictedSquareSum();
            // Despite the names, these hold degrees of freedom, not variances. F is (predicted SS
            // / coefficient count) / (RSS / (n - m)); both sums refresh the predictions they read.
            // The R² computed here is unused but refreshes the residuals.
            double regression_variance = GetDegreesOfFreedom_Regression();

            double residual_square_sum = GetResidualSquareSum();
            double residuals_variance = GetDegreesOfFreedom_Residuals();

            // With a predicted sum of 1.8, 2 coefficients, an RSS of 0.2 and 6 observations, F =
            // 0.9 / 0.05 = 18.
            double regr_var = regression_square_sum / regression_variance;
            double resid_var = residual_square_sum / residuals_variance;
            double r_2 = GetRSquare();
            double f_stat = regr_var / resid_var;
            return f_stat;
        }
        /// <summary>
        /// check significance of the whole regression function
        /// by comparing it's F-statistics with tabular one with given significance level
        /// </summary>
        /// <returns>true if whole regression is significant, otherwise - false</returns>
        public bool CheckModelSignificance()
        {
            int n = _y_observed.Length;
            int m = _x_regr_func_args.GetLength(1);
            // The table F takes the same degrees of freedom as the F value above (regression,
            // residuals). An F equal to the table value counts as significant.
            double t_table = CDistributions.GetTabularFStatistics(_lvlSignificance, GetDegreesOfFreedom_Regression(), GetDegreesOfFreedom_Residuals());
            double f_value = GetFStatisticsForWholeRegression();
            bool model_significant = false;
            if (f_value < t_table)
            {
                model_significant = false; // model not significant
            }
            else
            {
                model_significant = true; // model significant
            }
            return model_significant;
        }

        public void PrintStatisticalParameter(CStatParameter param)
        {
        }

        public void PrintRegressionParameters()
        {
            // Emits scalar figures first, then five per coefficient, then six per observation. The
            // R² getters in the scalar block fill the residual cache that the per-observation
            // residual descriptions read, so that block must stay before the observation loop.
            int nObsCount = _y_observed.Length;
            int nRegressionCoeffsCount = _x_regr_func_args.GetLength(1);
            int nArgumentsCount = _regression_coeffs.Length;

            PrintStatisticalParameter(this.YObservedCount);
            PrintStatisticalParameter(this.SignificanceLevelDescription);
            PrintStatisticalParameter(this.DeterminationCoefficient);
            PrintStatisticalParameter(this.MultipleDeterminationCoefficient);
            PrintStatisticalParameter(this.AdjustedMultipleDeterminationCoefficient);
            PrintStatisticalParameter(this.ResidualsStdDeviation);
            PrintStatisticalParameter(this.DegreesOfFreedomForTStatistics);
            PrintStatisticalParameter(this.DegreesOfFreedom_Total);
            PrintStatisticalParameter(this.DegreesOfFreedom_Regression);
            PrintStatisticalParameter(this.DegreesOfFreedom_Residuals);
            PrintStatisticalParameter(this.TotalSquareSum);
            PrintStatisticalParameter(this.PredictedSquareSum);
            PrintStatisticalParameter(this.ResidualSquareSum);
            PrintStatisticalParameter(this.TotalYVariance);
            PrintStatisticalParameter(this.PredictedYVariance);
            PrintStatisticalParameter(this.ResidualVariance);
            PrintStatisticalParameter(this.FStatistics_WholeRegression);

            // Loops over the coefficient count, held in nArgumentsCount. Each indexed getter
            // builds its full array to yield one element, and the interval getter is read twice
            // per pass.
            for (int i = 0; i < nArgumentsCount; i++)
            {
                PrintStatisticalParameter(this.RegressionCoefficientsDescription[i]);
                PrintStatisticalParameter(this.TStatistics_Coeffs[i]);
                PrintStatisticalParameter(this.ConfidenceIntervals_Coefficients[i].LowerBound);
                PrintStatisticalParameter(this.ConfidenceIntervals_Coefficients[i].UpperBound);
                PrintStatisticalParameter(this.StandardCoefficientErrors[i]);
            }

            // Each pass rebuilds every Y array, including n standard errors and n intervals, to
            // use one element of each.
            for (int i = 0; i < nObsCount; i++)
            {
                PrintStatisticalParameter(this.YObservedValuesDescription[i]);
                PrintStatisticalParameter(this.Y_PredictedValuesDescription[i]);
                PrintStatisticalParameter(this.RegressionResidualsDescription[i]);
                PrintStatisticalParameter(this.StandardYErrors[i]);
                PrintStatisticalParameter(this.ConfidenceIntervals_YVals[i].LowerBound);
                PrintStatisticalParameter(this.ConfidenceIntervals_YVals[i].UpperBound);
            }
        }

        /// <summary>
        /// An n × m matrix whose rows are all copies of the coefficient vector: coefficients 2 and
        /// 1 with 3 observations give three rows of 2, 1.
        /// </summary>
        private double[,] GetCoefficientMatrix()
        {
            int nobs = _y_observed.Length;
            int ncoef = _regression_coeffs.Length;
            double[,] coeffmatrix = new double[nobs, ncoef];
            for (int i = 0; i < nobs; i++)
            {
                for (int j = 0; j < ncoef; j++)
                {
                    coeffmatrix[i, j] = _regression_coeffs[j];
                }
            }
            return coeffmatrix;
        }

        /// <summary>
        /// n delegates, one per observation, all bound to the same regression function's Invoke.
        /// </summary>
        private UserFunctionEx[] GetFunctionVector()
        {
            int nobs = _y_observed.Length;
            UserFunctionEx[] mfxF = new UserFunctionEx[nobs];
            for (int i = 0; i < nobs; i++)
            {
                mfxF[i] = _regrFunction.Invoke;
            }
            return mfxF;
        }
    }
}
