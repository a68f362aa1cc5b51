/*
 * Computes fit and inference statistics for a regression whose observed Y vector, argument matrix
 * (one row per observation, one column per argument), coefficients and prediction delegate are all
 * supplied through properties; nothing in the class fits the coefficients. Predictions come from
 * calling the delegate on each argument row with the coefficient array, and they are cached in a
 * field. Residuals are then derived from that cache, and most statistics refresh both caches as a
 * side effect before reading them. Sums of squares feed the variances, R square, adjusted R square
 * and F. Standard errors and confidence intervals combine the residual variance, the inverse of
 * X'X (X with a leading column of ones) and a tabulated t value for the stored significance level.
 * Each result is wrapped in a CStatParameter or CConfidenceInterval carrying Russian and English
 * descriptions.
 */
using System;
using RegressionModels;
using System.Collections.Generic;
using MatrixAlgebra;

namespace RegressionStatistics
{

    /// <summary>
    /// Each instance holds its own data, coefficients and function, so two instances never mix
    /// their results.
    /// </summary>
    public class CLinearRegressionStats : IRegressionStats
    {
        /// <summary>
        /// Prediction delegate. Every predicted value in this class, for stored rows and for
        /// caller-supplied arguments, comes from invoking it with an argument row and a coefficient
        /// array, so it alone decides how coefficients pair with arguments.
        /// </summary>
        private RegressionFunction _regrFunction;
        /// <summary>
        /// Observed responses. Its length n is used as the observation count everywhere, including
        /// how many rows of the argument matrix are read, so the matrix needs at least n rows.
        /// </summary>
        private double[] _y_observed;
        /// <summary>
        /// Argument matrix with one row per observation and one column per argument. GetLength(1)
        /// gives the argument count k that every degrees-of-freedom formula here uses.
        /// </summary>
        private double[,] _x_regr_func_args;
        /// <summary>
        /// Coefficients read by the delegate and by the matrix formulas. Index 0 lines up with the
        /// column of ones that TransformArgumentMatrix_X prepends, so the matrix-based standard
        /// errors expect indices up to k.
        /// </summary>
        private double[] _regression_coeffs;
        /// <summary>
        /// Significance level passed to the CDistributions t and F lookups; it affects only the
        /// confidence intervals and the two significance checks.
        /// </summary>
        private double _lvlSignificance;
        /// <summary>
        /// Cache of predictions for the stored rows, replaced whole by each GetYVals_Predicted
        /// call. Many getters trigger that call, so reading a statistic also rewrites this field.
        /// </summary>
        private double[] _y_vals_predicted;
        /// <summary>
        /// Cache of observed minus predicted values, rebuilt by GetRegressionResiduals from
        /// whatever the prediction cache holds at that moment.
        /// </summary>
        private double[] _residuals;
        /// <summary>
        /// Only stored and handed back through FunctionWithInfo; no computation in this class reads
        /// it.
        /// </summary>
        private CFunction _funcWithInfo;

        public CFunction FunctionWithInfo
        {
            get { return this._funcWithInfo; }
            set { this._funcWithInfo = value; }
        }

        // Regression function view
        public RegressionModels.RegressionFunction RegressionFunctionView
        {
            // Replacing the delegate changes every later prediction. Methods that call
            // GetYVals_Predicted pick it up at once, while Y_PredictedValuesDescription keeps
            // showing the old cache until something refreshes it.
            set
            {
                this._regrFunction = value;
            }
            get
            {
                return this._regrFunction;
            }
        }

        // Y values
        public double[] YObservedValues
        {
            // Stores the caller's array reference rather than a copy, so later edits to that array
            // change later results. n for all statistics becomes its length.
            set
            {
                this._y_observed = value;
            }
            get
            {
                return this._y_observed;
            }
        }

        // Конструктор
        public CLinearRegressionStats()
        {
            // Fields start as empty arrays instead of null, so Length and GetLength calls on a
            // fresh instance return zero rather than throw.
            this._y_observed = new double[0];
            this._x_regr_func_args = new double[0, 0];
            // Default level for the t and F table lookups until SignificanceLevel is set.
            this._lvlSignificance = 0.05;
            this._regression_coeffs = new double[0];
            this._y_vals_predicted = new double[0];
            this._residuals = new double[0];
            // Default delegate is RegressionFunctions.RegressionFunctionLinear; assign
            // RegressionFunctionView to use another one.
            this._regrFunction = new RegressionModels.RegressionFunction(RegressionModels.RegressionFunctions.RegressionFunctionLinear);
            this._funcWithInfo = new RegressionModels.CFunction();
        }

        // X values
        public double[,] XRegressionFunctionArguments
        {
            set
            {
                // Stores the reference as given. The matrix must have at least as many rows as
                // YObservedValues has entries, because rows are read by index up to that length.
                this._x_regr_func_args = value;
            }
            get
            {
                return this._x_regr_func_args;
            }
        }

        // Regression coefficients
        public double[] RegressionCoefficients
        {
            set
            {
                // The array is used directly. Its length decides how many entries the
                // coefficient-indexed properties produce, and index 0 is treated as the free term.
                this._regression_coeffs = value;
            }
            get
            {
                return this._regression_coeffs;
            }
        }

        // Level of significance
        public double SignificanceLevel
        {
            set
            {
                // No range check is made; the value goes straight into the CDistributions lookups
                // used by every interval and significance check.
                this._lvlSignificance = value;
            }
            get
            {
                return this._lvlSignificance;
            }
        }

        // Determination coefficient
        public CStatParameter DeterminationCoefficient
        {
            get
            {
                // Each read builds a new CStatParameter and recomputes R square from scratch,
                // refreshing the prediction and residual caches along the way.
                CStatParameter R_square = new CStatParameter();
                R_square.Value = GetRSquare();
                R_square.DescriptionRus = "Коэффициент детерминации";
                R_square.DescriptionEng = "Determination coefficient - the part of the Y variance predicted by regression in the total Y variance";
                return R_square;
            }
        }

        // Multiple determination coefficient
        public CStatParameter MultipleDeterminationCoefficient
        {
            get
            {
                CStatParameter R_multiple = new CStatParameter();
                // Value is the square root of R square, e.g. an R square of 0.81 gives 0.9.
                R_multiple.Value = GetMultipleRSquare();
                R_multiple.DescriptionRus = "Множественный коэффициент детерминации";
                R_multiple.DescriptionEng = "Multiple determination coefficient";
                return R_multiple;
            }
        }

        // Adjusted multiple determination coefficient
        public CStatParameter AdjustedMultipleDeterminationCoefficient
        {
            get
            {
                CStatParameter R_adjusted = new CStatParameter();
                // Recomputed on every read through GetAdjustedRSquare, which applies the
                // degrees-of-freedom correction.
                R_adjusted.Value = GetAdjustedRSquare();
                R_adjusted.DescriptionRus = "Скорректированный коэффициент множественной детерминации, учитывающий поправку на степени свободы общей и остаточной сумм квадратов";
                R_adjusted.DescriptionEng = "Adjusted multiple determination coefficient taking into account degrees of freedom for total and residual square sums";
                return R_adjusted;
            }
        }

