using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using CsvImport.Csv;
using Program;
using Xunit;

public class ImportTests : IDisposable
{
    readonly string _dir = Path.Combine(Path.GetTempPath(), "ImportTests" + Guid.NewGuid().ToString("N"));
    readonly string _d = CultureInfo.CurrentCulture.TextInfo.ListSeparator.Substring(0, 1);

    public ImportTests()
    {
        Directory.CreateDirectory(_dir);
    }

    public void Dispose()
    {
        try { Directory.Delete(_dir, true); } catch (IOException) { }
    }

    string WriteCsv(params string[] lines)
    {
        string path = Path.Combine(_dir, "data.csv");
        File.WriteAllText(path, string.Join("\n", lines).Replace(";", _d));
        return path;
    }

    [Fact]
    public void CsvIsSavedAsXmlDataSet()
    {
        string csv = WriteCsv("Unit;Labour;Capital;Output", "\"North; East\";10;20;30", "South;4;5;6", "West;7;8;9");
        string xml = Path.Combine(_dir, "data.xml");
        AppCtrl app = new AppCtrl();
        Assert.True(app.OpenCsv(csv));
        app.SaveXML(xml);

        DataSet ds = new DataSet();
        ds.ReadXml(xml);
        DataTable tov = ds.Tables["tTov"], var = ds.Tables["tExVar"], data = ds.Tables["tData"];
        Assert.Equal(new[] { "North" + _d + " East", "South", "West" }, tov.Rows.Cast<DataRow>().Select(r => (string)r["Name"]));
        Assert.Equal(new[] { "Labour", "Capital", "Output" }, var.Rows.Cast<DataRow>().Select(r => (string)r["Name"]));
        Assert.Equal(9, data.Rows.Count);
        Func<string, string, double> val = (unit, variable) =>
        {
            int idTov = (int)tov.Rows.Cast<DataRow>().Single(r => (string)r["Name"] == unit)["ID"];
            int idVar = (int)var.Rows.Cast<DataRow>().Single(r => (string)r["Name"] == variable)["ID"];
            return (double)data.Rows.Cast<DataRow>().Single(r => (int)r["IDtov"] == idTov && (int)r["IDvar"] == idVar)["Val"];
        };
        Assert.Equal(10, val("North" + _d + " East", "Labour"));
        Assert.Equal(30, val("North" + _d + " East", "Output"));
        Assert.Equal(5, val("South", "Capital"));
        Assert.Equal(7, val("West", "Labour"));
        Assert.Equal(9, val("West", "Output"));
        // The import has closed the CSV file again.
        new FileStream(csv, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose();
    }

    [Fact]
    public void ShortRowFailsOpenCsv()
    {
        string csv = WriteCsv("Unit;A;B", "X;1;2", "Y;3");
        Assert.False(new AppCtrl().OpenCsv(csv));
    }

    [Fact]
    public void CsvReaderQuotingAndEmptyLines()
    {
        var csv = new CsvReader(new StringReader("a,b,c\n\n\"x,1\",\"line1\nline2\",z\n\"say \"\"hi\"\"\",  plain  ,w,extra\n\n"), false, ',');
        Assert.Equal(3, csv.FieldCount);
        Assert.True(csv.Read());
        Assert.Equal("a", csv[0]);
        Assert.True(csv.Read());
        Assert.Equal("x,1", csv[0]);
        Assert.Equal("line1\nline2", csv[1]);
        Assert.True(csv.Read());
        Assert.Equal("say \"hi\"", csv[0]);
        Assert.Equal("plain", csv[1]);
        Assert.Equal("w", csv[2]);
        Assert.False(csv.Read());
    }
}
