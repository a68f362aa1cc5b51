using System;
using DerivativesLib;
using MatrixAlgebra;
using RegressionModels;
using Xunit;

public class AnovaTests
{
    // Two factors, A at 2 levels and B at 3 levels, 2 replicates per cell; cells (mean):
    // a1: (3,5)=4 (6,8)=7 (8,10)=9; a2: (5,7)=6 (4,6)=5 (10,12)=11; grand mean 7.
    // By hand: SS_A = 2*3*(1/9+1/9) = 4/3, SS_B = 2*2*(4+1+9) = 56, SS_AB = 2*48/9 = 32/3,
    // SS_E = 12 with 6 df, so F_A = (4/3)/2 = 2/3, F_B = 28/2 = 14, F_AB = (16/3)/2 = 8/3.
    [Fact]
    public void TwoFactorAnovaGivesHandComputedSumsOfSquaresAndF()
    {
        double[,][] cells = { { new[] { 3.0, 5 }, new[] { 6.0, 8 }, new[] { 8.0, 10 } },
                              { new[] { 5.0, 7 }, new[] { 4.0, 6 }, new[] { 10.0, 12 } } };
        var y = new double[3, 4, 4, 3];
        for (int a = 1; a <= 2; a++)
            for (int b = 1; b <= 3; b++)
                for (int s = 1; s <= 2; s++)
                {
                    y[1, a, b, s] = cells[a - 1, b - 1][s - 1];
                    y[2, b, a, s] = cells[a - 1, b - 1][s - 1];
                }
        var nn = new int[3, 4];
        for (int a = 1; a <= 2; a++) nn[1, a] = 2;
        for (int b = 1; b <= 3; b++) nn[2, b] = 2;
        var an = new CDispAnl.CDispAnl { Alpha = 0.05, NFactors = 2, NLevelsArr = new[] { 0, 2, 3 }, NRepLevArr = nn, DataArr = y };

        an.Run();

        Assert.Equal(4.0 / 3, an.Sum2Main[1], 6);
        Assert.Equal(56.0, an.Sum2Main[2], 6);
        Assert.Equal(32.0 / 3, an.Sum2TwoFactArr[2, 1], 6);
        Assert.Equal(12.0, an.Sum2Err, 6);
        Assert.Equal(6, an.FreeDegreeErr);
        Assert.Equal(2.0 / 3, an.FValsMainArr[1], 6);
        Assert.Equal(14.0, an.FValsMainArr[2], 6);
        Assert.Equal(8.0 / 3, an.FValsTwoFactArr[1], 6);
        Assert.Equal(new[] { 0, 1, 0 }, an.F_main);              // only B exceeds F(2,6) = 5.14
        Assert.Equal(9.0, an.AvgCellsArr[1, 1, 3], 6);           // cell a1 b3
        Assert.Equal(2.0, an.DispCellsArr[2, 3, 2], 6);          // cell b3 a2: (10-11)^2+(12-11)^2
    }

    // F-table values, one for each parity branch of the numerator and denominator degrees:
    // P(F(4,10) <= 3) = 0.9277, P(F(4,9) <= 3.633) = P(F(3,10) <= 3.708) = P(F(1,5) <= 6.608) = 0.95.
    [Theory]
    [InlineData(4, 10, 3.0, 0.9277)]
    [InlineData(4, 9, 3.633, 0.95)]
    [InlineData(3, 10, 3.708, 0.95)]
    [InlineData(1, 5, 6.608, 0.95)]
    public void ProbMatchesTheFDistribution(int m, int n, double x, double p)
    {
        Assert.Equal(p, new CDispAnl.CDispAnl().PROB(ref m, ref n, ref x), 3);
    }

    [Fact]
    public void FdistGivesCriticalValuesOfTheFTable()
    {
        var an = new CDispAnl.CDispAnl();
        double alf = 0.05;
        int m = 3, n = 10, one = 1, six = 6;
        Assert.Equal(3.708, an.fdist(ref alf, ref m, ref n), 2);
        Assert.Equal(5.987, an.fdist(ref alf, ref one, ref six), 2);
    }
}

