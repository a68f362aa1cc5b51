using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using DEA;
using NordeZo;
using Xunit;

// The Malmquist report job through NordeZo.AppCtrl.SaveDbVision. One input x, one output y: under
// CRS a unit's efficiency is (y/x) / max(y/x) of the frontier's period, so its Malmquist index is
// just (y/x in t) / (y/x in t-1), whichever the orientation.
public class MalmReportTests : IDisposable
{
    // Unit names hold a second "_" ("2019_S_1"): the unit is everything after the period.
    static readonly string[] Periods = { "2019", "2020", "2021" };
    static readonly string[] Units = { "S_1", "S_2", "S_3", "S_4" };
    // [period, unit] = { x, y }; y/x of S_1: 1, 1.5, 2.5
    static readonly double[,,] XY =
    {
        { { 2, 2 }, { 4, 8 }, { 5, 5 }, { 3, 6 } },
        { { 2, 3 }, { 4, 8 }, { 4, 6 }, { 3, 3 } },
        { { 2, 5 }, { 5, 5 }, { 2, 4 }, { 4, 8 } },
    };

    static readonly CultureInfo De = new CultureInfo("de-DE");
    readonly string _dir = Path.Combine(Path.GetTempPath(), "malm_" + Guid.NewGuid().ToString("N"));
    readonly CultureInfo _cult = Thread.CurrentThread.CurrentCulture, _uiCult = Thread.CurrentThread.CurrentUICulture;

    public MalmReportTests()
    {
        Directory.CreateDirectory(_dir);
        // Numbers are formatted with "." and then given the UI culture's decimal comma; cells are
        // split by its list separator ";".
        Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
        Thread.CurrentThread.CurrentUICulture = De;
    }

    public void Dispose()
    {
        Thread.CurrentThread.CurrentCulture = _cult;
        Thread.CurrentThread.CurrentUICulture = _uiCult;
        foreach (string f in Directory.GetFiles(Path.GetDirectoryName(_dir), Path.GetFileName(_dir) + "*"))
            File.Delete(f);
        Directory.Delete(_dir, true);
    }

    // The job joins folder and file with a backslash.
    string FilePath(string name) { return _dir + @"\" + name; }

    static CDEA CreateDea(int countPeriods, string[] units)
    {
        CDEA dea = new CDEA();
        for (int t = 0; t < countPeriods; t++)
            foreach (string u in units)
                dea.AddObj(new CObjDEA { Name = Periods[t] + "_" + u });
        dea.AddParam(new CParamDEA { ID = 1, Name = "x", IsCtrl = true, IsOut = false });
        dea.AddParam(new CParamDEA { ID = 2, Name = "y", IsCtrl = true, IsOut = true });
        int inx = 0;
        for (int t = 0; t < countPeriods; t++)
            for (int u = 0; u < units.Length; u++, inx++)
            {
                dea.AddVal(inx, 0, XY[t, u, 0]);
                dea.AddVal(inx, 1, XY[t, u, 1]);
            }
        return dea;
    }

    void Run(CDEA dea, CalcStrategy strategy, DeaInputOrOutput inOut, int shift)
    {
        UserSett sett = new UserSett { MalmCalcMethod = strategy, InOut = inOut, InxBasePeriod = 0, NewPeriodShiftValue = shift };
        new AppCtrl().SaveDbVision(_dir, dea, 0, 1, 1, sett);
    }

    static string[] Row(string[] lines, string start)
    {
        return lines.Single(l => l.StartsWith(start)).Split(';');
    }

    [Theory]
    [InlineData(CalcStrategy.CalcFromeBase, DeaInputOrOutput.Input, "FixedBase_BasePeriod_2019")]
    [InlineData(CalcStrategy.CalcFromeBase, DeaInputOrOutput.Output, "FixedBase_BasePeriod_2019")]
    [InlineData(CalcStrategy.AdjacentBase, DeaInputOrOutput.Input, "AdjacentBase")]
    [InlineData(CalcStrategy.AdjacentBase, DeaInputOrOutput.Output, "AdjacentBase")]
    [InlineData(CalcStrategy.Seasonal, DeaInputOrOutput.Input, "Seasonal_ShiftValue_1")]
    [InlineData(CalcStrategy.Seasonal, DeaInputOrOutput.Output, "Seasonal_ShiftValue_1")]
    public void SaveDbVision_WritesMalmquistReports(CalcStrategy strategy, DeaInputOrOutput inOut, string ext)
    {
        Run(CreateDea(3, Units), strategy, inOut, 1);

        string[] files = { "Rpt2_MI_" + ext + ".csv", "Rpt3_Eff_" + ext + ".csv", "Rpt1_MalmReportsDescription.csv",
                           "Rpt4_DataForRegression.csv", "Rpt5_DataForPivotTable.csv" };
        foreach (string f in files)
            Assert.True(File.Exists(FilePath(f)), f);

        bool fixedBase = strategy == CalcStrategy.CalcFromeBase;
        // Pair 2 compares 2021 with 2019 (fixed base) or with 2020.
        string prev = fixedBase ? "2019" : "2020";
        double expectedMi2 = fixedBase ? 2.5 / 1 : 2.5 / 1.5;

        string[] mi = File.ReadAllLines(FilePath(files[0]), System.Text.Encoding.Default);
        string[] pair1 = Row(mi, "001;S_1;");
        Assert.Equal(new[] { "\"2019\"", "\"2020\"" }, pair1.Skip(2).Take(2));
        Assert.Equal(1.5, double.Parse(pair1[8], De), 3);
        string[] pair2 = Row(mi, "002;S_1;");
        Assert.Equal(new[] { "\"" + prev + "\"", "\"2021\"" }, pair2.Skip(2).Take(2));
        Assert.Equal(expectedMi2, double.Parse(pair2[8], De), 3);

        // Rpt4: key, MI, EC, PC, SC, TC, six efficiencies, x(t), y(t), x(t-1), y(t-1).
        string[] regr = Row(File.ReadAllLines(FilePath(files[3]), System.Text.Encoding.Default), "S_1_" + prev + "_2021;");
        Assert.Equal(new[] { 2.0, 5.0, 2.0, prev == "2019" ? 2.0 : 3.0 },
                     regr.Skip(12).Take(4).Select(s => double.Parse(s, De)));
    }

    [Fact]
    public void SaveDbVision_UnitMissingPeriods_Throws()
    {
        // S_4 only has 2019 data.
        CDEA dea = CreateDea(2, new[] { "S_1", "S_2", "S_3" });
        dea.AddObj(new CObjDEA { Name = "2019_S_4" });
        dea.AddVal(6, 0, 3);
        dea.AddVal(6, 1, 6);

        Exception e = Assert.ThrowsAny<Exception>(() => Run(dea, CalcStrategy.AdjacentBase, DeaInputOrOutput.Input, 1));
        Assert.Equal(AppCtrl.ResString("errMessageNotEnoughTimeData"), e.Message);
    }

    [Fact]
    public void SaveDbVision_ShiftBeyondPeriods_Throws()
    {
        Exception e = Assert.ThrowsAny<Exception>(() => Run(CreateDea(3, Units), CalcStrategy.Seasonal, DeaInputOrOutput.Input, 4));
        Assert.Equal(AppCtrl.ResString("errShiftValueExceedsCountTime"), e.Message);
    }
}
