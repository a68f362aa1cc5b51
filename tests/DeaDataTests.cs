extern alias DeaDataExe;
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using DEA;
using NordeZo;
using Xunit;
using DeaDataExe::DeaData;
using DeaDataExe::LKM;

public class DeaDataTests
{
    static string NewDir()
    {
        string dir = Path.Combine(Path.GetTempPath(), "deadata_" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        return dir;
    }

    /// <summary>
    /// Writes a data set as the wizard's XML: units (IDs 0..), variables given as "name:role"
    /// (i input, o output, lower case when not selectable), values[unit, variable] (NaN: no row).
    /// </summary>
    static DBCtrl OpenSet(string[] units, string[] vars, double[,] vals)
    {
        var ds = new ImpDeaData.DeaDataDataSet();
        foreach (string u in units)
            ds.tTov.Rows.Add(null, u, true);
        foreach (string v in vars)
        {
            char role = v[v.Length - 1];
            ds.tExVar.Rows.Add(null, v.Substring(0, v.Length - 2), char.IsUpper(role), char.ToLower(role) == 'i', char.ToLower(role) == 'o');
        }
        for (int i = 0; i < units.Length; i++)
            for (int j = 0; j < vars.Length; j++)
                if (!double.IsNaN(vals[i, j]))
                    ds.tData.Rows.Add(null, i, j, vals[i, j]);
        string fl = Path.Combine(NewDir(), "set.xml");
        ds.WriteXml(fl, XmlWriteMode.WriteSchema);
        return new DBCtrl(fl);
    }

    static DeaCalcForLect Calc(DBCtrl db)
    {
        var calc = new DeaCalcForLect(db, "", new UserSett());
        Assert.True(calc.CountObj >= 0); // loads the data
        return calc;
    }

    [Fact]
    public void MalmquistJob_FromImportedCsv_WritesTheFiveReports()
    {
        string dir = NewDir();
        string sep = CultureInfo.CurrentCulture.TextInfo.ListSeparator.Substring(0, 1);
        // Output/input ratio of A: 0.5 in 2019, 1 in 2020, 1 in 2021; B and C stay at 1 and 0.5.
        string[] rows = { "Unit,X,Y", "2019_A,4,2", "2019_B,2,2", "2019_C,2,1", "2020_A,2,2", "2020_B,3,3", "2020_C,4,2",
            "2021_A,3,3", "2021_B,1,1", "2021_C,6,3" };
        string csv = Path.Combine(dir, "data.csv");
        File.WriteAllLines(csv, rows.Select(r => r.Replace(",", sep)));
        var wizard = new Program.AppCtrl();
        Assert.True(wizard.OpenCsv(csv));
        string xml = Path.Combine(dir, "data.xml");
        wizard.SaveXML(xml);

        var db = new DBCtrl(xml);
        DataTable vars = db.DS.Tables["tExVar"];
        vars.Rows[0]["IsOutput"] = false; // X is the input
        vars.Rows[1]["IsInput"] = false;  // Y is the output
        var calc = new DeaCalcForLect(db, xml, new UserSett());
        Assert.Equal(ParamOut.ParamsOK, calc.ValidateParams());
        calc.SetMalmCalcStrategy(CalcStrategy.AdjacentBase);
        calc.SetMalmInxBasePeriod(0);
        calc.SetMalmNewPeriodShiftValue(1);
        calc.DbPath = dir;
        calc.Run(0, 0, 0, DeaInputOrOutput.Input);

        // The job joins folder and file with a backslash (one file name beside the folder
        // without MONO_IOMAP=all).
        string[] files = { "Rpt1_MalmReportsDescription.csv", "Rpt2_MI_AdjacentBase.csv", "Rpt3_Eff_AdjacentBase.csv",
            "Rpt4_DataForRegression.csv", "Rpt5_DataForPivotTable.csv" };
        Assert.All(files, f => Assert.True(File.Exists(dir + @"\" + f), f));
        string listSep = CultureInfo.CurrentUICulture.TextInfo.ListSeparator;
        var mi = File.ReadAllLines(dir + @"\Rpt2_MI_AdjacentBase.csv").Skip(1)
            .Select(l => l.Split(new[] { listSep }, StringSplitOptions.None)).ToList();
        foreach (string f in files)
            File.Delete(dir + @"\" + f);
        Assert.Equal(new[] { "A 2019 2020", "B 2019 2020", "C 2019 2020", "A 2020 2021", "B 2020 2021", "C 2020 2021" },
            mi.Select(c => c[1] + " " + c[2].Trim('"') + " " + c[3].Trim('"')));
        // One input, one output, constant returns: the index is the ratio of the unit's
        // output/input ratios, whatever the frontier: 1/0.5 for A from 2019 to 2020.
        Assert.Equal(2.0, double.Parse(mi[0][8], CultureInfo.CurrentUICulture), 3);
        Assert.Equal(1.0, double.Parse(mi[3][8], CultureInfo.CurrentUICulture), 3);
    }

    [Theory]
    [InlineData("x:I", "y:O", "ParamsOK")]
    [InlineData("x:O", "y:O", "AllOut")]
    [InlineData("x:I", "y:I", "AllInput")]
    [InlineData("x:I", "y:o", "AllInput")] // an output left out of the calculation does not count
    public void ValidateParams_TellsWhetherInputsAndOutputsAreBothThere(string v1, string v2, string expected)
    {
        var calc = Calc(OpenSet(new[] { "A", "B" }, new[] { v1, v2 }, new double[,] { { 1, 2 }, { 3, 4 } }));
        Assert.Equal(expected, calc.ValidateParams().ToString());
    }

    [Fact]
    public void ExistEqvNamesObj_FindsRepeatedUnitNames()
    {
        var vals = new double[,] { { 1, 2 }, { 3, 4 }, { 5, 6 } };
        Assert.True(Calc(OpenSet(new[] { "A", "B", "A" }, new[] { "x:I", "y:O" }, vals)).ExistEqvNamesObj());
        Assert.False(Calc(OpenSet(new[] { "A", "B", "a" }, new[] { "x:I", "y:O" }, vals)).ExistEqvNamesObj());
    }

    [Fact]
    public void ReplaceNul_ReplacesZeroValuesOnce()
    {
        var calc = Calc(OpenSet(new[] { "A", "B" }, new[] { "x:I", "y:O" }, new double[,] { { 1, 0 }, { 3, 4 } }));
        Assert.True(calc.ReplaceNul());
        Assert.False(calc.ReplaceNul());
        Assert.False(Calc(OpenSet(new[] { "A", "B" }, new[] { "x:I", "y:O" }, new double[,] { { 1, 2 }, { 3, 4 } })).ReplaceNul());
    }

    [Fact]
    public void GetTimePeriods_TakesThePartBeforeTheFirstUnderscore_InOrderOfFirstSight()
    {
        var calc = Calc(OpenSet(new[] { "2020_A", "2019_A", "2020_B_1", "Alpha" }, new[] { "x:I" },
            new double[,] { { 1 }, { 2 }, { 3 }, { 4 } }));
        Assert.Equal(new[] { "2020", "2019", "Alpha" }, calc.GetTimePeriods());
    }

    [Fact]
    public void CrossTable_ShowsTheValuesAndWritesEditsBack()
    {
        var db = OpenSet(new[] { "A", "B" }, new[] { "x:I", "y:O" }, new double[,] { { 1, 2 }, { 3, double.NaN } });
        DataTable data = db.DS.Tables["tData"];
        var cross = new CrossTableDS(db.DS.Tables["tExVar"], db.DS.Tables["tTov"], data, "DMU", 1, 1, 2, 1, 3);
        DataTable grid = cross.createCross().Tables[0];
        Assert.Equal(new[] { "DMU", "x", "y" }, grid.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
        Assert.Equal(new object[] { "A", 1.0, 2.0 }, grid.Rows[0].ItemArray);
        Assert.Equal(new object[] { "B", 3.0, DBNull.Value }, grid.Rows[1].ItemArray);

        grid.Rows[1][0] = "B2";
        grid.Rows[1][1] = 30.0;
        grid.Rows[1][2] = 40.0;
        cross.updateValues(grid.DataSet);
        Assert.Equal("B2", db.DS.Tables["tTov"].Rows[1]["Name"]);
        Assert.Equal(30.0, data.Select("IDtov=1 AND IDvar=0").Single()["Val"]);
        Assert.Equal(40.0, data.Select("IDtov=1 AND IDvar=1").Single()["Val"]);
        Assert.Equal(DataRowState.Unchanged, data.Select("IDtov=0 AND IDvar=0").Single().RowState);
    }
}