        // Observed Y values
        public CStatParameter[] YObservedValuesDescription
        {
            get
            {
                // Built straight from the observed array without touching either cache, so it is
                // valid on a fresh instance as soon as Y is set.
                int num = _y_observed.Length;
                CStatParameter[] YDescr = new CStatParameter[num];
                for (int i = 0; i < num; i++)
                {
                    YDescr[i] = new CStatParameter();
                    YDescr[i].DescriptionRus = "Наблюдаемое значение Y" + i;
                    YDescr[i].DescriptionEng = "Observed Y" + i + " value";
                    YDescr[i].Value = _y_observed[i];
                }
                return YDescr;
            }
        }

        // Regression coefficients
        public CStatParameter[] RegressionCoefficientsDescription
        {
            get
            {
                // One entry per stored coefficient, in the same order as the coefficient array.
                int num = _regression_coeffs.Length;
                CStatParameter[] RegrCoeffsDescr = new CStatParameter[num];
                for (int i = 0; i < num; i++)
                {
                    RegrCoeffsDescr[i] = new CStatParameter();
                    RegrCoeffsDescr[i].Value = _regression_coeffs[i];
                    // Index 0 is labeled the free term because it pairs with the leading column of
                    // ones in the transformed argument matrix.
                    if (i == 0)
                    {
                        RegrCoeffsDescr[i].DescriptionRus = "Свободный член линейной регрессии";
                        RegrCoeffsDescr[i].DescriptionEng = "Linear regression free term";
                    }
                    else
                    {
                        RegrCoeffsDescr[i].DescriptionRus = "Коэффициент линейной регрессии " + i;
                        RegrCoeffsDescr[i].DescriptionEng = "Linear regression coefficient " + i;
                    }
                }
                return RegrCoeffsDescr;
            }
        }

        // Regression residuals
        public CStatParameter[] RegressionResidualsDescription
        {
            get
            {
                // Predictions must be refreshed before residuals, because GetRegressionResiduals
                // sizes its output from the prediction cache. Reversing the two calls would read
                // stale or empty predictions.
                GetYVals_Predicted();
                GetRegressionResiduals();
                int num = _y_observed.Length;
                CStatParameter[] ResidualsDescr = new CStatParameter[num];
                for (int i = 0; i < num; i++)
                {
                    ResidualsDescr[i] = new CStatParameter();
                    // The residual array must be at least as long as the observed Y array. It is
                    // filled by GetRegressionResiduals, which runs at the start of this getter.
                    ResidualsDescr[i].Value = _residuals[i];
                    ResidualsDescr[i].DescriptionRus = "Остаток линейной регрессии " + i;
                    ResidualsDescr[i].DescriptionEng = "Linear regression residual " + i;
                }
                return ResidualsDescr;
            }
        }

        // Predicted Y values
        public CStatParameter[] Y_PredictedValuesDescription
        {
            get
            {
                // Reads the prediction cache without refreshing it. On a new instance with no
                // earlier statistic call it has length zero and this returns an empty array;
                // otherwise it reflects the last refresh.
                int num = _y_vals_predicted.Length;
                CStatParameter[] YPredictedDescr = new CStatParameter[num];
                for (int i = 0; i < num; i++)
                {
                    YPredictedDescr[i] = new CStatParameter();
                    YPredictedDescr[i].Value = _y_vals_predicted[i];
                    YPredictedDescr[i].DescriptionRus = "Предсказанное регрессией значение Y" + i;
                    YPredictedDescr[i].DescriptionEng = "Y" + i + " value predicted by regression";
                }
                return YPredictedDescr;
            }
        }

        // Degrees of freedom for observed Y values
        public CStatParameter DegreesOfFreedom_Total
        {
            get
            {
                CStatParameter num_deg_of_freedom_total = new CStatParameter();
                    // n − 1, e.g. 10 observations give 9.
                    int num_deg_of_freedom = GetDegreesOfFreedom_Total();
                num_deg_of_freedom_total.DescriptionEng = "Degrees of freedom for observed Y square sum (total square sum)";
                num_deg_of_freedom_total.DescriptionRus = "Количество степеней свободы суммы квадратов наблюдаемых значений Y (общей суммы квадратов)";
                num_deg_of_freedom_total.Value = num_deg_of_freedom;
                return num_deg_of_freedom_total;
            }
        }

        // Degrees of freedom for predicted Y values
        public CStatParameter DegreesOfFreedom_Regression
        {
            get
            {
                CStatParameter num_deg_of_freedom_regression = new CStatParameter();
                    // Equals the number of argument columns k, e.g. 2 for a two-column matrix,
                    // however many coefficients are stored.
                    int num_deg_of_freedom = GetDegreesOfFreedom_Regression();
                num_deg_of_freedom_regression.DescriptionEng = "Degrees of freedom for predicted Y square sum (regression square sum)";
                num_deg_of_freedom_regression.DescriptionRus = "Количество степеней свободы суммы квадратов предсказанных регрессией значений Y (общей суммы квадратов).";
                num_deg_of_freedom_regression.Value = num_deg_of_freedom;
                return num_deg_of_freedom_regression;
            }
        }

        // Degrees of freedom for residuals
        public CStatParameter DegreesOfFreedom_Residuals
        {
            get
            {
                CStatParameter num_deg_of_freedom_residuals = new CStatParameter();
                num_deg_of_freedom_residuals.DescriptionEng = "Degrees of freedom for regression residuals square sum";
                num_deg_of_freedom_residuals.DescriptionRus = "Количество степеней свободы суммы квадратов остатков регрессии (остаточной суммы квадратов)";
                // n − k − 1, e.g. n = 10 and k = 2 give 7.
                int num_deg_of_freedom = GetDegreesOfFreedom_Residuals();
                num_deg_of_freedom_residuals.Value = num_deg_of_freedom;
                return num_deg_of_freedom_residuals;
            }
        }

        // Degrees of freedom for Student test
        public CStatParameter DegreesOfFreedomForTStatistics
        {
            get
            {
                // Same n − k − 1 as GetDegreesOfFreedom_Residuals, computed inline here; it is
                // also the degrees of freedom the t and F lookups elsewhere use.
                int nObs = this._y_observed.Length;
                int nArgs = this._x_regr_func_args.GetLength(1);
                CStatParameter num_DegreesOfFreedom_T_test = new CStatParameter();
                num_DegreesOfFreedom_T_test.Value = nObs - nArgs - 1;
                num_DegreesOfFreedom_T_test.DescriptionRus = "Количество степеней свободы t-статистики Стьюдента и F-статистики Фишера";
                num_DegreesOfFreedom_T_test.DescriptionEng = "Degrees of freedom for Student's t-test and Fisher's F-test";
                return num_DegreesOfFreedom_T_test;
            }
        }

        // Significance level
        public CStatParameter SignificanceLevelDescription
        {
            get
            {
                CStatParameter lvlSignificance = new CStatParameter();
                // Exposes the stored level unchanged. Changing SignificanceLevel between reads
                // changes this value and every interval built afterwards.
                lvlSignificance.Value = this._lvlSignificance;
                lvlSignificance.DescriptionRus = "Уровень значимости, установленный для вычисления t-статистик Стьюдента и F-статистик Фишера";
                lvlSignificance.DescriptionEng = "Significance level set up for computing Student's t statistics and Fisher's F statistics";
                return lvlSignificance;
            }
        }

