
namespace RegressionStatistics {
    /// <summary>
    /// Tells linear models apart from nonlinear ones.
    /// </summary>
    public enum RegressionType { Linear, Nonlinear }

    /// <summary>
    /// Contract for the statistics of one fitted regression: observed data, coefficients and
    /// significance level go in through the setters, and each derived value has both a Get method
    /// and a CStatParameter property for printing.
    /// </summary>
    public interface IRegressionStats {
        double[] YObservedValues { get; set; }
        /// <summary>
        /// Each row is one observation and each column one argument of the regression function, so
        /// the row count should equal the length of YObservedValues.
        /// </summary>
        double[,] XRegressionFunctionArguments { get; set; }
        RegressionModels.RegressionFunction RegressionFunctionView { get; set; }
        double[] RegressionCoefficients { get; set; }
        double SignificanceLevel { get; set; }
        RegressionModels.CFunction FunctionWithInfo { get; set; }

        double[] GetAverageXValues();     // mean values of X-arguments
        double GetYMean();                // mean value of Y 
        int GetDegreesOfFreedom_Regression();
        int GetDegreesOfFreedom_Residuals();
        int GetDegreesOfFreedom_Total();
        /// <summary>
        /// In a linear model fitted by least squares with an intercept, TSS = ESS + RSS, so R^2 = 1
        /// - RSS/TSS as well.
        /// </summary>
        double GetTotalSquareSum();       // TSS, SS_Total [total sum of squares]
        double GetPredictedSquareSum();   // ESS, SS_Regression [explained sum of squares]
        double GetResidualSquareSum();    // RSS, SS_Residual [residual sum of squares]
        double GetTotalVariance_Y();
        double GetPredictedVariance_Y();
        double GetResidualVariance();
        double[] GetRegressionResiduals();
        double[] GetYVals_Predicted();
        double[] GetStandardDeviations_X();
        double GetRSquare();              // determination coefficient R^2 = ESS/TSS
        double GetMultipleRSquare();
        double GetAdjustedRSquare();
        /// <summary>
        /// Coefficient indices follow the order of RegressionCoefficients, so i_coeff must lie
        /// within that array.
        /// </summary>
        double GetStandardErrorForCoefficient(int i_coeff);
        double GetTStatisticsForCoefficient(int i_coeff);
        CConfidenceInterval GetConfidenceIntervalForCoefficient(int i_coeff);
        double GetStandardErrorForYi(int i_y_observed);
        /// <summary>
        /// The argument array holds one value per X argument, in the column order of
        /// XRegressionFunctionArguments.
        /// </summary>
        CConfidenceInterval GetConfidenceIntervalForYByXValues(double[] func_args);
        double GetFStatisticsForWholeRegression();
        
        double GetPredictedYByXValues(double[] func_args);
        double GetStandardErrorForYByXValues(double[] func_args);
        /// <summary>
        /// Takes the index of a predicted value, which lines up with the index of the observed
        /// value it estimates.
        /// </summary>
        CConfidenceInterval GetConfidenceIntervalForYi(int i_y_predicted);
        /// <summary>
        /// Evaluates the regression function on arguments laid out for a wider generalized model
        /// built from several regression functions, so the array may be longer than the one taken
        /// by GetPredictedYByXValues.
        /// </summary>
        double GetPredictedYByXValues_MaxParams(double[] func_args); // для формирования на базе указанных регресс.функций обобщенной модели с увеличенным числом переменных
        CStatParameter[] YObservedValuesDescription { get; } // statistical parameters of Y-variable
        CStatParameter[] RegressionCoefficientsDescription { get; } // statistical parameters of coefficients - aj's
        CStatParameter SignificanceLevelDescription { get; } // statistical parameters of significance value (alpha)
        CStatParameter YObservedCount { get; } // count of observed y-values
        CStatParameter[] Y_PredictedValuesDescription { get; } // statistical parameters of predicted Y-variable
        CStatParameter[] RegressionResidualsDescription { get; } // statistical parameters of regression residuals
        CStatParameter[] AverageXValues { get; }     // mean values of X-arguments
        CStatParameter[] StdDeviationsX { get; } // standard deviations of x-factor-values
        CStatParameter DegreesOfFreedom_Regression { get; } // the number of linear parameters, used in equation modeling , n = k - 1 , where k is the number of all parameters
        CStatParameter DegreesOfFreedom_Residuals { get; } // = (nrows - k), where nrows is the number of x-observations, k is the number of x-factors
        CStatParameter DegreesOfFreedom_Total { get; } // = (nrows - 1)
        CStatParameter DegreesOfFreedomForTStatistics { get; } // n - k - 1 - degrees of freedom for t-statistics
        CStatParameter TotalSquareSum { get; } // TSS, SS_Total [total sum of squares] - this is the measure of dispersion caused by all the factors: both included in the model, and other factors (residual) 
        CStatParameter PredictedSquareSum { get; }   // ESS, SS_Regression [explained sum of squares] - this is the dispersion, explained by factors, included in the model
        CStatParameter ResidualSquareSum { get; }    // RSS, SS_Residual [residual sum of squares] - this is the measure of dispersion, caused by other factors (not included in the model)
        CStatParameter TotalYVariance { get; } // total variance - dispersion caused by all the factors
        CStatParameter PredictedYVariance { get; } // predicted variance (predicted);  variance - dispersion caused by factors in the model
        CStatParameter ResidualVariance { get; } // residual variance; variance - dispersion caused by other factors (not included in the model)
        CStatParameter ResidualsStdDeviation { get; }
        CStatParameter DeterminationCoefficient { get; }
        CStatParameter MultipleDeterminationCoefficient { get; }
        CStatParameter AdjustedMultipleDeterminationCoefficient { get; }
        CStatParameter[] StandardCoefficientErrors { get; } // aj's standard error
        CStatParameter[] TStatistics_Coeffs { get; } // aj's t-statistics
        CConfidenceInterval[] ConfidenceIntervals_Coefficients { get; } // aj's confidence intervals
        CStatParameter[] StandardYErrors { get; } // standard error for y-estimate
        CConfidenceInterval[] ConfidenceIntervals_YVals { get; } // confidence intervals for y_predicted_value and y_real_value
        CStatParameter FStatistics_WholeRegression { get; } // F-values for the whole regression

        /// <summary>
        /// Judges the model as a whole, while CheckCoefficientSignificance tests a single
        /// coefficient.
        /// </summary>
        bool CheckModelSignificance(); // checks regression model coefficient significance
        /// <summary>
        /// The t-statistic of the coefficient is tested against the t-distribution at
        /// SignificanceLevel.
        /// </summary>
        bool CheckCoefficientSignificance( int i_coeff ); // checks regression model coefficient significance by t-distribution
        
        void PrintRegressionParameters();
        void PrintStatisticalParameter(CStatParameter param);
    }
}// namespace RegressionStatistics
