/*
 * Evaluates the two-factor Cobb–Douglas form a·x^b·y^c, reading a, b and c from coefficients and x
 * and y from func_args.
 */
using System;

namespace RegressionModels
{
    public class ProductionFunctions
    {
        public double TwoFactorCobbDouglas(double[] func_args, double[] coefficients)
        {
            double val = 0;
            val = coefficients[0] * Math.Pow(func_args[0], coefficients[1]) * Math.Pow(func_args[1], coefficients[2]);            
            return val;
        }
    }
}
