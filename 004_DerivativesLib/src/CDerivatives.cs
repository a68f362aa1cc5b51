using System;

namespace DerivativesLib
{
    public delegate Double UserFunction(Double[] func_args);
    public delegate Double UserFunctionEx(Double[] func_args, Double[] coeffs);

    /// <summary>
    /// Finite-difference derivatives of caller-supplied functions. All methods use a one-sided
    /// forward difference (f(x + eps) - f(x)) / eps with the same eps as both step and precision.
    /// No method checks eps; eps = 0 divides by zero and Log10(0) makes the rounding count fail to
    /// convert.
    /// </summary>
    public class CDerivatives
    {
        /// <summary>
        /// Forward difference of f by the argument at index i_arg. An i_arg outside the array
        /// shifts no argument, so f2 equals f1 and the result is 0.
        /// </summary>
        public static Double GetFirstPartialDerivative(UserFunction f, Double[] func_args, Int32 i_arg, Double eps)
        {
            Double pd = 0.0;
            // f is evaluated at the unshifted point first, and func_args itself is never written,
            // so the caller's array stays unchanged even if f is called again.
            Double f1 = f(func_args);
            // The shifted point goes into a fresh copy, so the caller's arguments are not modified
            // by the shift.
            Double[] args = new Double[func_args.Length];
            for (Int32 n = 0; n < args.Length; n++)
            {
                if (n != i_arg)
                    args[n] = func_args[n];
                else
                    args[n] = func_args[n] + eps;
            }
            Double f2 = f(args);
            Double diff = f2 - f1;
            pd = diff / eps;

            // Rounds the result to as many decimals as eps has digits after the point, so eps =
            // 0.001 gives Log10 = -3 and 3 decimals. An eps that is not a power of ten is rounded
            // to the nearest count, e.g. 0.005 gives Log10 about -2.3 and 2 decimals. An eps of 1
            // or more yields 0 decimals, and eps larger than 10 makes decimals count up again from
            // Abs, e.g. eps = 1000 gives 3.
            Int32 rd = Convert.ToInt32(Math.Abs(Math.Log10(eps)));
            return Math.Round(pd, rd);
        }

        /// <summary>
        ///     Calc of 1st partial derivative of the function of arguments 
        /// </summary>
        /// <param name="f">
        ///     Function to calc its partial derivative
        /// </param>
        /// <param name="func_args">
        ///     Arguments of the function
        /// </param>
        /// <param name="coeffs">
        ///     Coefficients of the function
        /// </param>
        /// <param name="i_arg">
        ///     Index of argument the partial derivative is calc by
        /// </param>
        /// <param name="eps">
        ///     Arithmetic precision
        /// </param>
        /// <returns>
        ///     Calulated partial derivative of the 1-st order
        /// </returns>
        public static Double GetFirstPartialDerivativeEx(UserFunctionEx f, Double[] func_args, Double[] coeffs, Int32 i_arg, Double eps)
        {
            Double pd = 0.0;
            Double f1 = f(func_args, coeffs);
            Double[] args = new Double[func_args.Length];
            for (Int32 n = 0; n < args.Length; n++)
            {
                if (n != i_arg)
                    args[n] = func_args[n];
                else
                    args[n] = func_args[n] + eps;
            }
            Double f2 = f(args, coeffs);
            Double diff = f2 - f1;
            pd = diff / eps;

            Int32 rd = Convert.ToInt32(Math.Abs(Math.Log10(eps)));
            return Math.Round(pd, rd);
        }

        /// <summary>
        ///     Calc of 1st partial derivative of the function by its coefficient
        /// </summary>
        /// <param name="f">
        ///     Function to calc its partial derivative
        /// </param>
        /// <param name="func_args">
        ///     Arguments of the function
        /// </param>
        /// <param name="coeffs">
        ///     Coefficients of the function
        /// </param>
        /// <param name="i_coeff">
        ///     Index of coefficient the partial derivative is calc by
        /// </param>
        /// <param name="eps">
        ///     Arithmetic precision
        /// </param>
        /// <returns>
        ///     Calulated partial derivative of the 1-st order
        /// </returns>
        public static Double GetFirstPartialDerivativeByCoefficient(UserFunctionEx f, Double[] func_args, Double[] coeffs, Int32 i_coeff, Double eps)
        {
            Double pd = 0.0;
            Double f1 = f(func_args, coeffs);
            // The shift is applied to a copy of the coefficients while the arguments stay fixed;
            // the copy is sized by coeffs, not by func_args.
            Double[] args = new Double[coeffs.Length];
            for (Int32 n = 0; n < args.Length; n++)
            {
                if (n != i_coeff)
                    args[n] = coeffs[n];
                else
                    args[n] = coeffs[n] + eps;
            }
            Double f2 = f(func_args, args);
            Double diff = f2 - f1;
            pd = diff / eps;

            Int32 rd = Convert.ToInt32(Math.Abs(Math.Log10(eps)));
            return Math.Round(pd, rd);
        }

