using System;
using RegressionModels;
using RegressionStatistics;
using Xunit;

public class RegressionTests
{
    static readonly double[,] K_L =
    {
        { 1, 2 }, { 2, 1 }, { 3, 4 }, { 4, 3 }, { 5, 5 }, { 6, 2 }, { 7, 6 }, { 8, 3 }
    };

    static double CobbDouglas(double[] x, double[] c)
    {
        return new ProductionFunctions().TwoFactorCobbDouglas(x, c);
    }

    // Y = 3 K^0.6 L^0.3, exact.
    static double[] CobbDouglasData()
    {
        double[] y = new double[K_L.GetLength(0)];
        for (int i = 0; i < y.Length; i++)
        {
            y[i] = CobbDouglas(new[] { K_L[i, 0], K_L[i, 1] }, new[] { 3, 0.6, 0.3 });
        }
        return y;
    }

    static CFunction Candidate(RegressionFunction view, RegressionModels.RegressionType linearity, int coefficients = 3)
    {
        CFunction f = new CFunction { FunctionView = view, Linearity = linearity };
        for (int i = 0; i < coefficients; i++)
        {
            f.Coefficients.Add(new CFunctionCoefficientInfo());
        }
        return f;
    }

    // x = 1..5, y = 1 2 4 4 5 with the least-squares line y = 0.2 + x.
    static IRegressionStats WithLineData(IRegressionStats stats)
    {
        stats.YObservedValues = new double[] { 1, 2, 4, 4, 5 };
        stats.XRegressionFunctionArguments = new double[,] { { 1 }, { 2 }, { 3 }, { 4 }, { 5 } };
        stats.RegressionCoefficients = new double[] { 0.2, 1.0 };
        stats.RegressionFunctionView = RegressionFunctions.RegressionFunctionLinear;
        stats.SignificanceLevel = 0.05;
        return stats;
    }

    [Fact]
    public void LinearStats_MatchTextbookLeastSquares()
    {
        // x = 1..5, y = 1 2 4 4 5: b = 10/10 = 1, a = 3.2 - 3 = 0.2, RSS = 0.8, TSS = 10.8.
        IRegressionStats stats = WithLineData(new CLinearRegressionStats());
        new CLinearRegressionStats();    // a second instance leaves this one's data alone

        Assert.Equal(10, stats.GetPredictedSquareSum(), 9);
        Assert.Equal(10.0 / 10.8, stats.GetRSquare(), 9);
        Assert.Equal(0.8, stats.GetResidualSquareSum(), 9);
        double s2 = 0.8 / 3;
        Assert.Equal(Math.Sqrt(s2 / 10), stats.GetStandardErrorForCoefficient(1), 6);          // s^2 / Sxx
        Assert.Equal(Math.Sqrt(s2 * (1.0 / 5 + 9.0 / 10)), stats.GetStandardErrorForCoefficient(0), 6);
        // Both coefficients raised by their standard errors, at x = 2.
        Assert.Equal(0.2 + Math.Sqrt(s2 * 1.1) + (1 + Math.Sqrt(s2 / 10)) * 2, stats.GetPredictedYByXValues_MaxParams(new double[] { 2 }), 6);
        Assert.Equal(37.5, stats.GetFStatisticsForWholeRegression(), 6);                       // (10/1) / (0.8/3)
        // t(b) = 6.12 and t(a) = 0.37 against t(0.05; 3) = 3.18.
        Assert.True(stats.CheckCoefficientSignificance(1));
        Assert.False(stats.CheckCoefficientSignificance(0));
        // F(0.05; 1, 3) = 10.13 < 37.5 < F(0.05; 3, 1) = 215.7: the degrees of freedom must go (k, n-k-1).
        Assert.True(stats.CheckModelSignificance());
        // The free term's interval is a +- t * SE(a), as for coefficient 0.
        CConfidenceInterval free = ((CLinearRegressionStats)stats).GetConfidenceIntervalForFreeTerm();
        CConfidenceInterval a = stats.GetConfidenceIntervalForCoefficient(0);
        Assert.Equal(a.LowerBound.Value, free.LowerBound.Value, 9);
        Assert.Equal(a.UpperBound.Value, free.UpperBound.Value, 9);
    }

