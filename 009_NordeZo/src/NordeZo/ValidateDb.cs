/*
 * Checks that an open OLE DB connection has the expected schema. Each table's column list is
 * queried in turn, and the first failing query stops the check and reports a message through
 * AppCtrl.errUser. After that, tLordario must hold an exact row count.
 */
using System.Data.OleDb;

namespace NordeZo
{
    class ValidateDb
    {
        private OleDbConnection _db;
        private string _err;
        public ValidateDb(OleDbConnection refDb) {
            _db = refDb;
        }
        public bool Validate() {
            string[] commands = 
            {
                @"SELECT tLect.ID, tLect.LecName, tLect.Order FROM tLect;",
                @"SELECT tCmds.Name, tCmds.XName, tCmds.YName, tCmds.ZName, tCmds.IDlec, tCmds.ID FROM tCmds;",
                @"SELECT tStep.ID, tStep.IDcmd, tStep.SName, tStep.Order FROM tStep;",
                @"SELECT tObj.ID, tObj.IDnev, tObj.IDstp, tObj.Name, tObj.a, tObj.g, tObj.r, tObj.b, tObj.w FROM tObj;",
                @"SELECT tPoints.ID, tPoints.IDobj, tPoints.x, tPoints.y, tPoints.z, tPoints.lbl FROM tPoints;"
            };

            bool ok = true;
            int i =0;
            OleDbCommand cmd = new OleDbCommand(commands[0],_db);
            try
            {
                // i is declared outside the loop so the catch knows which query failed. A query
                // naming a missing table or column throws and ends the loop.
                for (; i < commands.Length; i++) {
                    cmd.CommandText = commands[i];
                    OleDbDataReader dr = cmd.ExecuteReader();
                    dr.Close();
                }
            }catch {
                // Only the first two queries have their own message, so a failure at index 2, 3 or
                // 4 gets the generic text.
                _err = i < _errors.Length ? _errors[i] : "Отсутсвует таблица";
                AppCtrl.errUser(_err);
                return false;
            }
            string queryDepthLordario = @"SELECT Count(*) FROM tLordario;";
            cmd.CommandText = queryDepthLordario;
            int nnev = (int)cmd.ExecuteScalar();
            // tLordario must hold exactly 15 rows, so a count of 14 or 16 fails.
            if (nnev != 15)
            {
                _err = "Неправильный справочник объектов неврона";
                AppCtrl.errUser(_err);
                return false;
            }

            return ok;
        }
        private static string[] _errors =
        { 
            "Отсутсвует таблица для деревьев",
            "Отсутсвует таблица узлов"
        };
    }
}