        /// <summary>
        /// One entry per argument; each entry costs two calls of f, so f is called 2 * N times, and
        /// f at the unshifted point is recomputed for every entry. An empty func_args gives an
        /// empty gradient.
        /// </summary>
        public static Double[] GetGradient(UserFunction f, Double[] func_args, Double eps)
        {
            Int32 N_args = func_args.Length;
            Double[] gradient = new Double[N_args];

            for (Int32 i_arg = 0; i_arg < N_args; i_arg++)
                gradient[i_arg] = GetFirstPartialDerivative(f, func_args, i_arg, eps);

            return gradient;
        }


        /// <summary>
        ///     Calc of the gradient of the function 
        /// </summary>
        /// <param name="f">
        ///     Function to calc its gradient
        /// </param>
        /// <param name="func_args">
        ///     Arguments of the function
        /// </param>
        /// <param name="coeffs">
        ///     Coefficients of the function
        /// </param>
        /// <param name="eps">
        ///     Arithmetic precision
        /// </param>
        /// <returns>
        ///     Calulated gradient
        /// </returns>
        public static Double[] GetGradientEx(UserFunctionEx f, Double[] func_args, Double[] coeffs, Double eps)
        {
            Int32 N_args = func_args.Length;
            Double[] gradient = new Double[N_args];

            for (Int32 i_arg = 0; i_arg < N_args; i_arg++)
                gradient[i_arg] = GetFirstPartialDerivativeEx(f, func_args, coeffs, i_arg, eps);

            return gradient;
        }


        /// <summary>
        ///     Calc of the gradient of the function by its coefficients
        /// </summary>
        /// <param name="f">
        ///     Function to calc its gradient
        /// </param>
        /// <param name="func_args">
        ///     Arguments of the function
        /// </param>
        /// <param name="coeffs">
        ///     Coefficients of the function
        /// </param>
        /// <param name="eps">
        ///     Arithmetic precision
        /// </param>
        /// <returns>
        ///     Calulated gradient
        /// </returns>
        public static Double[] GetGradientByCoefficients(UserFunctionEx f, Double[] func_args, Double[] coeffs, Double eps)
        {
            // The gradient has one entry per coefficient, not per argument.
            Int32 N_coeffs = coeffs.Length;
            Double[] gradient = new Double[N_coeffs];

            for (Int32 i_coeff = 0; i_coeff < N_coeffs; i_coeff++)
                gradient[i_coeff] = GetFirstPartialDerivativeByCoefficient(f, func_args, coeffs, i_coeff, eps);

            return gradient;
        }

        /// <summary>
        /// i_arg1 is the index of the inner derivative, j_arg2 the index of the outer shift.
        /// </summary>
        public static Double GetSecondPartialDerivative(UserFunction f, Double[] func_args, Int32 i_arg1, Int32 j_arg2, Double eps)
        {
            Double pd = 0.0;
            // Second derivative by nested forward differences: the derivative by i_arg1 is taken
            // at the point and again at the point shifted by eps along j_arg2. Each call evaluates
            // f twice, so f is called four times in total. With i_arg1 equal to j_arg2 this is the
            // pure second derivative by that argument.
            Double f1 = GetForwardDifferenceEx((a, c) => f(a), func_args, null, i_arg1, eps);
            Double[] args = new Double[func_args.Length];
            for (Int32 n = 0; n < args.Length; n++)
            {
                if (n != j_arg2)
                    args[n] = func_args[n];
                else
                    args[n] = func_args[n] + eps;
            }
            Double f2 = GetForwardDifferenceEx((a, c) => f(a), args, null, i_arg1, eps);
            // The first differences fed in here are not rounded, so the quotient is not limited
            // to steps of the eps precision. This result itself is not rounded either.
            pd = (f2 - f1) / eps;

            return pd;
        }


