using System.Data;

namespace ImpDeaData
{
    /// <summary>
    /// The DEA data set: units (tTov), variables (tExVar) and one value per unit and variable (tData).
    /// Column 0 of each table is an auto-increment int primary key.
    /// </summary>
    public class DeaDataDataSet : DataSet
    {
        public DataTable tTov { get; private set; }
        public DataTable tExVar { get; private set; }
        public DataTable tData { get; private set; }

        public DeaDataDataSet()
        {
            DataSetName = "DeaDataDataSet";
            tTov = AddTable("tTov");
            tTov.Columns.Add("Name", typeof(string));
            tTov.Columns.Add("IsDMU", typeof(bool));
            tExVar = AddTable("tExVar");
            tExVar.Columns.Add("Name", typeof(string));
            tExVar.Columns.Add("IsSelectable", typeof(bool));
            tExVar.Columns.Add("IsInput", typeof(bool));
            tExVar.Columns.Add("IsOutput", typeof(bool));
            tData = AddTable("tData");
            tData.Columns.Add("IDtov", typeof(int));
            tData.Columns.Add("IDvar", typeof(int));
            tData.Columns.Add("Val", typeof(double));
        }

        private DataTable AddTable(string name)
        {
            DataTable table = Tables.Add(name);
            DataColumn id = table.Columns.Add("ID", typeof(int));
            id.AutoIncrement = true;
            table.PrimaryKey = new DataColumn[] { id };
            return table;
        }
    }
}
