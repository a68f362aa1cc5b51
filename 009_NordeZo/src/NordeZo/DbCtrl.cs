using System;
using System.Data.OleDb;
using System.Data;

namespace NordeZo
{
    /// <summary>
    /// клас капсулирует методы для сервиса по работе с DB - открытие, проверка DB на корректность, выполнение запросов
    /// </summary>
    public class DbCtrl
    {
        /// <summary>
        /// свойство, определяющее открытую базу данных
        /// </summary>
        OleDbConnection _Db;

        string _fullPath;

        /// <summary>
        /// конструктор
        /// /// </summary>
        /// <param name="db">соединение с базой данных</param>
        public DbCtrl(OleDbConnection db)
        {
            _Db = db;
        }

        public DbCtrl()
        {
            // соединение создается при первом открытии базы (openDb)
        }
        
        public OleDbConnection RefDb
        {
            get 
            {
                return _Db;
            }
        }

        public string DbPath
        {
            get
            {
                return _fullPath;
            }
        }

        /// <summary>
        /// открывает базу данных и проверяет на корректность - скелет
        /// </summary>
        /// <param name="dbFullName">полный путь к файлу</param>
        /// <returns>
        /// true - если открытие прошло нормально и база данных корректна для программы
        /// false - если открытие с ошибкой или база данных не корректна для программы
        /// </returns>
        public bool openDb(string dbFullName)
        {
            // The parameterless constructor leaves the connection null, so it is created on the
            // first call here.
            if (_Db == null)
            {
                _Db = new OleDbConnection();
            }

            //если база уже открыта - закрываем
            if (_Db.State == ConnectionState.Open)
            {
                // A connection string cannot be changed while the connection is open, so any open
                // connection is closed first.
                _Db.Close();
            }

            // Share Deny None lets other processes open the same database file while this
            // connection holds it.
            _Db.ConnectionString = 
                "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" +
                dbFullName + ";Mode=Share Deny None;";

            string msg;
            try
            {
                _Db.Open();
                // The path is stored only after Open succeeds, so a failed open keeps the previous
                // path.
                _fullPath = dbFullName;
                if (validDB())
                {
                    //если все хорошо - возвращаем true
                    return true;
                }
                else
                {
                    // When validation fails, the connection stays open and DbPath already points
                    // to the new file.
                    AppCtrl.warnUser("wDBnotValid");
                    return false;
                }
            }
            catch (Exception e)
            {
                //при ошибке - выдаем окно для пользователя
                msg = AppCtrl.ResString("wErrDBOpen");
                // Exceptions thrown during validation also land here and give false.
                AppCtrl.warnUserMsg(msg + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Выполняет проверку DB на корректность. 
        /// </summary>
        /// <returns>true - если база данных корректна для программы,
        /// false - если стуктура базы данных не соответсвует текущей реализации</returns>
        private bool validDB()
        {
            ValidateDb vlDb = new ValidateDb(_Db);
            return vlDb.Validate();
        }
        /// <summary>
        /// метод выполняет запрос к открытой DB и возвращает сформированный reader
        /// </summary>
        /// <param name="sql">запрос к открытой DB</param>
        /// <returns></returns>
        public OleDbDataReader createDataRdr(string sql)
        {
            OleDbCommand cmd = new OleDbCommand(sql, _Db);
            OleDbDataReader rdr = cmd.ExecuteReader();
            return rdr;
        }
        /// <summary>
        /// Returns the command without running it, so the caller can add parameters first.
        /// </summary>
        public OleDbCommand createCommand(string sql)
        {
            OleDbCommand cmd = new OleDbCommand(sql, _Db);
            return cmd;
        }
        /// <summary>
        /// Returns the number of affected rows. The connection must be open.
        /// </summary>
        public int executeCmd(string sql)
        {
            OleDbCommand cmd = new OleDbCommand(sql, _Db);
            int res = cmd.ExecuteNonQuery();
            return res;
        }
        /// <summary>
        /// Метод закрывает открытую базу данных
        /// </summary>
        public void closeDb()
        {
            if (_Db != null && _Db.State == ConnectionState.Open)
            {
                _Db.Close();
            }
        }
        /// <summary>
        /// Before the first openDb the connection is null, so this is false.
        /// </summary>
        public bool IsOpen
        {
            get
            {
                return _Db != null && _Db.State == ConnectionState.Open;
            }
        }
    }
}