        /// <summary>
        ///     Calc of 2nd partial derivative of the function of arguments 
        /// </summary>
        /// <param name="f">
        ///     Function to calc its partial derivative
        /// </param>
        /// <param name="func_args">
        ///     Arguments of the function
        /// </param>
        /// <param name="coeffs">
        ///     Coefficients of the function
        /// </param>
        /// <param name="i_arg1">
        ///     Index of argument the partial derivative is calc by
        /// </param>
        /// <param name="j_arg2">
        ///     Index of argument the partial derivative is calc by
        /// </param>
        /// <param name="eps">
        ///     Arithmetic precision
        /// </param>
        /// <returns>
        ///     Calulated partial derivative of the 2nd order  
        /// </returns>
        public static Double GetSecondPartialDerivativeEx(UserFunctionEx f, Double[] func_args, Double[] coeffs, 
                                                          Int32 i_arg1, Int32 j_arg2, Double eps)
        {
            Double pd = 0.0;
            Double f1 = GetForwardDifferenceEx(f, func_args, coeffs, i_arg1, eps);
            Double[] args = new Double[func_args.Length];
            for (Int32 n = 0; n < args.Length; n++)
            {
                if (n != j_arg2)
                    args[n] = func_args[n];
                else
                    args[n] = func_args[n] + eps;
            }
            Double f2 = GetForwardDifferenceEx(f, args, coeffs, i_arg1, eps);
            pd = (f2 - f1) / eps;

            return pd;
        }


        /// <summary>
        ///     Calc of 2nd partial derivative of the function by its coefficients 
        /// </summary>
        /// <param name="f">
        ///     Function to calc its partial derivative
        /// </param>
        /// <param name="func_args">
        ///     Arguments of the function
        /// </param>
        /// <param name="coeffs">
        ///     Coefficients of the function
        /// </param>
        /// <param name="i_arg1">
        ///     Index of coefficient the partial derivative is calc by
        /// </param>
        /// <param name="j_arg2">
        ///     Index of coefficient the partial derivative is calc by
        /// </param>
        /// <param name="eps">
        ///     Arithmetic precision
        /// </param>
        /// <returns>
        ///     Calulated partial derivative of the 2nd order  
        /// </returns>
        public static Double GetSecondPartialDerivativeByCoefficients(UserFunctionEx f, Double[] func_args, Double[] coeffs,
                                                                      Int32 i_arg1, Int32 j_arg2, Double eps)
        {
            // i_arg1 and j_arg2 here index coefficients, not arguments, as in the first derivative
            // by coefficient.
            Double pd = 0.0;
            Double f1 = GetForwardDifferenceByCoefficient(f, func_args, coeffs, i_arg1, eps);
            Double[] args = new Double[coeffs.Length];
            for (Int32 n = 0; n < args.Length; n++)
            {
                if (n != j_arg2)
                    args[n] = coeffs[n];
                else
                    args[n] = coeffs[n] + eps;
            }
            Double f2 = GetForwardDifferenceByCoefficient(f, func_args, args, i_arg1, eps);
            pd = (f2 - f1) / eps;

            return pd;
        }

        private static Double GetForwardDifferenceEx(UserFunctionEx f, Double[] func_args, Double[] coeffs, Int32 i_arg, Double eps)
        {
            Double f1 = f(func_args, coeffs);
            Double[] args = (Double[])func_args.Clone();
            if (i_arg >= 0 && i_arg < args.Length)
                args[i_arg] += eps;
            return (f(args, coeffs) - f1) / eps;
        }

        private static Double GetForwardDifferenceByCoefficient(UserFunctionEx f, Double[] func_args, Double[] coeffs, Int32 i_coeff, Double eps)
        {
            Double f1 = f(func_args, coeffs);
            Double[] args = (Double[])coeffs.Clone();
            if (i_coeff >= 0 && i_coeff < args.Length)
                args[i_coeff] += eps;
            return (f(func_args, args) - f1) / eps;
        }

        public static Double[,] GetJacobiMatrix(UserFunction[] funcs, Double[,] matr_func_args, Double eps)
        {
            // Input data
            // 1) funcs           array of functions
            // 2) matr_func_args  2-dim array
            //                    where 'i' index points to 'i'-th function
            //                    where 'j' index points to the set of arguments 
            Int32 N_funcs = funcs.Length;
            // Every function receives the same number of arguments, the column count of
            // matr_func_args. Row i holds the point at which funcs[i] is differentiated, so the
            // matrix needs at least as many rows as there are functions.
            Int32 N_args = matr_func_args.GetLength(1);

            // A single buffer is refilled for each function; this works because the derivative
            // methods copy the point before shifting and never write into it.
            Double[] args = new Double[N_args];

            // Row i holds the gradient of funcs[i] at its own row of arguments, one column per
            // argument.
            Double[,] jacobian = new Double[N_funcs, N_args];

            for (Int32 i_func = 0; i_func < N_funcs; i_func++)
            {
                for (Int32 jm = 0; jm < N_args; jm++)
                    args[jm] = matr_func_args[i_func, jm];

                for (Int32 j_arg = 0; j_arg < N_args; j_arg++)
                {
                    jacobian[i_func, j_arg] = GetFirstPartialDerivative(funcs[i_func], args, j_arg, eps);
                }

            }

            return jacobian;
        }

