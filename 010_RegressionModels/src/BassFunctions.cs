/*
 * Computes the two Bass adoption curves from a time value in func_args[0] and coefficients in the
 * order m, p, q. It also wraps each curve in a CFunction descriptor that carries its category, its
 * linearity, its names and three coefficient slots. CFunction.GetValueAt then passes the slot
 * values to the delegate in that same order. Each property getter builds a new descriptor on every
 * access, so coefficient values set on one instance never reach the next.
 */
using System;
using System.Collections.Generic;

namespace RegressionModels
{
    /// <summary>
    /// Делегат регрессионной функции
    /// Будет использоваться, чтобы уменьшить вручную вводимый код
    /// </summary>    
    /// <param name="func_args">Аргументы функции</param>
    /// <param name="coefficients">Параметры функции</param>
    /// <returns>Значение функции</returns>
    public delegate double RegressionFunction(double[] func_args, double[] coefficients);

    public class BassFunctions
    {
        /// <summary>
        /// Cumulative curve m(1−e)/(1+(q/p)e). For m=100, p=0.03 and q=0.38, t=0 gives e=1 and a
        /// value of 0, and the value rises toward m as t grows and e falls toward 0.
        /// </summary>
        public static double IntegralBassFunction(double[] func_args, double[] coeffs)
        {            
            double m = coeffs[0];
            double p = coeffs[1];
            double q = coeffs[2];            
            // This same exponential factor e is used in both curves, so they stay consistent with
            // each other.
            double e = Math.Exp(-(p+q)*func_args[0]);
            return m*((1-e)/(1+q/p*e));
        }

        /// <summary>
        /// Per-period curve m·p(p+q)²e/(p+qe)². At t=0, e=1 and the value reduces to m·p, for
        /// example 100·0.03=3.
        /// </summary>
        public static double DifferentialBassFunction(double[] func_args, double[] coeffs)
        {            
            double m = coeffs[0];
            double p = coeffs[1];
            double q = coeffs[2];            
            double e = Math.Exp(-(p+q)*func_args[0]);
            return m * (p*(p + q)*(p + q)*e / ((p + q*e)*(p + q*e)));
        }

        //! Функция Bass - дифференциальное представление
        public static CFunction F1
        {
            get
            {
                CFunction f = new CFunction();
                f.FunctionView = DifferentialBassFunction;
                f.Category = UserFunctionCategory.Bass;
                f.Linearity = RegressionType.Nonlinear;
                f.RusName = "Модель Bass 1969 - дифференциальное представление";
                f.EngName = "Bass model 1969 - differential view";
                // The list must hold exactly three entries, because the delegate reads coeffs[0],
                // coeffs[1] and coeffs[2].
                f.Coefficients = new List<CFunctionCoefficientInfo>();                
                for (int i = 0; i < 3; i++)
                {
                    f.Coefficients.Add(new CFunctionCoefficientInfo());
                }
                // Slot order must match the index reads: 0 is m, 1 is p and 2 is q.
                f.Coefficients[0].DescriptionRus = "m - ";
                f.Coefficients[0].DescriptionEng = "m - ";
                f.Coefficients[1].DescriptionRus = "p - ";
                f.Coefficients[1].DescriptionEng = "p - ";
                f.Coefficients[2].DescriptionRus = "q - ";
                f.Coefficients[2].DescriptionEng = "q - ";
                return f;
            }
        }

        //! Функция Bass - интегральное представление
        public static CFunction F2
        {
            get
            {
                CFunction f = new CFunction();
                f.FunctionView = IntegralBassFunction;
                f.Category = UserFunctionCategory.Bass;
                f.Linearity = RegressionType.Nonlinear;
                f.RusName = "Модель Bass 1969 - интегральное представление";
                f.EngName = "Bass model 1969 - integral view";
                f.Coefficients = new List<CFunctionCoefficientInfo>();
                for (int i = 0; i < 3; i++)
                {
                    f.Coefficients.Add(new CFunctionCoefficientInfo());
                }
                f.Coefficients[0].DescriptionRus = "m - ";
                f.Coefficients[0].DescriptionEng = "m - ";
                f.Coefficients[1].DescriptionRus = "p - ";
                f.Coefficients[1].DescriptionEng = "p - ";
                f.Coefficients[2].DescriptionRus = "q - ";
                f.Coefficients[2].DescriptionEng = "q - ";
                return f;
            }
        }
    }
}