        // Observed Y values count
        public CStatParameter YObservedCount
        {
            get
            {
                CStatParameter Y_CountObserved = new CStatParameter();
                // The count is the observed Y length n, which also bounds the rows read from the
                // argument matrix.
                Y_CountObserved.Value = _y_observed.Length;
                Y_CountObserved.DescriptionRus = "Количество наблюдаемых значений Y";
                Y_CountObserved.DescriptionEng = "Observed Y values count";
                return Y_CountObserved;
            }
        }

        // View average X values
        public CStatParameter[] AverageXValues
        {
            get
            {
                // One entry per argument column. Every entry gets the same description text, with
                // no column index in it.
                int cnt = _x_regr_func_args.GetLength(1);
                CStatParameter[] AvgX_array = new CStatParameter[cnt];
                double[] avg_X = new double[cnt];
                // The preallocated array is replaced by the one GetAverageXValues returns; both
                // have length k.
                avg_X = GetAverageXValues();
                for (int i = 0; i < cnt; i++)
                {
                    AvgX_array[i] = new CStatParameter();
                    AvgX_array[i].Value = avg_X[i];
                    AvgX_array[i].DescriptionRus = "Среднее наблюдаемое значение аргумента функции линейной регрессии";
                    AvgX_array[i].DescriptionEng = "Average value of linear regression function argument";
                }
                return AvgX_array;
            }
        }

        // X standard deviation
        public CStatParameter[] StdDeviationsX
        {
            get
            {
                // Same column layout as AverageXValues; the values come from
                // GetStandardDeviations_X, which divides by n.
                int cnt = _x_regr_func_args.GetLength(1);
                CStatParameter[] StdDeviations_X = new CStatParameter[cnt];
                double[] avg_X = new double[cnt];
                avg_X = GetStandardDeviations_X();
                for (int i = 0; i < cnt; i++)
                {
                    StdDeviations_X[i] = new CStatParameter();
                    StdDeviations_X[i].Value = avg_X[i];
                    StdDeviations_X[i].DescriptionRus = "Стандартное отклонение X" + i;
                    StdDeviations_X[i].DescriptionEng = "X" + i + "standard deviation";
                }
                return StdDeviations_X;
            }
        }

        // Total Y variance
        public CStatParameter TotalYVariance
        {
            get
            {
                CStatParameter TotalVariance = new CStatParameter();
                // SST / (n − 1), computed through GetTotalVariance_Y.
                TotalVariance.Value = GetTotalVariance_Y();
                TotalVariance.DescriptionRus = "Дисперсия наблюдаемых значений Y - общая дисперсия";
                TotalVariance.DescriptionEng = "Variance of observed Y values - total variance";
                return TotalVariance;
            }
        }

        // Predicted Y variance
        public CStatParameter PredictedYVariance
        {
            get
            {
                CStatParameter PredictedVariance = new CStatParameter();
                // SSR / k, computed through GetPredictedVariance_Y, which refreshes predictions
                // first.
                PredictedVariance.Value = GetPredictedVariance_Y();
                PredictedVariance.DescriptionRus = "Дисперсия предсказанных регрессией значений Y - предсказанная дисперсия";
                PredictedVariance.DescriptionEng = "Variance of Y values predicted by regression - predicted variance";
                return PredictedVariance;
            }
        }

        // Residual variance
        public CStatParameter ResidualVariance
        {
            get
            {
                CStatParameter ResidualsVariance = new CStatParameter();
                // SSE / (n − k − 1), computed through GetResidualVariance.
                ResidualsVariance.Value = GetResidualVariance();
                ResidualsVariance.DescriptionRus = "Дисперсия остатков регрессии - остаточная дисперсия";
                ResidualsVariance.DescriptionEng = "Variance of regression residuals - residual variance";
                return ResidualsVariance;
            }
        }

        // Residuals standard deviation
        public CStatParameter ResidualsStdDeviation
        {
            get
            {
                CStatParameter ResidualVariance = new CStatParameter();
                // Square root of the residual variance, e.g. 2.857 gives about 1.690.
                ResidualVariance.Value = Math.Sqrt(GetResidualVariance());
                ResidualVariance.DescriptionRus = "Стандартное отклонение остатков линейной регрессии";
                ResidualVariance.DescriptionEng = "Standard deviation of linear regression residuals";
                return ResidualVariance;
            }
        }

        // Total Y square sum
        public CStatParameter TotalSquareSum
        {
            get
            {
                CStatParameter SS_Total = new CStatParameter();
                // Sum of squared deviations of observed Y from its own mean; it does not depend on
                // the coefficients or the delegate.
                SS_Total.Value = GetTotalSquareSum();
                SS_Total.DescriptionRus = "Сумма квадратов наблюдаемых значений Y";
                SS_Total.DescriptionEng = "Total Y square sum";
                return SS_Total;
            }
        }

        // Predicted Y square sum
        public CStatParameter PredictedSquareSum
        {
            get
            {
                CStatParameter SS_Predicted = new CStatParameter();
                // Refreshes predictions before summing, so it always reflects the current delegate
                // and coefficients.
                SS_Predicted.Value = GetPredictedSquareSum();
                SS_Predicted.DescriptionRus = "Сумма квадратов предсказанных регрессией значений Y";
                SS_Predicted.DescriptionEng = "Predicted Y square sum";
                return SS_Predicted;
            }
        }

        // Residual square sum
        public CStatParameter ResidualSquareSum
        {
            get
            {
                CStatParameter SS_Residuals = new CStatParameter();
                // Recomputed from fresh predictions, not taken from the residual cache.
                SS_Residuals.Value = GetResidualSquareSum();
                SS_Residuals.DescriptionRus = "Сумма квадратов остатков регрессии";
                SS_Residuals.DescriptionEng = "Regression residual square sum";
                return SS_Residuals;
            }
        }

        // Partial Fisher test for regression coefficients
        public CStatParameter[] PartialFStatistics
        {
            get
            {
                // One entry per coefficient. Each entry rebuilds and inverts X'X through
                // GetTStatisticsForCoefficient, so the cost grows with the coefficient count.
                int num = _regression_coeffs.Length;
                CStatParameter[] PartialFStat = new CStatParameter[num];
                for (int i = 0; i < num; i++)
                {
                    PartialFStat[i] = new CStatParameter();
                    PartialFStat[i].Value = GetPartialFStatistics(i);
                    PartialFStat[i].DescriptionRus = "Частная F-статистика коэффициента линейной регрессии " + i;
                    PartialFStat[i].DescriptionEng = "Partial F-test for linear regression coefficient " + i;
                }
                return PartialFStat;
            }
        }

        // Standard errors for regression coefficients
        public CStatParameter[] StandardCoefficientErrors
        {
            get
            {
                int num = _regression_coeffs.Length;
                CStatParameter[] StdCoefErr = new CStatParameter[num];
                for (int i = 0; i < num; i++)
                {
                    StdCoefErr[i] = new CStatParameter();
                    // GetStandardErrorForCoefficient indexes the inverted (k + 1) × (k + 1) matrix
                    // by i, so the coefficient array must not be longer than k + 1.
                    StdCoefErr[i].Value = GetStandardErrorForCoefficient(i);
                    StdCoefErr[i].DescriptionRus = "Стандартная ошибка коэффициента регрессии " + i;
                    StdCoefErr[i].DescriptionEng = "Standard error of regression coefficient" + i + " (linear model)";
                }
                return StdCoefErr;
            }
        }

