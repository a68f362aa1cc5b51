/*
 * Evaluates linear and polynomial regression forms, with the intercept in coeffs[0] and the
 * remaining coefficients following in order.
 */
using System;

namespace RegressionModels
{
    public class RegressionFunctions
    {
        //! Простая линейная регрессия
        public static double RegressionFunctionLinear(double[] func_args, double[] coeffs)
        {
            double y = coeffs[0];
            // The coeffs array needs func_args.Length+1 entries. For args [2,3] and coeffs
            // [1,4,5], the result is 1+4·2+5·3=24.
            for (int i = 1; i <= func_args.Length; ++i)
            {
                y += coeffs[i] * func_args[i - 1];
            }
            return y;
        }

        public static double SimplePolynomialRegression(double[] func_args, double[] coeffs)
        {
            double y = coeffs[0];
            // Only func_args[0] is raised to powers, and the highest power equals the number of
            // arguments.
            for (int i = 1; i <= func_args.Length; i++ )
            {
                y += coeffs[i] * Math.Pow(func_args[0], i);
            }
            return y;
        }
    }
}