        /// <summary>
        ///     Calc of Jacobi matrix of the set of functions according to their arguments 
        /// </summary>
        /// <param name="funcs">
        ///     Array of  functions
        /// </param>
        /// <param name="matr_func_args">
        ///     Matrix of function arguments. 
        ///     First index of matrix refers to corresponding function in funcs,
        ///     second index of matrix refers to all arguments of the function
        /// </param>
        /// <param name="matr_coeffs">
        ///     Matrix of function coefficients. 
        ///     First index of matrix refers to corresponding function in funcs,
        ///     second index of matrix refers to all coefficients of the function
        /// </param>
        /// <param name="eps">
        ///     Arithmetic precision
        /// </param>
        /// <returns>
        ///     Calulated Jacobi matrix according the arguments of functions
        ///     First index of matrix refers to corresponding function in funcs,
        ///     second index of matrix refers to all arguments of the function
        /// </returns>
        public static Double[,] GetJacobiMatrixEx(UserFunctionEx[] funcs, Double[,] matr_func_args, 
                                                  Double[,] matr_coeffs, Double eps)
        {
            // Input data
            // 1) funcs           array of functions
            // 2) matr_func_args  2-dim array
            //                    where 'i' index points to 'i'-th function
            //                    where 'j' index points to the set of arguments 

            Int32 N_funcs = funcs.Length;
            Int32 N_args = matr_func_args.GetLength(1);
            // Coefficients come from row i of matr_coeffs for function i, so matr_coeffs needs a
            // row per function as well; its column count may differ from that of the arguments.
            Int32 N_coeffs = matr_coeffs.GetLength(1);

            Double[] args = new Double[N_args];
            Double[] coeffs = new Double[N_coeffs];

            // Columns follow the arguments; the coefficients are held fixed.
            Double[,] jacobian = new Double[N_funcs, N_args];

            for (Int32 i_func = 0; i_func < N_funcs; i_func++)
            {
                for (Int32 jm = 0; jm < N_args; jm++)
                    args[jm] = matr_func_args[i_func, jm];

                for (Int32 im = 0; im < N_coeffs; im++)
                    coeffs[im] = matr_coeffs[i_func, im];

                for (Int32 j_arg = 0; j_arg < N_args; j_arg++)
                {
                    jacobian[i_func, j_arg] = GetFirstPartialDerivativeEx(funcs[i_func], args, coeffs, j_arg, eps);
                }

            }

            return jacobian;
        }


        /// <summary>
        ///     Calc of Jacobi matrix of the set of functions according to their coefficients
        /// </summary>
        /// <param name="funcs">
        ///     Array of  functions
        /// </param>
        /// <param name="matr_func_args">
        ///     Matrix of function arguments. 
        ///     First index of matrix refers to corresponding function in funcs,
        ///     second index of matrix refers to all arguments of the function
        /// </param>
        /// <param name="matr_coeffs">
        ///     Matrix of function coefficients. 
        ///     First index of matrix refers to corresponding function in funcs,
        ///     second index of matrix refers to all coefficients of the function
        /// </param>
        /// <param name="eps">
        ///     Arithmetic precision
        /// </param>
        /// <returns>
        ///     Calulated Jacobi matrix according the coefficients of functions
        ///     First index of matrix refers to corresponding function in funcs,
        ///     second index of matrix refers to all coefficients of the function
        /// </returns>
        public static Double[,] GetJacobiMatrixByCoefficients(UserFunctionEx[] funcs, Double[,] matr_func_args,
                                                              Double[,] matr_coeffs, Double eps)
        {
            // Input data
            // 1) funcs           array of functions
            // 2) matr_func_args  2-dim array
            //                    where 'i' index points to 'i'-th function
            //                    where 'j' index points to the set of arguments 

            Int32 N_funcs = funcs.Length;
            Int32 N_args = matr_func_args.GetLength(1);
            Int32 N_coeffs = matr_coeffs.GetLength(1);

            Double[] args = new Double[N_args];
            Double[] coeffs = new Double[N_coeffs];

            // Columns follow the coefficients here, so the width is N_coeffs, while the arguments
            // are held fixed.
            Double[,] jacobian = new Double[N_funcs, N_coeffs];

            for (Int32 i_func = 0; i_func < N_funcs; i_func++)
            {
                for (Int32 jm = 0; jm < N_args; jm++)
                    args[jm] = matr_func_args[i_func, jm];

                for (Int32 im = 0; im < N_coeffs; im++)
                    coeffs[im] = matr_coeffs[i_func, im];

                // Each entry is a forward difference by one coefficient at that function's own
                // arguments and coefficients.
                for (Int32 j_coeff = 0; j_coeff < N_coeffs; j_coeff++)
                {
                    jacobian[i_func, j_coeff] = GetFirstPartialDerivativeByCoefficient(funcs[i_func], args, coeffs, j_coeff, eps);
                }

            }

            return jacobian;
        }

    }
}
