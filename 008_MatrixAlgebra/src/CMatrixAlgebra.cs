using System;
using System.Collections.Generic;

namespace MatrixAlgebra
{
    /// <summary>
    /// All methods are static and stateless. A size mismatch gives null for the array results and 0
    /// for the dot product. The scalar methods change their argument and return that same array.
    /// </summary>
    public class CMatrixAlgebra
    {
        /// <summary>
        /// Умножение вектора на число.
        /// </summary>
        /// <param name="scalar">
        /// Скаляр.
        /// </param>
        /// <param name="Vector">
        /// Одномерный массив, представляющий собой вектор.
        /// </param>
        /// <returns>
        /// Возвращает результирующий массив.
        /// </returns>
        public static double[] ScalarMultiplyVector(double scalar, double[] Vector)
        {
            int i;
            int Lenght = Vector.Length;

            for (i = 0; i < Lenght; i++)
            {
                // The vector is scaled in place, so the caller's array is modified and also
                // returned.
                Vector[i] *= scalar;
            }

            return Vector;
        }

        /// <summary>
        /// Умножение матрицы на число.
        /// </summary>
        /// <param name="scalar">
        /// Скаляр.
        /// </param>
        /// <param name="Matrix">
        /// Двумерных массив, представляющий собой матрицу.
        /// </param>
        /// <returns>
        /// Возвращает результирующий массив.
        /// </returns>
        public static double[,] ScalarMultiplyMatrix(double scalar, double[,] Matrix)
        {
            int Cols = Matrix.GetLength(1);
            int Rows = Matrix.GetLength(0);
            int i, j;

            for (i = 0; i < Rows; i++)
            {
                for (j = 0; j < Cols; j++)
                {
                    // The matrix is scaled in place, the same way as in ScalarMultiplyVector.
                    Matrix[i, j] *= scalar;
                }
            }

            return Matrix;
        }

        /// <summary>
        /// Скалярное умножение вектора на другой вектор.
        /// </summary>
        /// <param name="VectorLeft">
        /// Первый вектор,  который представляет собой одномерный массив.
        /// </param>
        /// <param name="VectorRight">
        /// Второй вектор, представляющий собой одномерный массив.
        /// </param>
        /// <returns>
        /// Возвращает один результат типа double.
        /// </returns>
        public static double VectorMultiplyVector(double[] VectorLeft, double[] VectorRight)
        {
            int left = VectorLeft.Length;
            int right = VectorRight.Length;
            int i;
            double result = 0;

            // Unequal lengths return 0, which cannot be told apart from a true dot product of 0.
            if (left == right)
            {
                for (i = 0; i < left; i++)
                {
                    result += VectorLeft[i] * VectorRight[i];
                }
            }
            else
            {
                result = 0;
            }

            return result;
        }