        // Standard errors for predicted Y values
        public CStatParameter[] StandardYErrors
        {
            get
            {
                // Sized by n rather than by the prediction cache, so it works even before
                // predictions have been computed.
                int num = _y_observed.Length;
                CStatParameter[] StdYErr = new CStatParameter[num]; 
                for (int i = 0; i < num; i++)
                {
                    StdYErr[i] = new CStatParameter();
                    // Each entry rebuilds and inverts the matrix, so n observations mean n
                    // inversions.
                    StdYErr[i].Value = GetStandardErrorForYi(i);
                    StdYErr[i].DescriptionRus = "Стандартная ошибка предсказанного значения Y" + i;
                    StdYErr[i].DescriptionEng = "Standard error of predicted Y" + i + " value";
                }
                return StdYErr;
            }
        }

        // t-statistics for regression coefficients
        public CStatParameter[] TStatistics_Coeffs
        {
            get
            {
                int num = _regression_coeffs.Length;
                CStatParameter[] TStat_Coefs = new CStatParameter[num];
                for (int i = 0; i < num; i++)
                {
                    TStat_Coefs[i] = new CStatParameter();
                    // Coefficient divided by its standard error. A zero standard error gives
                    // infinity or NaN rather than an exception, since this is double division.
                    TStat_Coefs[i].Value = GetTStatisticsForCoefficient(i);
                    TStat_Coefs[i].DescriptionRus = "t-статистика коэффициента регрессии " + i;
                    TStat_Coefs[i].DescriptionEng = "t statistics of regression coefficient " + i;
                }
                return TStat_Coefs;
            }
        }

        // F-statistics for whole linear model
        public CStatParameter FStatistics_WholeRegression
        {
            get
            {
                CStatParameter FStatistics = new CStatParameter();
                // Derived from R square, so reading it refreshes the caches just as
                // DeterminationCoefficient does.
                FStatistics.Value = GetFStatisticsForWholeRegression();
                FStatistics.DescriptionRus = "F-статистика Фишера для уравнения регрессии в целом";
                FStatistics.DescriptionEng = "Fisher's F-test for whole regression function";
                return FStatistics;
            }
        }

        // Confidence intervals for regression coefficients
        public CConfidenceInterval[] ConfidenceIntervals_Coefficients
        {
            get
            {
                int num = _regression_coeffs.Length;
                CConfidenceInterval[] ConfIntervals_Coef = new CConfidenceInterval[num];
                for (int i = 0; i < num; i++)
                {
                    // Each interval is the coefficient plus or minus the tabulated t times its
                    // standard error, computed independently for each index.
                    ConfIntervals_Coef[i] = GetConfidenceIntervalForCoefficient(i);
                }
                return ConfIntervals_Coef;
            }
        }

        // Confidence intervals for predicted Y values
        public CConfidenceInterval[] ConfidenceIntervals_YVals
        {
            get
            {
                int num = _y_observed.Length;
                CConfidenceInterval[] ConfIntervals_YVals = new CConfidenceInterval[num];
                double[] Y_low_bound = new double[num];
                double[] Y_up_bound = new double[num];
                for (int i = 0; i < num; i++)
                {
                    // Each call refreshes predictions and residuals, then reads the freshly filled
                    // prediction cache for the interval centre.
                    ConfIntervals_YVals[i] = GetConfidenceIntervalForYi(i);
                    Y_low_bound[i] = ConfIntervals_YVals[i].LowerBound.Value;
                    Y_up_bound[i] = ConfIntervals_YVals[i].UpperBound.Value;
                }
                return ConfIntervals_YVals;
            }
        }

        // Get degrees of freedom for total Y square sum
        public int GetDegreesOfFreedom_Total()
        {
            // Returns n − 1. With one observation this is 0, so GetTotalVariance_Y divides a zero
            // sum by zero and yields NaN.
            int nObs = _y_observed.Length;
            int nArgs = _x_regr_func_args.GetLength(1);
            return nObs - 1;
        }

        // Get degrees of freedom for predicted Y square sum
        public int GetDegreesOfFreedom_Regression()
        {
            // k, regardless of how many coefficients are stored.
            int num = _x_regr_func_args.GetLength(1);
            return num;
        }

        // Get degrees of freedom for residuals square sum
        public int GetDegreesOfFreedom_Residuals()
        {
            int nObs = _y_observed.Length;
            int nArgs = _x_regr_func_args.GetLength(1);
            // When n ≤ k + 1 this is zero or negative, and the residual variance that divides by
            // it becomes infinite, NaN or negative.
            return nObs - nArgs - 1;
        }

        // Get predicted Y values
        public double[] GetYVals_Predicted()
        {
            // The cache is replaced with a new array of length n on every call, so arrays returned
            // by earlier calls keep their old values.
            _y_vals_predicted = new double[_y_observed.Length];
            int num = _x_regr_func_args.GetLength(1);
            // One buffer is reused for every row, so the delegate receives the same array object
            // each time with new contents. A delegate that keeps the reference will see it change.
            double[] x_val_n_func_arg = new double[num];
            for (int i = 0; i < _y_observed.Length; i++)
            {
                for (int j = 0; j < num; j++)
                {
                    // Copies row i, column j into the buffer; the row index runs to n − 1, so the
                    // matrix needs at least n rows.
                    x_val_n_func_arg[j] = _x_regr_func_args[i, j];
                }
                // The delegate gets the full coefficient array and decides itself how it pairs
                // with the k arguments.
                _y_vals_predicted[i] = _regrFunction(x_val_n_func_arg, _regression_coeffs);
            }
            return _y_vals_predicted;
        }

        // Get average argument values for function
        public double[] GetAverageXValues()
        {
            // n comes from the Y array, not from the matrix rows.
            int nObs = _y_observed.Length;
            int nArgs = _x_regr_func_args.GetLength(1);
            double[] avgX = new double[nArgs];
            for (int i = 0; i < nObs; i++)
            {
                for (int j = 0; j < nArgs; j++)
                {
                    // Each term is divided by n before it is added, so the running value is
                    // already the mean; e.g. column values 1, 2, 3 add 1/3 + 2/3 + 1 = 2. With n =
                    // 0 the loops do not run and every mean stays 0.
                    avgX[j] += _x_regr_func_args[i, j] / nObs;
                }
            }
            return avgX;
        }

        // Get predicted Y value by X values for function arguments
        public double GetPredictedYByXValues(double[] func_args)
        {
            // Evaluates the delegate with the stored coefficients on caller-supplied arguments and
            // touches neither cache.
            double Y_val_ret = _regrFunction(func_args, _regression_coeffs);
            return Y_val_ret;
        }

        // Get predicted y value by X values using coefficients increased by their standard errors
        public double GetPredictedYByXValues_MaxParams(double[] func_args)
        {
            // Takes one coefficient per X column plus the free term, however many there are.
            CStatParameter[] errors = this.StandardCoefficientErrors;
            double[] x = new double[this.RegressionCoefficients.Length];
            for (int i = 0; i < x.Length; i++)
            {
                // Each coefficient is shifted upward by its own standard error, e.g. coefficients
                // 1 and 2 with errors 0.1 and 0.3 become 1.1 and 2.3 before the delegate is
                // called.
                x[i] = this.RegressionCoefficients[i] + errors[i].Value;
            }
            double[] reg_params_max = x;
            double Y_val_ret =_regrFunction(func_args, reg_params_max);
            return Y_val_ret;
        }