public class MatrixTests
{
    [Fact]
    public void InverseTimesMatrixIsIdentity()
    {
        var m = new double[,] { { 4, 7, 2 }, { 3, 6, 1 }, { 2, 5, 3 } };
        var p = CMatrixAlgebra.MatrixMultiplyMatrix(CMatrixAlgebra.InvertMatrix(m), m);
        for (int i = 0; i < 3; i++)
            for (int j = 0; j < 3; j++)
                Assert.Equal(i == j ? 1.0 : 0.0, p[i, j], 9);
    }

    [Fact]
    public void DeterminantOfKnownMatrix()
    {
        // 2*(0-0) - 1*(0-2) + 1*(0-3) = -1
        Assert.Equal(-1.0, CMatrixAlgebra.GetDeterminant(new double[,] { { 2, 1, 1 }, { 1, 3, 2 }, { 1, 0, 0 } }), 9);
    }

    [Fact]
    public void ZeroPivotLeavesTheInputMatrixUnchanged()
    {
        var m = new double[,] { { 2, 4, 6 }, { 1, 2, 5 }, { 0, 1, 1 } };
        var copy = (double[,])m.Clone();
        Assert.Equal(0.0, CMatrixAlgebra.GetDeterminant(m));
        Assert.Equal(copy, m);
    }
}

public class DerivativesTests
{
    [Fact]
    public void GradientAndJacobianOfKnownFunctions()
    {
        // f(x, y) = x^2 y + 3y: df/dx = 2xy, df/dy = x^2 + 3; at (2, 5): 20 and 7.
        UserFunction f = a => a[0] * a[0] * a[1] + 3 * a[1];
        UserFunction g = a => a[0] - 4 * a[1];
        var grad = CDerivatives.GetGradient(f, new[] { 2.0, 5.0 }, 1e-6);
        Assert.Equal(20.0, grad[0], 4);
        Assert.Equal(7.0, grad[1], 4);

        var jac = CDerivatives.GetJacobiMatrix(new[] { f, g }, new double[,] { { 2, 5 }, { 1, 1 } }, 1e-6);
        Assert.Equal(new[] { 20.0, 7, 1, -4 }, new[] { jac[0, 0], jac[0, 1], jac[1, 0], jac[1, 1] }, new Close());

        // By the coefficients of c0 + c1 x: d/dc0 = 1, d/dc1 = x = 3.
        UserFunctionEx lin = (a, c) => c[0] + c[1] * a[0];
        var jc = CDerivatives.GetJacobiMatrixByCoefficients(new[] { lin }, new double[,] { { 3 } }, new double[,] { { 1, 2 } }, 1e-6);
        Assert.Equal(new[] { 1.0, 3 }, new[] { jc[0, 0], jc[0, 1] }, new Close());

        // Nested forward differences of x^3 at 1 with eps = 0.01: (3.0907 - 3.0301) / 0.01 = 6.06,
        // not the 6 that first derivatives rounded to 2 decimals give.
        Assert.Equal(6.06, CDerivatives.GetSecondPartialDerivative(a => a[0] * a[0] * a[0], new[] { 1.0 }, 0, 0, 0.01), 6);
        Assert.Equal(6.06, CDerivatives.GetSecondPartialDerivativeEx((a, c) => c[0] * a[0] * a[0] * a[0], new[] { 1.0 }, new[] { 1.0 }, 0, 0, 0.01), 6);
    }

    class Close : System.Collections.Generic.IEqualityComparer<double>
    {
        public bool Equals(double a, double b) => Math.Abs(a - b) < 1e-4;
        public int GetHashCode(double d) => 0;
    }
}

public class RegressionModelTests
{
    [Fact]
    public void BassFunctionsFollowTheirFormulas()
    {
        CFunction f1 = BassFunctions.F1, f2 = BassFunctions.F2;
        double m = 1000, p = 0.03, q = 0.38, t = 5;
        foreach (var f in new[] { f1, f2 })
        {
            f.Coefficients[0].CoefficientValue = m;
            f.Coefficients[1].CoefficientValue = p;
            f.Coefficients[2].CoefficientValue = q;
        }
        double e = Math.Exp(-(p + q) * t);
        Assert.Equal(m * (1 - e) / (1 + q / p * e), f2.GetValueAt(new[] { t }), 9);
        Assert.Equal(m * p * (p + q) * (p + q) * e / Math.Pow(p + q * e, 2), f1.GetValueAt(new[] { t }), 9);
        Assert.Equal(m * p, f1.GetValueAt(new[] { 0.0 }), 9);      // the initial adoption rate
    }
}