    [Fact]
    public void NonlinearStats_ModelSignificanceUsesRegressionAndResidualDf()
    {
        // Same data and fit as above, with the same sums about the mean: ESS = 10, TSS = 10.8.
        // With m = 2 coefficients F = (10/2) / (0.8/3) = 18.75, between F(0.05; 2, 3) = 9.55
        // and F(0.05; 3, 1) = 215.7.
        IRegressionStats stats = WithLineData(new CNonlinearRegressionStats());
        new CNonlinearRegressionStats();    // a second instance leaves this one's data alone

        Assert.Equal(18.75, stats.GetFStatisticsForWholeRegression(), 6);    // before any other call
        Assert.True(stats.CheckModelSignificance());
        Assert.Equal(10.8, stats.GetTotalSquareSum(), 9);
        Assert.Equal(10.0 / 10.8, stats.GetRSquare(), 9);
        double s2 = 0.8 / 3;
        Assert.Equal(0.2 + Math.Sqrt(s2 * 1.1) + (1 + Math.Sqrt(s2 / 10)) * 2, stats.GetPredictedYByXValues_MaxParams(new double[] { 2 }), 5);
    }

    [Fact]
    public void Levenberg_RecoversCoefficientsFromExactData()
    {
        double[] fitted = Levenberg.GetRegressionCoefficients(CobbDouglas, CobbDouglasData(), K_L, new[] { 1, 0.5, 0.5 }, 1000);

        Assert.Equal(3, fitted[0], 4);
        Assert.Equal(0.6, fitted[1], 4);
        Assert.Equal(0.3, fitted[2], 4);
    }

    [Fact]
    public void BestFunctionSelector_PicksTheGeneratingFunction()
    {
        CFunction linear = Candidate(RegressionFunctions.RegressionFunctionLinear, RegressionModels.RegressionType.Linear);
        CFunction cobbDouglas = Candidate(CobbDouglas, RegressionModels.RegressionType.Nonlinear);

        CFunction best = BestFunctionSelector.GetBestFunctionByErrorSquareSum(CobbDouglasData(), K_L,
            new[] { linear, cobbDouglas }, UserFunctionCategory.Production);

        Assert.Same(cobbDouglas, best);
        Assert.Equal(0.6, best.Coefficients[1].CoefficientValue, 3);
    }

    [Fact]
    public void BestFunctionSelector_FitsATwoCoefficientLine()
    {
        IRegressionStats data = WithLineData(new CLinearRegressionStats());
        CFunction line = Candidate(RegressionFunctions.RegressionFunctionLinear, RegressionModels.RegressionType.Linear, 2);

        Assert.Same(line, BestFunctionSelector.GetBestFunctionByRSquare(data.YObservedValues, data.XRegressionFunctionArguments,
            new[] { line }, UserFunctionCategory.Production));
        Assert.Same(line, BestFunctionSelector.GetBestFunctionByErrorSquareSum(data.YObservedValues, data.XRegressionFunctionArguments,
            new[] { line }, UserFunctionCategory.Production));
        Assert.Equal(0.2, line.Coefficients[0].CoefficientValue, 6);
        Assert.Equal(1.0, line.Coefficients[1].CoefficientValue, 6);
    }

    [Fact]
    public void BestFunctionSelector_ReturnsASingleCandidate()
    {
        CFunction cobbDouglas = Candidate(CobbDouglas, RegressionModels.RegressionType.Nonlinear);

        CFunction best = BestFunctionSelector.GetBestFunctionByRSquare(CobbDouglasData(), K_L,
            new[] { cobbDouglas }, UserFunctionCategory.Production);

        Assert.Same(cobbDouglas, best);
    }
}