        // Get residuals
        public double[] GetRegressionResiduals()
        {
            int num = _y_vals_predicted.Length;
            _residuals = new double[num];
            for (int i = 0; i < num; i++)
            {
                // Residual i is observed i minus predicted i, e.g. 5 − 4.2 = 0.8. The loop runs
                // over the prediction cache length and reads the observed array at the same index.
                _residuals[i] = _y_observed[i] - _y_vals_predicted[i];
            }
            return _residuals;
        }

        // Get residual variance
        public double GetResidualVariance()
        {
            int dfResiduals = GetDegreesOfFreedom_Residuals();
            double residualSquareSum = GetResidualSquareSum();
            // A double divided by an int is promoted to double, so zero degrees of freedom give
            // infinity or NaN instead of an exception; e.g. SSE 20 over 7 is about 2.857.
            double dblResidualVariance = residualSquareSum / dfResiduals;
            return dblResidualVariance;
        }

        // Get average Y values
        public double GetYMean()
        {
            int nObs = _y_observed.Length;
            double sum = 0;
            int i;
            for (i = 0; i < nObs; i++)
            {
                sum = sum + _y_observed[i];
            }
            // Double division: with n = 0 the sum is 0 and 0 / 0 gives NaN.
            double dblYMean = sum / nObs;
            return dblYMean;
        }

        // Get standard deviation X
        public double[] GetStandardDeviations_X()
        {
            int nObs = _y_observed.Length;
            int nArgs = _x_regr_func_args.GetLength(1);
            double[] dblDevSquaresSum = new double[nArgs];
            double[] dblStandardDeviations = new double[nArgs];
            int row;
            for (int i = 0; i < nArgs; i++)
            {
                double devSquareSum = 0;
                double w = 0;
                for (row = 0; row < nObs; row++)
                {
                    w = w + _x_regr_func_args[row, i];
                }
                // The column mean is found first, and the same rows are then scanned again for
                // squared deviations from it.
                double dblMean = w / nObs;
                for (row = 0; row < nObs; row++)
                {
                    devSquareSum = devSquareSum + (_x_regr_func_args[row, i] - dblMean) * (_x_regr_func_args[row, i] - dblMean);
                }
                // Divides by n, not n − 1; e.g. values 1, 2, 3 give a squared-deviation sum of 2,
                // a variance of 2/3 and a deviation of about 0.816.
                double dblVariance = devSquareSum / nObs;
                double dblStdDeviation = Math.Sqrt(dblVariance);
                dblStandardDeviations[i] = dblStdDeviation;
            }
            return dblStandardDeviations;
        }

        // Get total square sum
        public double GetTotalSquareSum()
        {
            int num = _y_observed.Length;
            double dblMean = GetYMean();
            double dblSumSquares = 0;
            for (int i = 0; i < num; i++)
            {
                // SST = Σ(yᵢ − ȳ)², e.g. y = 1, 2, 3 with mean 2 gives 1 + 0 + 1 = 2.
                dblSumSquares = dblSumSquares + Math.Pow((_y_observed[i] - dblMean), 2.0);
            }
            return dblSumSquares;
        }

        // Get predicted square sum
        public double GetPredictedSquareSum()
        {
            // Refreshes predictions first, so the sum uses the current coefficients and delegate.
            GetYVals_Predicted();
            int num = _y_observed.Length;
            double dblMean = GetYMean();
            double dblSumResiduals = 0;
            for (int i = 0; i < num; i++)
            {
                // Deviations are taken from the observed-Y mean, not the mean of the predictions;
                // e.g. predictions 1.5, 2, 2.5 with ȳ = 2 give 0.25 + 0 + 0.25 = 0.5.
                dblSumResiduals = dblSumResiduals + Math.Pow((_y_vals_predicted[i] - dblMean), 2.0);
            }
            return dblSumResiduals;
        }

        // Get residual square sum
        public double GetResidualSquareSum()
        {
            GetYVals_Predicted();
            int num = _y_observed.Length;
            double dblMean = GetYMean();
            double dblSumResiduals = 0;
            for (int i = 0; i < num; i++)
            {
                // SSE = Σ(yᵢ − ŷᵢ)², taken from the just-refreshed predictions rather than the
                // residual cache.
                dblSumResiduals = dblSumResiduals + Math.Pow((_y_observed[i] - _y_vals_predicted[i]), 2.0);
            }
            return dblSumResiduals;
        }

        // Get total Y variance
        public double GetTotalVariance_Y()
        {
            double[] y_observed = _y_observed;
            int dfTotal = GetDegreesOfFreedom_Total();
            double totalSquareSum = GetTotalSquareSum();
            // SST / (n − 1), e.g. 100 / 9 ≈ 11.11 for 10 observations.
            double dblTotalVariance = totalSquareSum / dfTotal;
            return dblTotalVariance;
        }

        // Get predicted Y variance
        public double GetPredictedVariance_Y()
        {
            double[] y_predicted = GetYVals_Predicted();
            int dfRegression = GetDegreesOfFreedom_Regression();
            int nArgs = _x_regr_func_args.GetLength(1);
            double predictedSquareSum = GetPredictedSquareSum();
            // SSR / k, e.g. an SSR of 80 with 2 arguments gives 40. With k = 0 the double division
            // yields infinity or NaN.
            double dblPredictedVariance = predictedSquareSum / dfRegression;
            return dblPredictedVariance;
        }

        // ? Get R square
        public double GetRSquare()
        {
            double dblRSquare = 0;
            // Predictions are refreshed first, then residuals, and GetPredictedSquareSum refreshes
            // the shared prediction field again before it reads it. Every statistic built on R
            // square, such as F and adjusted R square, relies on this refresh.
            double[] dblPredictedVals = GetYVals_Predicted();
            double[] dblResiduals = GetRegressionResiduals();
            double dblResidualVariance = GetResidualVariance();
            double dblPredictedVariance = GetPredictedSquareSum();
            double dblTotalVariance = GetTotalSquareSum();
            // R square is SSR / SST, e.g. 80 / 100 = 0.8. An SST of zero (all Y equal) gives
            // infinity or NaN.
            dblRSquare = dblPredictedVariance / dblTotalVariance;
            return dblRSquare;
        }

        // ? Get R multiple
        public double GetMultipleRSquare()
        {
            double dblMultipleR = 0;
            double dblRSquare = GetRSquare();
            // Square root of R square, e.g. 0.64 gives 0.8.
            dblMultipleR = Math.Sqrt(dblRSquare);
            return dblMultipleR;
        }

        // ? Get adjusted R square
        public double GetAdjustedRSquare()
        {
            int nObs = _y_observed.Length;
            int nArgs = _x_regr_func_args.GetLength(1);
            double dblRSquare = GetRSquare();
            // The cast keeps (n − 1)/(n − k − 1) from truncating in integer division; e.g. R² =
            // 0.8, n = 10, k = 2 gives 1 − 0.2 × 9/7 ≈ 0.743.
            double dblAdjustedRSqare = 1 - (1 - dblRSquare) * ((double)(nObs - 1) / (nObs - nArgs - 1));
            return dblAdjustedRSqare;
        }

