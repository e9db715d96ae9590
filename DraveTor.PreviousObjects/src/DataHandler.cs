/*
 * Maps rows read through one shared, static Firebird connection onto plain objects by matching
 * column names to public properties, and runs non-query and scalar statements on that same
 * connection. Every statement method first calls ConnectionCheck. On non-Unix platforms,
 * ConnectionCheck writes the embedded engine's files into the working directory. It also reopens
 * the connection when it is missing or not open. Readers from CallSqlReader feed PopulateObject
 * one row at a time, through LoadFromSql (first row only) or LoadCollectionFromSql (all rows). The
 * constructor and ConnectionCheck both replace the static connection, so the one opened last
 * serves every caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using FirebirdSql.Data.FirebirdClient;
using System.IO;

namespace DraveTor.PreviousObjects
{
    public class DataHandler
    {
        /// <summary>
        /// Shared by every instance and static method; the constructor, ConnectionCheck, Dispose
        /// and Close all replace or clear it.
        /// </summary>
        private static FbConnection conn;

        /// <summary>
        /// Opens the connection at once and stores it in the shared field, so static calls made
        /// after construction use it; the empty default string is passed to FbConnection unchanged.
        /// </summary>
        public DataHandler(string connectionString = "")
        {
            conn = new FbConnection(connectionString);
            conn.Open();
        }

        /// <summary>
        /// Same as the overload below with an empty parameter set.
        /// </summary>
        public static T LoadFromSql<T>(string sqlQuery) where T : class,new()
        {
            return LoadFromSql<T>(sqlQuery, new Dictionary<string, object>());
        }

        public static T LoadFromSql<T>(string sqlQuery, Dictionary<string, object> parameters) where T : class,new()
        {
            // Stays null when no reader could be created or the query returns no rows, so callers
            // get null rather than an empty object.
            T obj = default(T);
            using (IDataReader reader = CallSqlReader(sqlQuery, parameters))
            {
                if (reader != null)
                {
                    // Only the first row is mapped; any further rows are left unread and are
                    // discarded when the reader is disposed.
                    if (reader.Read())
                    {
                        obj = PopulateObject<T>(reader);
                    }
                }
            }

            return obj;
        }

        /// <summary>
        /// Same as the overload below with an empty parameter set.
        /// </summary>
        public static T LoadCollectionFromSql<T, T1>(string sqlQuery) where T : List<T1>, new() where T1 : new()
        {
            return LoadCollectionFromSql<T, T1>(sqlQuery, new Dictionary<string, object>());
        }

        /// <summary>
        /// T is the list type to build and T1 its element type; each row read becomes one new T1,
        /// appended in reader order, and a query with no rows yields an empty list.
        /// </summary>
        public static T LoadCollectionFromSql<T, T1>(string sqlQuery, Dictionary<string, object> parameters) where T : List<T1>, new() where T1 : new()
        {
            T objCollection = new T();

            using (IDataReader reader = CallSqlReader(sqlQuery, parameters))
            {
                int fieldCount = reader.FieldCount;
                while (reader.Read())
                {
                    objCollection.Add(PopulateObject<T1>(reader));
                }
            }

            return objCollection;
        }

        /// <summary>
        /// Columns are matched to public instance properties by name, ignoring case, so a column
        /// UID fills a property named Uid or UID. NULL columns and columns with no matching
        /// property leave the property at its default. A conversion error on one column is caught
        /// and skipped, so the remaining columns still load.
        /// </summary>
        public static T PopulateObject<T>(IDataReader dr) where T : new()
        {
            T t = new T();

            for (int i = 0; i < dr.FieldCount; i++)
            {
                if (!dr.IsDBNull(i))
                {
                    string column = dr.GetName(i);
                    var prop = t.GetType().GetProperty(column, BindingFlags.Instance | BindingFlags.Public | BindingFlags.IgnoreCase | BindingFlags.GetProperty);
                    if (prop != null)
                    {
                        try
                        {
                            if (prop.PropertyType == typeof(DateTime))
                            {
                                DateTime dateField = dr.GetDateTime(i);
                                // Rebuilds the value with the same calendar fields but Kind set to
                                // Utc, dropping sub-second parts: 12:30:45.678 becomes 12:30:45
                                // marked UTC, with no shift of the clock time.
                                DateTime dateFieldFixed = new DateTime(dateField.Year, dateField.Month, dateField.Day, dateField.Hour, dateField.Minute, dateField.Second, DateTimeKind.Utc);
                                prop.SetValue(t, dateFieldFixed, null);
                            }
                            else if (prop.PropertyType == typeof(Boolean) && dr[i].GetType() == typeof(Int64))
                            {
                                // Reached only for a bool property whose column value arrives as
                                // Int64; that value is read through GetBoolean instead of
                                // Convert.ChangeType.
                                prop.SetValue(t, dr.GetBoolean(i), null);
                            }
                            else
                            {
                                // For a Nullable property the target is the underlying type, so an
                                // INTEGER column filling an int? property is converted to int
                                // first; a value ChangeType cannot convert throws, and the catch
                                // leaves that property unset.
                                prop.SetValue(t, Convert.ChangeType(dr[i], Nullable.GetUnderlyingType(prop.PropertyType) ?? (prop.PropertyType)), null);
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }

            return t;
        }

        /// <summary>
        /// Uses the same case-insensitive name matching as the reader overload, but assigns values
        /// as they are, without conversion. Null values and keys with no matching property are
        /// skipped. A value whose type does not fit the property throws an exception naming the
        /// object type and the key.
        /// </summary>
        public static T PopulateObject<T>(Dictionary<string,object> data) where T : new()
        {
            T t = new T();

            foreach (KeyValuePair<string, object> kvp in data)
            {
                if (kvp.Value != null)
                {
                    string column = kvp.Key;
                    var prop = t.GetType().GetProperty(column, BindingFlags.Instance | BindingFlags.Public | BindingFlags.IgnoreCase | BindingFlags.GetProperty);
                    if (prop != null)
                    {
                        try
                        {
                            prop.SetValue(t, kvp.Value, null);
                        }
                        catch
                        {
                            throw new Exception("Data Load Field Mismatch (" + t.GetType().ToString() + " : " + column + ")");
                        }
                    }
                }
            }

            return t;
        }

        /// <summary>
        /// Returns true only when at least one row was affected, so an UPDATE matching nothing
        /// returns false, the same as a failed statement.
        /// </summary>
        public static bool CallSqlText(string sqlStatement)
        {
            ConnectionCheck();

            try
            {
                FbCommand cmd = conn.CreateCommand();
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = sqlStatement;

                return cmd.ExecuteNonQuery() > 0;
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Same as above, with each key bound as a parameter name to its value.
        /// </summary>
        public static bool CallSqlText(string sqlStatement, Dictionary<string, object> parameters)
        {
            ConnectionCheck();

            try
            {
                FbCommand cmd = conn.CreateCommand();
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = sqlStatement;
                foreach (KeyValuePair<string, object> kvp in parameters)
                {
                    cmd.Parameters.AddWithValue(kvp.Key, kvp.Value);
                }

                return cmd.ExecuteNonQuery() > 0;
            }
            catch
            {
            }

            return false;
        }
        
        /// <summary>
        /// Runs one statement once per dictionary inside a single transaction, committed only after
        /// every execution succeeds. Any exception returns false, and the transaction is disposed
        /// without a commit.
        /// </summary>
        public static bool CallSqlTextList(string sqlStatement, List<Dictionary<string,object>> parametersList)
        {
            ConnectionCheck();

            try
            {
                using (FbTransaction fbt = conn.BeginTransaction())
                {
                    FbCommand cmd = conn.CreateCommand();
                    cmd.Transaction = fbt;
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.CommandText = sqlStatement;

                    // Parameters are created once, from the first dictionary; an empty list throws
                    // here and the method returns false.
                    foreach (KeyValuePair<string, object> kvp in parametersList[0])
                    {
                        cmd.Parameters.AddWithValue(kvp.Key, kvp.Value);
                    }

                    foreach (Dictionary<string, object> parameters in parametersList)
                    {
                        foreach (KeyValuePair<string, object> kvp in parameters)
                        {
                            // Later dictionaries only update existing parameters, looked up by
                            // name, so they are meant to carry the same keys as the first.
                            cmd.Parameters[kvp.Key].Value = kvp.Value;
                        }
                        // The one command is reused, so each dictionary's values overwrite the
                        // previous ones before it executes.
                        cmd.ExecuteNonQuery();
                    }
                    fbt.Commit();

                }

                return true;
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Returns the first column of the first row, or null when the statement fails or returns
        /// no rows.
        /// </summary>
        public static Object CallSqlScalar(string sqlStatement)
        {
            ConnectionCheck();

            try
            {
                FbCommand cmd = conn.CreateCommand();
                cmd.CommandText = sqlStatement;
                cmd.CommandType = System.Data.CommandType.Text;

                return cmd.ExecuteScalar();
            }
            catch
            {
            }

            return null;
        }

        /// <summary>
        /// Same as above, with each key bound as a parameter name to its value.
        /// </summary>
        public static Object CallSqlScalar(string sqlStatement, Dictionary<string, object> parameters)
        {
            ConnectionCheck();

            try
            {
                FbCommand cmd = conn.CreateCommand();
                cmd.CommandText = sqlStatement;
                cmd.CommandType = System.Data.CommandType.Text;
                foreach (KeyValuePair<string, object> kvp in parameters)
                {
                    cmd.Parameters.AddWithValue(kvp.Key, kvp.Value);
                }

                return cmd.ExecuteScalar();
            }
            catch
            {
            }

            return null;
        }

        /// <summary>
        /// Returns an open reader over the shared connection, or null when creating or executing
        /// the command throws; callers own the reader and dispose it.
        /// </summary>
        private static IDataReader CallSqlReader(string SqlStatement, Dictionary<string, object> parameters)
        {
            ConnectionCheck();

            try
            {
                FbCommand cmd = conn.CreateCommand();
                cmd.CommandText = SqlStatement;
                cmd.CommandType = System.Data.CommandType.Text;
                foreach (KeyValuePair<string, object> kvp in parameters)
                {
                    cmd.Parameters.AddWithValue(kvp.Key, kvp.Value);
                }

                return cmd.ExecuteReader();
            }
            catch
            {
            }

            return null;
        }

        /// <summary>
        /// Called before every statement. A non-empty dbfile forces a reconnect to that database
        /// even when the current connection is open. With the default empty dbfile, the connection
        /// is reopened only when it is missing or not open.
        /// </summary>
        public static void ConnectionCheck(string dbfile = "")
        {
            // The presence of fbembed.dll alone decides the extraction, so once it exists in the
            // working directory none of the other files are rewritten.
            if (Environment.OSVersion.Platform != PlatformID.Unix && !File.Exists("fbembed.dll"))
            {
                File.WriteAllBytes("fbembed.dll", Properties.Resources.fbembed);
                File.WriteAllBytes("fbtrace.conf", Properties.Resources.fbtrace);
                File.WriteAllBytes("firebird.conf", Properties.Resources.firebird);
                File.WriteAllBytes("firebird.msg", Properties.Resources.firebird1);
                File.WriteAllBytes("ib_util.dll", Properties.Resources.ib_util);
                File.WriteAllBytes("icudt30.dll", Properties.Resources.icudt30);
                File.WriteAllBytes("icuin30.dll", Properties.Resources.icuin30);
                File.WriteAllBytes("icuuc30.dll", Properties.Resources.icuuc30);
            }

            if (conn == null || conn.State != System.Data.ConnectionState.Open || dbfile != "")
            {
                if (conn != null)
                {
                    if (conn.State == System.Data.ConnectionState.Open) conn.Close();
                    // With no file named, a connection that dropped is opened again on its own file.
                    if (dbfile == "") dbfile = new FbConnectionStringBuilder(conn.ConnectionString).Database;
                }
                // Builds a fresh embedded-server connection string; credentials and data source
                // are fixed, and only the database file varies between calls.
                FbConnectionStringBuilder connString = new FbConnectionStringBuilder();
                connString.UserID = "SYSDBA";
                connString.Password = "masterkey";
                connString.DataSource = "localhost";
                // With the default empty dbfile and no connection before it, the connection names
                // no database file.
                connString.Database = dbfile;
                connString.ServerType = FbServerType.Embedded;
                // On Linux the runtime above is not written; the engine is the system one (Debian's
                // firebird3.0-server-core), reached through libfbclient2. Naming the application keeps
                // the client from probing System.Web's hosting environment once System.Web is loaded (as
                // the support desk's web service client loads it): under Mono that probe replaces the
                // program's configuration, and the web service's endpoint is no longer found.
                if (Environment.OSVersion.Platform == PlatformID.Unix)
                {
                    connString.ClientLibrary = "libfbclient.so.2";
                    connString.ApplicationName = "DraveTor";
                    // The engine does not take the backslashes that MONO_IOMAP maps for Mono's own file calls.
                    connString.Database = dbfile.Replace('\\', '/');
                }
                // The new connection replaces the shared one for every caller. An Open failure
                // propagates out of ConnectionCheck, because the callers call it before their own
                // try blocks.
                conn = new FbConnection(connString.ToString());
                conn.Open();
            }
        }

        /// <summary>
        /// Acts on the shared static connection, not one owned by this instance, with the same
        /// steps as Close below.
        /// </summary>
        public void Dispose()
        {
            if (conn != null)
            {
                if (conn.State == System.Data.ConnectionState.Open)
                {
                    conn.Close();
                }
                conn.Dispose();
                conn = null;
            }
        }

        public static void Close()
        {
            if (conn != null)
            {
                if (conn.State == System.Data.ConnectionState.Open)
                {
                    conn.Close();
                }
                conn.Dispose();
                // With the field cleared, the next ConnectionCheck cannot recover the previous
                // database file from it, so a caller has to pass dbfile to return to the same
                // file.
                conn = null;
            }
        }
    }
}