        /// <summary>
        /// Скалярное умножение вектора на матрицу.
        /// </summary>
        /// <param name="VectorLeft">
        /// Вектор, представляющий собой одномерный массив.
        /// </param>
        /// <param name="MatrixRight">
        /// Матрица, представляющая собой двумерный массив.
        /// </param>
        /// <returns>
        /// Возвращает полученный вектор, представляющий собой одномерный массив.
        /// </returns>
        public static double[] VectorMultiplyMatrix(double[] VectorLeft, double[,] MatrixRight)
        {
            int left = VectorLeft.Length;
            int rows = MatrixRight.GetLength(0);
            int cols = MatrixRight.GetLength(1);
            int i, j;
            double[] result = new double[cols];

            // The vector's length must equal the matrix row count. The result has one entry per
            // column: entry i is the vector dotted with column i.
            if (left != rows)
            {
                result = null;
            }
            else
            {
                for (i = 0; i < cols; i++)
                {
                    for (j = 0; j < left; j++)
                    {
                        result[i] += VectorLeft[j] * MatrixRight[j, i];
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Скалярное умножение матрицы на вектор.
        /// </summary>
        /// <param name="MatrixLeft">
        /// Матрица, представленная в виде двумерного массива.
        /// </param>
        /// <param name="VectorRight">
        /// Вектор, представляющий собой одномерный массив.
        /// </param>
        /// <returns>
        /// Возвращает получившийся вектор, представленный в виде одномерного массива.
        /// </returns>
        public static double[] MatrixMultiplyVector(double[,] MatrixLeft, double[] VectorRight)
        {
            int rows = MatrixLeft.GetLength(0);
            int cols = MatrixLeft.GetLength(1);
            int right = VectorRight.Length;
            int i, k;
            double[] result = new double[rows];

            // The matrix column count must equal the vector length. The result has one entry per
            // row.
            if (cols != right)
            {
                result = null;
            }
            else
            {
                for (i = 0; i < rows; i++)
                {
                    for (k = 0; k < cols; k++)
                    {
                        result[i] += MatrixLeft[i, k] * VectorRight[k];
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Матричное умножение матрицы на матрицу.
        /// </summary>
        /// <param name="MatrixLeft">
        /// Первая матрица, представляющая собой двумерный массив.
        /// </param>
        /// <param name="MatrixRight">
        /// Вторая матрица, представляющая собой двумерный массив.
        /// </param>
        /// <returns>
        /// Возвращает полученную матрицу типа double, представляющую собой двумерный массив.
        /// </returns>
        public static double[,] MatrixMultiplyMatrix(double[,] MatrixLeft, double[,] MatrixRight)
        {
            int rowsLeft = MatrixLeft.GetLength(0);
            int colsLeft = MatrixLeft.GetLength(1);
            int rowsRight = MatrixRight.GetLength(0);
            int colsRight = MatrixRight.GetLength(1);
            double[,] result = new double[rowsLeft, colsRight];
            int i, j, k;

            // The result is rowsLeft x colsRight. It is allocated before the size check and then
            // discarded if the sizes do not match.
            if (colsLeft != rowsRight)
            {
                result = null;
            }
            else
            {
                for (i = 0; i < rowsLeft; i++)
                {
                    for (j = 0; j < colsRight; j++)
                    {
                        for (k = 0; k < colsLeft; k++)
                        {
                            result[i, j] += MatrixLeft[i, k] * MatrixRight[k, j];
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Посчитать определитель.
        /// </summary>
        /// <param name="SourceMatrix">
        /// Матрица, от которой нужно получить определитель.
        /// </param>
        /// <returns>
        /// Возвращает значение типа double.
        /// </returns>
        public static double GetDeterminant(double[,] SourceMatrix)
        {
            // Сохраним размерность входной матрицы.
            int rows = SourceMatrix.GetLength(0);
            int columns = SourceMatrix.GetLength(1);

            // Создадим массив и сохраним в нем входную матрицу.
            double[,] eventArray = new double[rows, columns];
            int i, j;
            for (i = 0; i < rows; i++)
            {
                for (j = 0; j < columns; j++)
                {
                    eventArray[i, j] = SourceMatrix[i, j];
                }
            }

            double multiplyResult = 1;
            double result;
            // n comes from the total element count, so a non-square input gives the wrong order; a
            // 2x3 matrix has 6 elements, sqrt(6) rounds to 2, and only the left 2x2 block is
            // factored. A 2x8 matrix gives n = 4 and indexes past row 1, which throws.
            int n = Convert.ToInt32(Math.Sqrt(SourceMatrix.Length));
            int k;
            // This is a Crout LU factorization done in place on the caller's array. Column i of L
            // is written first, then row i of U is divided by the pivot, and the determinant is
            // the product of the L diagonal. Example: [[2,1],[4,3]] gives pivots 2 and then 3 -
            // 4*0.5 = 1, so the determinant is 2.
            for (i = 0; i < n; i++)
            {
                for (j = i; j < n; j++)
                {
                    result = 0;
                    for (k = 0; k < i; k++)
                    {
                        result += SourceMatrix[j, k] * SourceMatrix[k, i];
                    }
                    SourceMatrix[j, i] -= result;
                }
                for (j = i + 1; j < n; j++)
                {
                    result = 0;
                    for (k = 0; k < i; k++)
                    {
                        result += SourceMatrix[i, k] * SourceMatrix[k, j];
                    }
                    // A pivot below 1e-11 in magnitude is treated as zero. No row swaps are done,
                    // so a zero pivot ends the calculation even when the matrix is nonsingular, as
                    // with [[0,1],[1,0]]. The pivot is only tested while a column to its right
                    // remains, so the last pivot is never checked.
                    if (Math.Abs(SourceMatrix[i, i]) < 1e-11)
                    {
                        // The caller's matrix is restored before this early return.
                        Array.Copy(eventArray, SourceMatrix, eventArray.Length);
                        return 0;
                    }
                    else
                    {
                        SourceMatrix[i, j] = (SourceMatrix[i, j] - result) / SourceMatrix[i, i];
                    }
                    
                }
                // For an empty matrix n is 0, the loop never runs and the result is 1.
                multiplyResult *= SourceMatrix[i, i];
            }

            // Вернем исходную матрицу в корректное состояние.
            for (i = 0; i < rows; i++)
            {
                for (j = 0; j < columns; j++)
                {
                    SourceMatrix[i, j] = eventArray[i, j];
                }
            }

            return multiplyResult;
        }

        /// <summary>
        /// Получить транспонированную матрицу.
        /// </summary>
        /// <param name="SourceMatrix">
        /// Матрица, в которой нужно перенести строки в столбцы.
        /// </param>
        /// <returns>
        /// Возвращает матрицу, в которой строки и столбцы перенесены.
        /// </returns>
        public static double[,] TransposeMatrix(double[,] SourceMatrix)
        {
            int rows = SourceMatrix.GetLength(0);
            int columns = SourceMatrix.GetLength(1);
            double[,] transposed = new double[columns, rows];
            int i, j;
            for (i = 0; i < columns; i++)
            {
                for (j = 0; j < rows; j++)
                {
                    transposed[i, j] = SourceMatrix[j, i];
                }
            }

            return transposed;
        }

        /// <summary>
        /// Преобразование матрицы и расчет алгебраического дополнения.
        /// </summary>
        /// <param name="SourceMatrix">
        /// Матрица, алгебраическое дополнение которой нужно посчитать.
        /// </param>
        /// <param name="i_row">
        /// Номер строки, алгебраическое дополнение которой нужно посчитать.
        /// </param>
        /// <param name="j_col">
        /// Номер столбца, алгебраическое дополнение которой нужно посчитать.
        /// </param>
        /// <returns>
        /// Возвращает алгебраическое дополнение.
        /// </returns>
        public static double GetAlgebraicAdjunct(double[,] SourceMatrix, int i_row, int j_col)
        {
            double result = 0;
            // Сохраняем исходные размеры заданной матрицы.
            int rows = SourceMatrix.GetLength(0);
            int columns = SourceMatrix.GetLength(1);

            // Создаём простой лист списков, в которых хранятся строки.
            List<List<double>> listOfList = new List<List<double>>(rows);
            int i, j;
            for (i = 0; i < rows; i++)
            {
                listOfList.Add(new List<double>(columns));
                for (j = 0; j < columns; j++)
                {
                    listOfList[i].Add(SourceMatrix[i, j]);
                }
            }

            // Удаляем из каждой строки элемент с индексом j_col
            int k;
            for (k = 0; k < rows; k++)
            {
                // Remove the column first, while every row is still present. Removing the row
                // first would make this loop run one index past the end of the list.
                listOfList[k].RemoveAt(j_col);
            }

            // Удаляем строку с индексом i_row
            listOfList.RemoveAt(i_row);

            // Создаём новый массив, в котором будет храниться получившаяся матрица.
            double[,] newArray = new double[rows - 1, columns - 1];
            int x, y;
            for (x = 0; x < rows - 1; x++)
            {
                for (y = 0; y < columns - 1; y++)
                {
                    newArray[x, y] = listOfList[x][y];
                }
            }

            // Считаем определитель.
            double determinant = GetDeterminant(newArray);
            // Рассчет алгебраического дополнения.
            result = Math.Pow(-1, (i_row + j_col)) * determinant;

            return result;
        }

        /// <summary>
        /// Расчет обратной матрицы.
        /// </summary>
        /// <param name="SourceMatrix">
        /// Матрица, обратную которой нужно получить.
        /// </param>
        /// <returns>
        /// Возвращает обратную матрицу.
        /// </returns>
        public static double[,] InvertMatrix(double[,] SourceMatrix)
        {
            int rows = SourceMatrix.GetLength(0);
            int columns = SourceMatrix.GetLength(1);
            // Создадим массив и сохраним в нем входную матрицу.
            double[,] tempArray = new double[rows, columns];
            double[,] result = new double[rows, columns];
            int i, j;
            for (i = 0; i < rows; i++)
            {
                for (j = 0; j < columns; j++)
                {
                    tempArray[i, j] = SourceMatrix[i, j];
                }
            }

            // An exact zero comparison is safe here only because GetDeterminant itself returns
            // exactly 0 for a tiny pivot. A product of small nonzero pivots can still get past
            // this test.
            double determinant = GetDeterminant(SourceMatrix);
            if (determinant != 0)
            {
                int m, n;
                double temp;
                for (m = 0; m < rows; m++)
                {
                    for (n = 0; n < columns; n++)
                    {
                        // tempArray is reused to hold the cofactors, so the input copy made above
                        // is overwritten. The copy is only a scratch buffer of the right size.
                        temp = GetAlgebraicAdjunct(SourceMatrix, m, n);
                        tempArray[m, n] = temp;
                    }
                }

                // The transposed cofactor matrix is the adjugate. Dividing each entry by the
                // determinant gives the inverse. Example: [[2,1],[4,3]] has adjugate
                // [[3,-1],[-4,2]] and determinant 2, giving [[1.5,-0.5],[-2,1]].
                double[,] transposedMatrix = TransposeMatrix(tempArray);

                for (i = 0; i < rows; i++)
                {
                    for (j = 0; j < columns; j++)
                    {
                        result[i, j] = transposedMatrix[i, j] / determinant;
                    }
                }
            }
            else
            {
                // A zero determinant, including one from a tiny or zero leading pivot, gives null
                // instead of a matrix.
                result = null;
            }

            return result;
        }
    }
}
