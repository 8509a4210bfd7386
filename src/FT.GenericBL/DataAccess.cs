/*
 * Runs parameterised SQL against PostgreSQL through Npgsql, with a new connection for each call
 * that is disposed, together with its command, when the call ends. Both public methods build their
 * command through CreateCommand, which binds the flat name/value argument list.
 */
using System.Data;
using Npgsql;

namespace FT.GenericBL
{
    /// <summary>Runs SQL with named parameters (name, value, name, value, ...) against a database.</summary>
    public static class DataAccess
    {
        public static DataTable GetTable(string strConString, string strSql, params object[] arrParams)
        {
            using (NpgsqlConnection objCon = new NpgsqlConnection(strConString))
            using (NpgsqlCommand objCmd = CreateCommand(objCon, strSql, arrParams))
            {
                DataTable dtResult = new DataTable();
                // The data adapter opens and closes a closed connection by itself, which is why
                // GetTable does not call Open as ExecuteScalar does.
                new NpgsqlDataAdapter(objCmd).Fill(dtResult);
                return dtResult;
            }
        }

        public static object ExecuteScalar(string strConString, string strSql, params object[] arrParams)
        {
            using (NpgsqlConnection objCon = new NpgsqlConnection(strConString))
            using (NpgsqlCommand objCmd = CreateCommand(objCon, strSql, arrParams))
            {
                objCon.Open();
                return objCmd.ExecuteScalar();
            }
        }

        private static NpgsqlCommand CreateCommand(NpgsqlConnection objCon, string strSql, object[] arrParams)
        {
            NpgsqlCommand objCmd = new NpgsqlCommand(strSql, objCon);
            // Arguments are read two at a time: ("user", "A1") binds @user to "A1". A trailing
            // name without a value is skipped.
            for (int i = 0; i + 1 < arrParams.Length; i += 2)
                objCmd.Parameters.AddWithValue((string)arrParams[i], arrParams[i + 1]);
            return objCmd;
        }
    }
}
