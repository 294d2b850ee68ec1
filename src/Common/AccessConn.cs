/*
 * Holds one OleDb connection to an Access database through the Jet 4.0 provider, opened as soon as
 * the object is built. Readers, filled DataSets and non-query commands all run plain SQL text on
 * that shared connection with the same timeout. Callers release readers with DataReaderClose and
 * the object with Close. Close writes its errors to a log file instead of throwing.
 */
using System;
using System.Text;
using System.IO;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

namespace Common
{
    public class AccessConn
    {
        /// <summary>
        /// Resolved against Application.StartupPath, so the log sits beside the executable.
        /// </summary>
        const string _kERROR_FILE_NAME = "ERRORS.LOG";

        string _errorFile;
        OleDbConnection _conn;
        string _fileMDB;
        int _queryTimeout;

        public AccessConn(string fileMDB)
        {
            // CommandTimeout is in seconds, so the default is two minutes.
            _AccessConn(fileMDB, 120);
        }
        public AccessConn(string fileMDB, int queryTimeout)
        {
            _AccessConn(fileMDB, queryTimeout);
        }
        void _AccessConn(string fileMDB, int queryTimeout)
        {
            _errorFile = Path.Combine(Application.StartupPath, _kERROR_FILE_NAME);
            _fileMDB = fileMDB;
            _queryTimeout = queryTimeout;
            string con = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + _fileMDB;
            _conn = new OleDbConnection(con);
            // Opening here means a bad path or a missing provider throws from the constructor.
            _conn.Open();
        }

        ~AccessConn()
        {
        }
        public void Close()
        {
            try
            {
                if (_conn != null)
                {
                    if (_conn.State == ConnectionState.Open)
                    {
                        _conn.Close();
                    }
                    _conn.Dispose();
                    // Nulling the field makes any later Close call do nothing.
                    _conn = null;
                }
            }
            catch (Exception ex)
            {
                try
                {
                    // The inner try keeps a failed log write from escaping, so Close never throws.
                    File.AppendAllText(_errorFile, "Error closing AccessConn:" + ex.Message + "\r\n");
                }
                catch
                {
                }
            }
        }

        public void DataReaderClose(OleDbDataReader dRead)
        {
            try
            {
                if (dRead != null)
                {
                    if (!dRead.IsClosed)
                    {
                        dRead.Close();
                    }
                    // Any error while closing is swallowed, so this also accepts a null or already
                    // closed reader.
                    dRead.Dispose();
                }
            }
            catch
            {
            }
        }
        public OleDbDataReader DataReaderOpen(string strSQL)
        {
            return _DataReaderOpen(strSQL);
        }
        public OleDbDataReader DataReaderOpen(StringBuilder strSQL)
        {
            return _DataReaderOpen(strSQL.ToString());
        }
        OleDbDataReader _DataReaderOpen(string strSQL)
        {
            OleDbDataReader dRead;
            OleDbCommand cmd = new OleDbCommand(strSQL, _conn);
            cmd.CommandType = CommandType.Text;
            cmd.CommandTimeout = _queryTimeout;
            // The reader stays bound to the shared connection after the command is disposed, and
            // the caller must hand it back to DataReaderClose.
            dRead = cmd.ExecuteReader(CommandBehavior.SingleResult);
            cmd.Dispose();
            return dRead;
        }
        //Fine DataReader

        //Inizio DataSet
        public void DataSetClose(DataSet dSet)
        {
            dSet.Dispose();
        }
        public DataSet DataSetOpen(string strSQL)
        {
            return _DataSetOpen(strSQL);
        }
        public DataSet DataSetOpen(StringBuilder strSQL)
        {
            return _DataSetOpen(strSQL.ToString());
        }
        DataSet _DataSetOpen(string strSQL)
        {
            DataSet dSet = new DataSet();
            OleDbDataAdapter oleDbDataAdapter = new OleDbDataAdapter(strSQL, _conn);
            // AddWithKey also loads primary key information, so the filled tables carry their
            // keys.
            oleDbDataAdapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
            oleDbDataAdapter.Fill(dSet);
            oleDbDataAdapter.Dispose();
            return dSet;
        }
        //Fine DataSet

        //Inizio Execute
        public void Execute(string strSQL)
        {
            _Execute(strSQL);
        }
        public void Execute(StringBuilder strSQL)
        {
            _Execute(strSQL.ToString());
        }
        void _Execute(string strSQL)
        {
            OleDbCommand cmd = new OleDbCommand(strSQL, _conn);
            cmd.CommandType = CommandType.Text;
            cmd.CommandTimeout = _queryTimeout;
            // The affected-row count is discarded.
            cmd.ExecuteNonQuery();
            cmd.Dispose();
        }
        //Fine Execute
    }
}