        // Get standard error in coefficients
        public double GetStandardErrorForCoefficient(int i_coeff)
        {
            double dblStdError = 0;
            // Design matrix with a leading column of ones: n rows and k + 1 columns.
            double[,] TransformedArgMatrix = TransformArgumentMatrix_X();
            double[] dblPredictedVals = GetYVals_Predicted();
            double[] dblRegrResiduals = GetRegressionResiduals();
            // Residual variance s² = SSE/(n − k − 1); the call refreshes predictions itself.
            double dblResidualVariance = GetResidualVariance();
            double[,] TransArgMatrixTransposed = CMatrixAlgebra.TransposeMatrix(TransformedArgMatrix);
            double[,] PreInvert = CMatrixAlgebra.MatrixMultiplyMatrix(TransArgMatrixTransposed, TransformedArgMatrix);
            // CMatrixAlgebra inverts X'X; the diagonal entry for a coefficient scales that
            // coefficient's variance.
            double[,] InvertedArgMatrix = CMatrixAlgebra.InvertMatrix(PreInvert);
            double C_ii = InvertedArgMatrix[i_coeff, i_coeff];
            // SEᵢ = s·√Cᵢᵢ, e.g. s² = 4 and Cᵢᵢ = 0.25 give 2 × 0.5 = 1.
            dblStdError = Math.Sqrt(dblResidualVariance) * Math.Sqrt(C_ii);
            return dblStdError;
        }

        // Get partial F statistics for coefficients
        public double GetPartialFStatistics(int i_coeff)
        {
            double tStat = GetTStatisticsForCoefficient(i_coeff);
            // Square of the t statistic, e.g. t = 3 gives 9, so it carries no sign.
            double dblPartialFStatistics = Math.Pow(tStat, 2.0);
            return dblPartialFStatistics;
        }

        // Get t-statistics for coefficients
        public double GetTStatisticsForCoefficient(int i_coeff)
        {
            double dblStdError = GetStandardErrorForCoefficient(i_coeff);
            // e.g. a coefficient of 2.0 with standard error 0.5 gives t = 4.
            double dblTStatistics = _regression_coeffs[i_coeff] / dblStdError;
            return dblTStatistics;
        }

        // Check coefficient significance by calculating t-statistics
        public bool CheckCoefficientSignificance(int i_coeff)
        {
            int nObs = _y_observed.Length;
            int nArgs = _x_regr_func_args.GetLength(1);
            // Looks up the tabulated t at the stored level with n − k − 1 degrees of freedom.
            double tabl_t_statistics = CDistributions.GetTabularTStatistics(_lvlSignificance, nObs - nArgs - 1);
            double dblTStatistics = GetTStatisticsForCoefficient(i_coeff);
            bool is_coef_signif = false;
            // Compares the absolute t, so negative coefficients are judged by size alone; a value
            // equal to the table value counts as significant.
            if (Math.Abs(dblTStatistics) < tabl_t_statistics)
            {
                is_coef_signif = false;
            }
            else
            {
                is_coef_signif = true;
            }
            return is_coef_signif;
        }

        // Get F-statistics for whole regression model
        public double GetFStatisticsForWholeRegression()
        {
            int nObs = _y_observed.Length;
            int nArgs = _x_regr_func_args.GetLength(1);
            double dblRSquare = GetRSquare();
            // F = R²/(1 − R²) × (n − k − 1)/k; e.g. R² = 0.8, n = 10, k = 2 gives 4 × 3.5 = 14.
            // The cast avoids integer division, and an R² of 1 or k = 0 gives infinity or NaN.
            double dblFStatistics = dblRSquare / (1 - dblRSquare) * ((double)(nObs - nArgs - 1) / nArgs);
            return dblFStatistics;
        }

        // Check model significance by calculating F-statistics
        public bool CheckModelSignificance()
        {
            int nObs = _y_observed.Length;
            int nArgs = _x_regr_func_args.GetLength(1);
            // Uses the same stored significance level as the t lookups.
            double tabl_f_statistics = CDistributions.GetTabularFStatistics(_lvlSignificance, nArgs, nObs - nArgs - 1);
            double dblFStat = GetFStatisticsForWholeRegression();
            bool is_model_signif = false;
            // The model counts as significant when F is at least the tabulated value. Degrees of
            // freedom are passed as (k, n - k - 1), numerator first.
            if (dblFStat < tabl_f_statistics)
            {
                is_model_signif = false;

            }
            else
            {
                is_model_signif = true;
            }
            return is_model_signif;
        }

        // Get confidence interval for regression free term
        public CConfidenceInterval GetConfidenceIntervalForFreeTerm()
        {
            CConfidenceInterval conf_int_free_term = new CConfidenceInterval();
            int nObs = _y_observed.Length;
            int nArgs = _x_regr_func_args.GetLength(1);
            double[] dblPredictedVals = GetYVals_Predicted();
            double[] dblRegrResiduals = GetRegressionResiduals();
            // Tabulated t for n − k − 1 degrees of freedom at the stored level.
            double tabl_t_statistics = CDistributions.GetTabularTStatistics(_lvlSignificance, nObs - nArgs - 1);
            double dblResidualVariance = GetResidualVariance();
            double dblResidSquareSum = Math.Sqrt(dblResidualVariance);
            // This half-width is t·SE, built from the C_00 standard error as in
            // GetConfidenceIntervalForCoefficient(0).
            double dblStdFreeTermError = GetStandardErrorForCoefficient(0);
            // The bounds are the free term plus or minus t·SE; e.g. free term 2.0, t 2.365 and SE
            // 0.5 give 0.8175 and 3.1825.
            conf_int_free_term.LowerBound.Value = (_regression_coeffs[0] - tabl_t_statistics * dblStdFreeTermError);
            conf_int_free_term.LowerBound.DescriptionRus = "Нижняя граница доверительного интервала для свободного члена линейной регрессии";
            conf_int_free_term.LowerBound.DescriptionEng = "Lower confidence bound for free term of linear regression";
            conf_int_free_term.UpperBound.Value = (_regression_coeffs[0] + tabl_t_statistics * dblStdFreeTermError);
            conf_int_free_term.UpperBound.DescriptionRus = "Верхняя граница доверительного интервала для свободного члена линейной регрессии";
            conf_int_free_term.UpperBound.DescriptionEng = "Upper confidence bound for free term of linear regression";
            return conf_int_free_term;
        }

        // Get confidence interval for X coefficients
        public CConfidenceInterval GetConfidenceIntervalForCoefficient(int i_coeff)
        {
            int nObs = _y_observed.Length;
            int nArgs = _x_regr_func_args.GetLength(1);
            // dblDegreesOfFreedom holds the tabulated t value returned here, which becomes the
            // multiplier of the standard error below.
            double dblDegreesOfFreedom = CDistributions.GetTabularTStatistics(_lvlSignificance, nObs - nArgs - 1);
            double[] dblYPredicted = GetYVals_Predicted();
            double[] dblRegrResiduals = GetRegressionResiduals();
            CConfidenceInterval conf_int = new CConfidenceInterval();
            // Standard error for index i_coeff. The index must be below both the coefficient
            // length and k + 1.
            double dblStdCoefficientError = GetStandardErrorForCoefficient(i_coeff);
            // The interval is symmetric around the coefficient: lower and upper bounds use the
            // same half-width.
            conf_int.LowerBound.Value = (_regression_coeffs[i_coeff] - dblDegreesOfFreedom * dblStdCoefficientError);
            conf_int.LowerBound.DescriptionRus = "Нижняя граница доверительного интервала для коэффициента регрессии " + i_coeff;
            conf_int.LowerBound.DescriptionEng = "Lower confidence limit for linear regression coefficient " + i_coeff;
            conf_int.UpperBound.Value = (_regression_coeffs[i_coeff] + dblDegreesOfFreedom * dblStdCoefficientError);
            conf_int.UpperBound.DescriptionRus = "Верхняя граница доверительного интервала для коэффициента регрессии " + i_coeff;
            conf_int.UpperBound.DescriptionEng = "Upper confidence limit for linear regression coefficient " + i_coeff;
            return conf_int;
        }

