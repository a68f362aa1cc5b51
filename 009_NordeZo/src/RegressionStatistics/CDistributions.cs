namespace RegressionStatistics
{
    using System;

    /// <summary>
    /// The collection of methods for calculations of different distribution quantiles.
    /// </summary>
    class CDistributions
    {
        /// <summary>
        /// Gets probability value for the given F statistics value with the given degrees of freedom.
        /// </summary>
        /// <param name="degFreedom_nom">Numerator degrees of freedom.</param>
        /// <param name="degFreedom_denom">Denominator degrees of freedom.</param>
        /// <param name="inputValue">Input F statistics value.</param>
        /// <returns>Probability value.</returns>
        public static double GetFisherProbability(int degFreedom_nom, int degFreedom_denom, double inputValue)
        {
            CDispAnl.CDispAnl calc_prob = new CDispAnl.CDispAnl();
            // The arguments are passed by ref from local parameter copies, so the caller's values
            // cannot be changed by PROB.
            return calc_prob.PROB(ref degFreedom_nom, ref degFreedom_denom, ref inputValue);
        }

        /// <summary>
        /// Gets the probability quantile of the normal distribution (approximation).
        /// </summary>
        /// <param name="probability">Given probability.</param>
        /// <returns>Probability quantile.</returns>
        public static double GetStandardNormalDistributionQuantile(double probability)
        {
            double result = 0;
            // The lower tail uses symmetry: reflect p to 1 - p, evaluate the upper-tail formula
            // and negate it. The formula is therefore only ever used with p >= 0.5.
            if (probability < 0.5)
            {
                double temp = probability;
                probability = 1 - temp;
                result = -1 * (2.0637 * Math.Pow(Math.Log(1 / (1 - probability)) - 0.16, 0.4274) - 1.5774);
            }
            else if (probability >= 0.5 && probability <= 0.999)
            {
                // At p = 0.5 this gives 2.0637 * (ln 2 - 0.16)^0.4274 - 1.5774 = 2.0637 * 0.764 -
                // 1.5774, which is about 0, as expected for the median.
                result = (2.0637 * Math.Pow(Math.Log(1 / (1 - probability)) - 0.16, 0.4274) - 1.5774);
            }
            else
            {
                // Above 0.999 a second approximation is used. At p = 1 it stays finite (4.91),
                // whereas ln(1 / (1 - p)) would be infinite.
                result = (4.91 * (Math.Pow(probability, 0.14) - Math.Pow(1 - probability, 0.14)));
            }
            return result;
        }

        /// <summary>
        /// Gets the probability quantile of the normal distribution.
        /// </summary>
        /// <param name="probability">Given probability.</param>
        /// <param name="math_expectation">Math expectation of the normal distribution.</param>
        /// <param name="variance">Given variance of the normal distribution.</param>
        /// <returns>Probability quantile.</returns>
        public static double GetNormalDistributionQuantile(double probability, double math_expectation, double variance)
        {
            double coeff = GetStandardNormalDistributionQuantile(probability);
            // The variance is turned into a standard deviation here. A negative variance gives
            // NaN.
            double sigma = Math.Sqrt(variance);
            double result = math_expectation + coeff * sigma;
            return result;
        }

        /// <summary>
        /// Gets the tabular F statistics value with the given probability and the given degrees of freedom.
        /// </summary>
        /// <param name="alpha">Given probability.</param>
        /// <param name="degFreedom_nom">Degrees of freedom of nominator.</param>
        /// <param name="degFreedom_denom">Degrees of freedom of denominator.</param>
        /// <returns>F statistics value.</returns>
        public static double GetTabularFStatistics(double alpha, int degFreedom_nom, int degFreedom_denom)
        {
            CDispAnl.CDispAnl calc_func = new CDispAnl.CDispAnl();
            return calc_func.fdist(ref alpha, ref degFreedom_nom, ref degFreedom_denom);
        }

        /// <summary>
        /// Gets the tabular T statistics value with the given probability and the given degree of freedom.
        /// </summary>
        /// <param name="alpha">Given probability</param>
        /// <param name="degFreedom">Degree of freedom.</param>
        /// <returns>T statistics value.</returns>
        public static double GetTabularTStatistics(double alpha, int degFreedom)
        {
            double result = 0;
            // The quantile for alpha / 2 is negative, but only its square is used below, so its
            // sign does not matter.
            double quantile = CDistributions.GetStandardNormalDistributionQuantile(alpha / 2);
            double temp1 = Math.Pow(quantile, 2);
            double temp2 = Math.Exp(temp1 / (0.9975 * degFreedom - 0.445));
            result = Math.Sqrt(degFreedom * (temp2 - 1));
            return result;
        }
    }
}
