/*
 * Keeps a process-wide map of named connection strings and builds SQL Server connections, typed
 * parameters and transactions for Command objects. The strings are persisted as "name; connection
 * string" entries: AddConnectionStrings parses them into the static ConnectionStrings dictionary
 * and GetConnectionStrings turns them back into that form. UpdateSQLInstance and GetSQLInstance
 * work on that same text. CheckServerAvailablity and CheckDatabaseExists probe an instance without
 * needing a stored string. The extension methods add parameters to a DbCommand, and
 * ExecuteTransaction runs a list of Commands in one transaction, feeding each dependency's Result
 * into the next command as an input parameter.
 */
using GalreTia.MVVM;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.SqlTypes;

namespace GalreTia.MVVM.Database
{
    public static class Factory
    {
        /// <summary>
        /// Maps a name to a connection string. The static constructor creates it,
        /// AddConnectionStrings fills it and CreateConnection reads it; every caller of this class
        /// shares it.
        /// </summary>
        public static Dictionary<string, string> ConnectionStrings { get; private set; }

        public static void AddConnectionStrings(StringCollection col)
        {
            int ix;
            foreach (string str in col)
            {
                // Only the first ';' splits the entry, and both parts are trimmed. For example,
                // "Main; Server=HOST;Database=B" gives key "Main" and value
                // "Server=HOST;Database=B". A repeated name overwrites the earlier value. An entry
                // with no ';' makes Substring throw ArgumentOutOfRangeException.
                ix = str.IndexOf(";");

                ConnectionStrings[str.Substring(0, ix).Trim()] = str.Substring(ix + 1).Trim();
            }
        }
        public static StringCollection GetConnectionStrings()
        {
            StringCollection col = new StringCollection();

            foreach (var item in ConnectionStrings)
            {
                // This rebuilds exactly the "name; value" form that AddConnectionStrings splits,
                // so the two round-trip.
                col.Add(item.Key + "; " + item.Value);
            }
            return col;
        }

        static Factory()
        {
            ConnectionStrings = new Dictionary<string, string>();
        }

        public static DbConnection CreateConnection(string key)
        {
            // An unknown key throws KeyNotFoundException. The connection is returned unopened, and
            // the caller opens and disposes it.
            string cnstring = ConnectionStrings[key];

            SqlConnection cn = new SqlConnection() { ConnectionString = cnstring };

            return cn;
        }

        public static void UpdateSQLInstance(string newserver)
        {
            StringCollection cs = GetConnectionStrings();

            if (newserver.Length > 0)
            {
                for (int i = 0; i < cs.Count; i++)
                {
                    string item = cs[i];
                    // The text between the first '=' and the next ';' of each entry is replaced.
                    // For example, "Main; Server=HOST;Database=B" with newserver "NEW" becomes
                    // "Main; Server=NEW;Database=B". An entry with no ';' after its '=' is left as
                    // it is.
                    int start = item.IndexOf('=') + 1;
                    if (start >= 0)
                    {
                        int end = item.IndexOf(';', start);
                        if (end > start)
                        {
                            cs[i] = item.Substring(0, start) + newserver + item.Substring(end);
                        }
                    }
                }
            }
            // Clearing and reparsing replaces every value with its rewritten form under the same
            // keys. With an empty newserver, the entries are rebuilt unchanged.
            ConnectionStrings.Clear();
            AddConnectionStrings(cs);
        }
        public static string GetSQLInstance()
        {
            // This name is returned when there are no connection strings, or when the first entry
            // has no value ending in ';'.
            string serverName = ".\\SQLEXPRESS14";

            StringCollection cs = GetConnectionStrings();
            if (cs.Count > 0)
            {
                // Only the first entry that GetConnectionStrings yields is read. The trimmed text
                // between its first '=' and the next ';' is returned, so "Main;
                // Server=HOST;Database=B" gives "HOST".
                string item = cs[0];
                int start = item.IndexOf('=') + 1;
                if (start >= 0)
                {
                    int end = item.IndexOf(';', start);
                    if (end > start)
                    {
                        item = item.Substring(start, end - start).Trim();
                        serverName = item;
                    }
                }
            }

            return serverName;
        }