        // Transform X values array for prognostic function creation
        private double[,] TransformArgumentMatrix_X()
        {
            int nObs = _y_observed.Length;
            int nArgs = _x_regr_func_args.GetLength(1);
            // The result has k + 1 columns: column 0 is 1 for every row, and columns 1 to k copy
            // the arguments.
            double[,] x_arr_regr = new double[nObs, nArgs + 1];
            List<List<double>> dblRegrLinFuncArgs = new List<List<double>>(nObs);
            for (int i = 0; i < nObs; i++)
            {
                dblRegrLinFuncArgs.Add(new List<double>(nArgs));
                // The leading 1 is what makes coefficient 0 act as the free term in the X'X
                // formulas.
                dblRegrLinFuncArgs[i].Add(1);
                for (int j = 0; j < nArgs; j++)
                {
                    dblRegrLinFuncArgs[i].Add(_x_regr_func_args[i, j]);
                }
            }
            // Copies the row lists into the rectangular array. Only the first n rows of the
            // argument matrix are used.
            for (int i = 0; i < nObs; i++)
            {
                for (int j = 0; j < (nArgs + 1); j++)
                {
                    x_arr_regr[i, j] = dblRegrLinFuncArgs[i][j];
                }
            }
            return x_arr_regr;
        }

        // Get confidence bounds for Y vals predicted by regression
        public CConfidenceInterval GetConfidenceIntervalForYi(int i_y_predicted)
        {
            CConfidenceInterval conf_int_y_predicted = new CConfidenceInterval();          
            int nObs = _y_observed.Length;
            int nArgs = _x_regr_func_args.GetLength(1);
            // Refreshes predictions and residuals; the interval centre below is read from the
            // refreshed cache.
            double[] dblYPredicted = GetYVals_Predicted();
            double[] dblRegrResiduals = GetRegressionResiduals();
            double dblResidVar = GetResidualVariance();
            double dblResidSqrt = Math.Sqrt(dblResidVar);
            double[,] TransformedArgMatrix = TransformArgumentMatrix_X();
            // Holds row i of the design matrix, including its leading 1.
            double[] ArgMatrixIndexed_Yi = new double[TransformedArgMatrix.GetLength(1)];
            double tabl_t_statistics = CDistributions.GetTabularTStatistics(_lvlSignificance, nObs - nArgs - 1);
            for (int i = 0; i < TransformedArgMatrix.GetLength(1); i++)
            {
                // i_y_predicted must be below n, since it indexes both a design-matrix row and the
                // prediction cache.
                ArgMatrixIndexed_Yi[i] = TransformedArgMatrix[i_y_predicted, i];
            }
            double[,] TransArgMatrixTransposed = CMatrixAlgebra.TransposeMatrix(TransformedArgMatrix);
            double[,] PreInvert = CMatrixAlgebra.MatrixMultiplyMatrix(TransArgMatrixTransposed, TransformedArgMatrix);
            double[,] InvertedArgMatrix = CMatrixAlgebra.InvertMatrix(PreInvert);
            double[] PreMultiL = CMatrixAlgebra.VectorMultiplyMatrix(ArgMatrixIndexed_Yi, InvertedArgMatrix);
            double PreMultiR = CMatrixAlgebra.VectorMultiplyVector(PreMultiL, ArgMatrixIndexed_Yi);
            // Standard error of the fitted value, s·√(xᵢᵀ(XᵀX)⁻¹xᵢ); e.g. s = 2 and a quadratic
            // form of 0.09 give 0.6.
            double dblStdErrorInYi = dblResidSqrt * Math.Sqrt(PreMultiR);
            // The bounds are ŷᵢ plus or minus t·SE; e.g. t = 2.365 and SE = 0.6 give a half-width
            // of about 1.419.
            conf_int_y_predicted.LowerBound.Value = _y_vals_predicted[i_y_predicted] - tabl_t_statistics * dblStdErrorInYi;
            conf_int_y_predicted.LowerBound.DescriptionRus = "Нижняя граница доверительного интервала предсказанного значения Y" + i_y_predicted;
            conf_int_y_predicted.LowerBound.DescriptionEng = "Lower confidence interval bound for predicted Y" + i_y_predicted + " value";
            conf_int_y_predicted.UpperBound.Value = _y_vals_predicted[i_y_predicted] + tabl_t_statistics * dblStdErrorInYi;
            conf_int_y_predicted.UpperBound.DescriptionRus = "Верхняя граница доверительного интервала предсказанного значения Y" + i_y_predicted;
            conf_int_y_predicted.UpperBound.DescriptionEng = "Upper confidence interval bound for predicted Y" + i_y_predicted + " value";
            return conf_int_y_predicted;
        }

        // Get standard error for particular Y value
        public double GetStandardErrorForYi(int i_y_observed)
        {
            // Unlike the confidence-interval method, this does not refresh residuals first. The
            // residual variance it reads refreshes the predictions itself.
            double dblResidVar = GetResidualVariance();
            double dblResidSqrt = Math.Sqrt(dblResidVar);
            double[,] TransformedArgMatrix = TransformArgumentMatrix_X();
            double[] ArgMatrixIndexed_Yi = new double[TransformedArgMatrix.GetLength(1)];
            for (int i = 0; i < TransformedArgMatrix.GetLength(1); i++)
            {
                // Same design-matrix row as in GetConfidenceIntervalForYi, so both methods get the
                // same standard error for index i.
                ArgMatrixIndexed_Yi[i] = TransformedArgMatrix[i_y_observed, i];
            }
            double[,] TransArgMatrixTransposed = CMatrixAlgebra.TransposeMatrix(TransformedArgMatrix);
            double[,] PreInvert = CMatrixAlgebra.MatrixMultiplyMatrix(TransArgMatrixTransposed, TransformedArgMatrix);
            double[,] InvertedArgMatrix = CMatrixAlgebra.InvertMatrix(PreInvert);
            double[] PreMultiL = CMatrixAlgebra.VectorMultiplyMatrix(ArgMatrixIndexed_Yi, InvertedArgMatrix);
            double PreMultiR = CMatrixAlgebra.VectorMultiplyVector(PreMultiL, ArgMatrixIndexed_Yi);
            // s times the square root of the quadratic form, with no t multiplier applied here.
            double dblStdErrorInYi = dblResidSqrt * Math.Sqrt(PreMultiR);
            return dblStdErrorInYi;
        }

