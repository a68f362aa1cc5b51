using System;
using DEA;
using DeaLibDN;
using Xunit;

public class DeaTests
{
    // Six units: inputs x1, x2 (controllable), output y.
    static readonly double[,] Data = { { 4, 3, 1 }, { 7, 3, 2 }, { 8, 1, 3 }, { 4, 2, 1.5 }, { 2, 4, 1 }, { 10, 1, 2 } };

    static CDEA Model()
    {
        var dea = new CDEA();
        for (int i = 0; i < 6; i++)
            dea.AddObj(new CObjDEA());
        for (int j = 0; j < 3; j++)
            dea.AddParam(new CParamDEA { IsOut = j == 2, IsCtrl = true });
        for (int i = 0; i < 6; i++)
            for (int j = 0; j < 3; j++)
                dea.AddVal(i, j, Data[i, j]);
        return dea;
    }

    static void Near(double[] expected, double[] actual)
    {
        for (int i = 0; i < expected.Length; i++)
            Assert.Equal(expected[i], actual[i], 4);
    }

    [Theory]
    [InlineData(DeaTaskType.tInputCCR, new[] { 0.6, 60.0 / 83, 1, 0.9375, 1, 2.0 / 3 })]
    [InlineData(DeaTaskType.tInputBCC, new[] { 6.0 / 7, 30.0 / 41, 1, 1, 1, 1 })]
    [InlineData(DeaTaskType.tOutputCCR, new[] { 5.0 / 3, 83.0 / 60, 1, 1.0 / 0.9375, 1, 1.5 })]
    [InlineData(DeaTaskType.tOutputBCC, new[] { 5.0 / 3, 4.0 / 3, 1, 1, 1, 1.5 })]
    [InlineData(DeaTaskType.tSuperInputCCR, new[] { 0.6, 60.0 / 83, 16.0 / 9, 0.9375, 4.0 / 3, 2.0 / 3 })]
    [InlineData(DeaTaskType.tAdditional, new double[] { 0, 0, 0, 0, 0, 0 })]
    public void Efficiencies(DeaTaskType type, double[] expected)
    {
        var dea = Model();
        dea.calcIdeals(type);
        Near(expected, dea.getEffArr());
    }

    [Fact]
    public void SuperInputBccFlagsInfeasibleUnit()
    {
        var dea = Model();
        dea.calcIdeals(DeaTaskType.tSuperInputBCC);
        Assert.True(dea.IsBig(2));
        Assert.False(dea.IsBig(3));
        double[] eff = dea.getEffArr();
        Assert.Equal(1.25, eff[3], 4);
        Assert.Equal(2.0, eff[4], 4);
        // An infeasible unit keeps its own data as ideal.
        double[,] ideal = dea.getIdealArr();
        Assert.Equal(new[] { 8.0, 1, 3 }, new[] { ideal[2, 0], ideal[2, 1], ideal[2, 2] });
    }

    [Fact]
    public void PeersLambdasAndIdeals()
    {
        var dea = Model();
        dea.calcIdeals(DeaTaskType.tInputCCR);
        Assert.Equal(new[] { 2, 4 }, dea.ObjItem(1).getPeerInxsArr());
        Assert.Equal(44.0 / 83, dea.getLamb(1, 2), 4);
        Assert.Equal(34.0 / 83, dea.getLamb(1, 4), 4);
        double[,] ideal = dea.getIdealArr();
        Near(new[] { 7 * 60.0 / 83, 3 * 60.0 / 83, 2 }, new[] { ideal[1, 0], ideal[1, 1], ideal[1, 2] });
        int peers = 0;
        for (int i = 0; i < dea.CountPeers; i++)
            if (dea.getPeer(i).InxSrc == 1)
                peers++;
        Assert.Equal(2, peers);
    }

    [Fact]
    public void CalcedMaskSkipsUnits()
    {
        var dea = Model();
        dea.Calced = new[] { true, false, true, true, true, true };
        dea.calcIdeals(DeaTaskType.tInputCCR);
        Near(new[] { 0.6, 0, 1, 0.9375, 1, 2.0 / 3 }, dea.getEffArr());
    }

    // One input, one output; period 0: (1;1) (2;1), period 1: (1;2) (2;1).
    // Output CCR phi: base 1, 2; current 1, 4; current against base 0.5, 2; base against current 2, 4.
    // Input CCR theta is 1/phi. MalmInx = zc/zb * sqrt(zb/m2 * m/zc).
    [Theory]
    [InlineData(MalmInOrOut.MalmOutput, 0.5, 1)]
    [InlineData(MalmInOrOut.MalmInput, 2, 1)]
    public void Malmquist(MalmInOrOut orientation, double malm0, double malm1)
    {
        var ctrl = new CMalmCtrl { InputOrOutputTask = orientation, CountTime = 2 };
        ctrl.AddObj(new CObjDEA());
        ctrl.AddObj(new CObjDEA());
        ctrl.AddParam(new CParamDEA { IsCtrl = true });
        ctrl.AddParam(new CParamDEA { IsOut = true, IsCtrl = true });
        double[][] periods = { new double[] { 1, 1, 2, 1 }, new double[] { 1, 2, 2, 1 } };
        for (int t = 0; t < 2; t++)
            for (int i = 0; i < 2; i++)
            {
                ctrl.AddVal(t, i, 0, periods[t][2 * i]);
                ctrl.AddVal(t, i, 1, periods[t][2 * i + 1]);
            }
        ctrl.Run();
        var res = ctrl.getRes(0);
        Assert.Equal(malm0, res[0].MalmInx(), 6);
        Assert.Equal(malm1, res[1].MalmInx(), 6);
        Assert.True(res[0].Test());
    }

    [Fact]
    public void CalcIdealsErrors()
    {
        var dea = new CDEA();
        Assert.Equal("Too few objects for DEA analysis", Assert.Throws<Exception>(() => dea.calcIdeals(DeaTaskType.tInputCCR)).Message);
        dea.AddObj(new CObjDEA());
        Assert.Equal("Too few parameters for DEA analysis", Assert.Throws<Exception>(() => dea.calcIdeals(DeaTaskType.tInputCCR)).Message);
    }

    [Fact]
    public void OversizeTaskIsOutOfMemory()
    {
        Assert.Throws<OutOfMemoryException>(() => new DeaCtrl().setDimTask(40000, 20000));
    }
}