        public static bool CheckServerAvailablity(string sqlInstance)
        {
            try
            {
                Microsoft.SqlServer.Management.Smo.Server myServer = new Microsoft.SqlServer.Management.Smo.Server(sqlInstance);
                // Any exception from creating the SMO server or pinging it, including an
                // unreachable instance, becomes false instead of propagating.
                myServer.PingSqlServerVersion(sqlInstance);

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static bool CheckDatabaseExists(string sqlInstance, string databaseName)
        {
            bool rtn = false;

            // The server is probed first, so an unreachable instance returns false before any
            // connection is tried.
            if (!CheckServerAvailablity(sqlInstance)) return false;

            try
            {
                // This uses integrated Windows authentication and names no database, because
                // sys.databases can be queried from any database.
                using (var cn = new SqlConnection(String.Format("server={0};Trusted_Connection=yes", sqlInstance)))
                {
                    string sql = "SELECT database_id FROM sys.databases WHERE Name= @name";

                    using (SqlCommand cmd = new SqlCommand(sql, cn))
                    {
                        // A null name is sent as DBNull. It matches no row, so the method returns
                        // false.
                        cmd.Parameters.AddWithValue("@name", (object)databaseName ?? DBNull.Value);

                        cn.Open();
                        var res = cmd.ExecuteScalar();

                        int dbid = 0;
                        // ExecuteScalar gives null when no row matches. dbid then stays 0, and the
                        // method returns false.
                        if (res != null) int.TryParse(res.ToString(), out dbid);

                        cn.Close();

                        rtn = dbid > 0;
                    }
                }
            }
            catch (Exception)
            {
                rtn = false;
            }

            return rtn;
        }
        public static T ConvertToEnum<T>(this object o)
        {
            // o must be a string, otherwise the cast throws InvalidCastException. Enum.Parse is
            // called case-sensitively and throws ArgumentException for a name that is not a
            // member.
            return (T)Enum.Parse(typeof(T), (string)o);
        }


        public static void AddParameter(this DbCommand cmd, string name, object value)
        {
            // A null value adds no parameter at all, so the statement sees the parameter as
            // missing rather than as NULL.
            if (value != null)
            {
                if (value.GetType().IsEnum)
                {
                    // An enum is sent as its member name string, so a value Red becomes "Red". For
                    // an undefined numeric value GetName returns null, and the recursive call then
                    // adds nothing.
                    AddParameter(cmd, name, Enum.GetName(value.GetType(), value));
                }
                else
                {
                    var parameter = cmd.CreateParameter();

                    parameter.ParameterName = name;
                    parameter.Value = value;

                    // The DbType is chosen by exact runtime type, so any type not listed here,
                    // such as decimal or byte[], throws ArgumentException. A DataTable needs the
                    // parameter to be a SqlParameter; other providers fail the cast.
                    if (value.GetType() == typeof(string)) parameter.DbType = DbType.String;
                    else if (value.GetType() == typeof(Guid)) parameter.DbType = DbType.Guid;
                    else if (value.GetType() == typeof(int)) parameter.DbType = DbType.Int32;
                    else if (value.GetType() == typeof(long)) parameter.DbType = DbType.Int64;
                    else if (value.GetType() == typeof(bool)) parameter.DbType = DbType.Boolean;
                    else if (value.GetType() == typeof(double)) parameter.DbType = DbType.Double;
                    else if (value.GetType() == typeof(System.Data.SqlTypes.SqlBinary)) parameter.DbType = DbType.Binary;
                    else if (value.GetType() == typeof(DateTime)) parameter.DbType = DbType.DateTime;
                    else if (value.GetType() == typeof(SqlDateTime)) parameter.DbType = DbType.DateTime;
                    else if (value.GetType() == typeof(DataTable)) ((SqlParameter)parameter).SqlDbType= SqlDbType.Structured;
                    else throw new ArgumentException("Incorrect value type");

                    cmd.Parameters.Add(parameter);
                }
            }
        }

        public static DbParameter AddOutputParameter(this DbCommand cmd, string name, Type outputtype)
        {
            var parameter = cmd.CreateParameter();

            parameter.ParameterName = name;

            // A size of -1 leaves the string output unbounded, so its length is not fixed in
            // advance.
            if (outputtype == typeof(string)) { parameter.DbType = DbType.String; parameter.Size = -1; }
            else if (outputtype == typeof(Guid)) parameter.DbType = DbType.Guid;
            else if (outputtype == typeof(int)) parameter.DbType = DbType.Int32;
            else if (outputtype == typeof(long)) parameter.DbType = DbType.Int64;
            else if (outputtype == typeof(bool)) parameter.DbType = DbType.Boolean;
            else if (outputtype == typeof(double)) parameter.DbType = DbType.Double;
            else if (outputtype == typeof(DateTime)) parameter.DbType = DbType.DateTime;
            else if (outputtype == typeof(DataTable)) ((SqlParameter)parameter).SqlDbType = SqlDbType.Structured;
            else throw new ArgumentException("Incorrect value type");

            parameter.Direction = ParameterDirection.Output;

            cmd.Parameters.Add(parameter);

            // Command keeps this returned parameter and reads its Value as Result once the command
            // has run.
            return parameter;
        }
        public static bool ExecuteTransaction(this List<Command> commands)
        {
            bool IsSuccessfull = false;

            if (commands.Count > 0)
            {
                // The transaction is begun on the first command's connection, which must already
                // be open. Every command is given this transaction, so all of them must use that
                // same connection.
                using (var cmt = commands[0].SQLCommand.Connection.BeginTransaction())
                {
                    try
                    {
                        foreach (Database.Command cmds in commands)
                        {
                            // SQL command must employ the transaction
                            try
                            {
                                cmds.SQLCommand.Transaction = cmt;

                                // Handle dependencies
                                foreach (Database.Command dep in cmds.Dependencies)
                                {
                                    // Each dependency's OutputParameter (the output parameter
                                    // name, its alias, or the default "@id") is renamed through
                                    // this command's DependencyRouter if it has an entry. The
                                    // dependency's Result is then added under that name.
                                    // Dependencies must come earlier in the list for their Result
                                    // to be set, and a null Result adds no parameter.
                                    string param = dep.OutputParameter;
                                    if (cmds.DependencyRouter.ContainsKey(param))
                                    {
                                        param = cmds.DependencyRouter[param];
                                    }

                                    cmds.AddParameter(param, dep.Result);
                                }

                                switch (cmds.Type)
                                {
                                    case CommandType.NonQuery:
                                    case CommandType.StoredProcedure:
                                    case CommandType.StoredFunction:
                                        // No value is kept for these types. Values from a stored
                                        // procedure are read through the output parameter
                                        // registered with AddOutputParameter.
                                        cmds.SQLCommand.ExecuteNonQuery();
                                        break;
                                    case CommandType.Scalar:
                                        // The scalar is stored as Result for later dependent
                                        // commands. If an output parameter was registered, Result
                                        // still returns that parameter's value instead.
                                        cmds.Result = cmds.SQLCommand.ExecuteScalar();
                                        break;
                                }
                            }
                            catch (Exception x)
                            {
                                // The failing command's text is appended to the message, and the
                                // original exception is kept as the inner exception.
                                throw new Exception(x.Message + " " + cmds.CommandText, x);
                            }
                        }
                        cmt.Commit();
                        IsSuccessfull = true;
                    }
                    catch (Exception)
                    {
                        // Any failure rolls back every command already run and rethrows. The
                        // method therefore either returns true or throws.
                        cmt.Rollback();

                        throw;
                    }
                } // transaction getting disposed when closing brackets
            }
            else
            {
                // An empty list counts as success and touches no connection.
                IsSuccessfull = true;
            }

            return IsSuccessfull;
        }

        public static bool IsDBNull(this object o)
        {
            // Both null and DBNull.Value count as no value.
            return o == null || o.GetType() == typeof(DBNull);
        }

    }
}