        // Get standard error for Y vals predicted by X values given
        public double GetStandardErrorForYByXValues(double[] func_args)
        {
            int cntXargs = _x_regr_func_args.GetLength(1);
            double[] dblRegrResiduals = GetRegressionResiduals();
            double dblResidVar = GetResidualVariance();
            double dblResidSqrt = Math.Sqrt(dblResidVar);
            double[,] TransformedArgMatrix = TransformArgumentMatrix_X();
            double regr_dep = GetPredictedYByXValues(func_args);
            double[] ArgCoeffsGiven = new double[TransformedArgMatrix.GetLength(1)];
            // The leading 1 pairs with the free-term column, so func_args holds only the k
            // argument values.
            ArgCoeffsGiven[0] = 1;
            for (int j = 1; j < TransformedArgMatrix.GetLength(1); j++)
            {
                // Reads func_args[0] to func_args[k − 1]; func_args needs at least k entries, and
                // any extra entries are ignored here.
                ArgCoeffsGiven[j] = func_args[j - 1];
            }
            double[,] TransArgMatrixTransposed = CMatrixAlgebra.TransposeMatrix(TransformedArgMatrix);
            double[,] PreInvert = CMatrixAlgebra.MatrixMultiplyMatrix(TransArgMatrixTransposed, TransformedArgMatrix);
            double[,] InvertedArgMatrix = CMatrixAlgebra.InvertMatrix(PreInvert);
            double[] PreMultiL = CMatrixAlgebra.VectorMultiplyMatrix(ArgCoeffsGiven, InvertedArgMatrix);
            double PreMultiR = CMatrixAlgebra.VectorMultiplyVector(PreMultiL, ArgCoeffsGiven);
            // Same formula as the per-observation error, but applied to a caller-supplied argument
            // row.
            double dblStdErrorInY_ByX_Vals = dblResidSqrt * Math.Sqrt(PreMultiR);
            return dblStdErrorInY_ByX_Vals;   
        }

        // Get confidence interval for Y vals predicted by given X vals
        public CConfidenceInterval GetConfidenceIntervalForYByXValues(double[] func_args)
        {
            CConfidenceInterval conf_int_y_predicted = new CConfidenceInterval();
            int nObs = _y_observed.Length;
            int nArgs = _x_regr_func_args.GetLength(1);
            double[] dblRegrResiduals = GetRegressionResiduals();
            double dblResidVar = GetResidualVariance();
            double dblResidSqrt = Math.Sqrt(dblResidVar);
            double[,] TransformedArgMatrix = TransformArgumentMatrix_X();
            // The interval centre is the delegate's prediction for func_args with the stored
            // coefficients, not a cached value.
            double regr_dep = GetPredictedYByXValues(func_args);
            // Tabulated t for n − k − 1 degrees of freedom at the stored level.
            double tabl_t_statistics = CDistributions.GetTabularTStatistics(_lvlSignificance, nObs - nArgs - 1);
            double[] ArgCoeffsGiven = new double[TransformedArgMatrix.GetLength(1)];
            ArgCoeffsGiven[0]=1;
            for (int j = 1; j < TransformedArgMatrix.GetLength(1); j++)
            {
                ArgCoeffsGiven[j] = func_args[j - 1];
            }
            double[,] TransArgMatrixTransposed = CMatrixAlgebra.TransposeMatrix(TransformedArgMatrix);
            double[,] PreInvert = CMatrixAlgebra.MatrixMultiplyMatrix(TransArgMatrixTransposed, TransformedArgMatrix);
            double[,] InvertedArgMatrix = CMatrixAlgebra.InvertMatrix(PreInvert);
            double[] PreMultiL = CMatrixAlgebra.VectorMultiplyMatrix(ArgCoeffsGiven, InvertedArgMatrix);
            double PreMultiR = CMatrixAlgebra.VectorMultiplyVector(PreMultiL, ArgCoeffsGiven);
            double dblStdErrorInY_ByX_Vals = dblResidSqrt * Math.Sqrt(PreMultiR);
            // The bounds are the prediction plus or minus t·SE, with the same half-width on both
            // sides.
            conf_int_y_predicted.LowerBound.Value = regr_dep - tabl_t_statistics * dblStdErrorInY_ByX_Vals;
            conf_int_y_predicted.LowerBound.DescriptionRus = "Нижняя граница доверительного интервала предсказанного значения Y при заданных значениях X";
            conf_int_y_predicted.LowerBound.DescriptionEng = "Lower confidence interval bound for predicted Y with X values given";
            conf_int_y_predicted.UpperBound.Value = regr_dep + tabl_t_statistics * dblStdErrorInY_ByX_Vals;
            conf_int_y_predicted.UpperBound.DescriptionRus = "Верхняя граница доверительного интервала предсказанного значения Y при заданных значениях X";
            conf_int_y_predicted.UpperBound.DescriptionEng = "Upper confidence interval bound for predicted Y with X values given";
            return conf_int_y_predicted;
        }
        
        // Print a given statistical parameter
        public void PrintStatisticalParameter(CStatParameter param)
        {
        }

        // Print all parameters calculated for particular regression
        public void PrintRegressionParameters()
        {
            // Evaluates the summary parameters first, then the per-coefficient and per-observation
            // entries, passing each one to PrintStatisticalParameter.
            int nObs = _y_observed.Length;
            int nArgs = _x_regr_func_args.GetLength(1);
            int nCoeffs = _regression_coeffs.Length;
            PrintStatisticalParameter(YObservedCount);
            PrintStatisticalParameter(SignificanceLevelDescription);
            // This read refreshes the prediction cache, so it is already filled when
            // Y_PredictedValuesDescription is read in the observation loop below.
            PrintStatisticalParameter(DeterminationCoefficient);
            PrintStatisticalParameter(AdjustedMultipleDeterminationCoefficient);
            PrintStatisticalParameter(ResidualsStdDeviation);
            PrintStatisticalParameter(DegreesOfFreedomForTStatistics);
            PrintStatisticalParameter(DegreesOfFreedom_Total);
            PrintStatisticalParameter(DegreesOfFreedom_Regression);
            PrintStatisticalParameter(DegreesOfFreedom_Residuals);
            PrintStatisticalParameter(TotalSquareSum);
            PrintStatisticalParameter(PredictedSquareSum);
            PrintStatisticalParameter(ResidualSquareSum);
            PrintStatisticalParameter(TotalYVariance);
            PrintStatisticalParameter(PredictedYVariance);
            PrintStatisticalParameter(ResidualVariance);
            PrintStatisticalParameter(FStatistics_WholeRegression);
            for (int i = 0; i < nCoeffs; i++)
            {
                // Each indexed read rebuilds its whole array, and the interval and error arrays
                // each run one matrix inversion per coefficient, so the cost grows roughly with
                // the square of the coefficient count.
                PrintStatisticalParameter(RegressionCoefficientsDescription[i]);
                PrintStatisticalParameter(ConfidenceIntervals_Coefficients[i].LowerBound);
                PrintStatisticalParameter(ConfidenceIntervals_Coefficients[i].UpperBound);
                PrintStatisticalParameter(StandardCoefficientErrors[i]);
                PrintStatisticalParameter(PartialFStatistics[i]);
            }
            for (int i = 0; i < nObs; i++)
            {
                // Same pattern per observation: reading StandardYErrors[i] or
                // ConfidenceIntervals_YVals[i] computes all n entries, each with its own
                // inversion.
                PrintStatisticalParameter(YObservedValuesDescription[i]);
                PrintStatisticalParameter(Y_PredictedValuesDescription[i]);
                PrintStatisticalParameter(RegressionResidualsDescription[i]);
                PrintStatisticalParameter(StandardYErrors[i]);
                PrintStatisticalParameter(ConfidenceIntervals_YVals[i].LowerBound);
                PrintStatisticalParameter(ConfidenceIntervals_YVals[i].UpperBound);
            }
        }
    }
}
