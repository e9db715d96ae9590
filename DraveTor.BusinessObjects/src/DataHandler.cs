using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using NLog;

namespace DraveTor.BusinessObjects
{
    /// <summary>
    /// Maps rows of the logbook database (llb.s3db in DataFolder) onto objects through one static
    /// connection that every call shares. A statement that fails is logged and reported by the
    /// return value (false, null or an empty list); a failure that finds the file damaged also
    /// raises DatabaseCorrupt.
    /// </summary>
    public static class DataHandler
    {
        private static readonly ILogger _logger = LogManager.GetCurrentClassLogger();
        private static readonly Dictionary<Type, Dictionary<string, PropertyInfo>> _bindings = new Dictionary<Type, Dictionary<string, PropertyInfo>>();
        private static SQLiteConnection conn;

        #region Properties

        /// <summary>
        /// The folder of the database and the data files, ending with a path separator.
        /// </summary>
        public static string DataFolder { get; private set; }

        public static string DatabasePath
        {
            get { return DataFolder + "llb.s3db"; }
        }

        public static RegionData RegionData { get; set; }

        public static event DatabaseCorruptHandler DatabaseCorrupt;

        #endregion

        #region Connection

        /// <summary>
        /// Points the handler at the database in folder; the connection opens on first use.
        /// </summary>
        public static void Initialise(string folder)
        {
            Disconnect();
            DataFolder = folder;
        }

        public static void OnDatabaseCorrupt(EventArgs e)
        {
            DatabaseCorrupt?.Invoke(null, e);
        }

        /// <summary>
        /// Runs before every statement and opens the shared connection when it is not open.
        /// </summary>
        public static void ConnectionCheck()
        {
            if (conn == null || conn.State != ConnectionState.Open)
            {
                conn?.Dispose();
                conn = Open(DatabasePath);
            }
        }

        /// <summary>
        /// Closes the shared connection so that the file can be moved or deleted.
        /// </summary>
        public static void Disconnect()
        {
            if (conn != null)
            {
                conn.Dispose();
                conn = null;
            }
        }

        /// <summary>
        /// Dates are written and read as UTC text "yyyy-MM-dd HH:mm:ss", the form the queries compare
        /// with. A backslash in the path is taken as a folder separator, since the native engine
        /// does not map it.
        /// </summary>
        private static string ConnectionString(string file)
        {
            return new SQLiteConnectionStringBuilder
            {
                DataSource = file.Replace('\\', Path.DirectorySeparatorChar),
                DateTimeFormatString = "yyyy-MM-dd HH:mm:ss",
                DateTimeKind = DateTimeKind.Utc
            }.ConnectionString;
        }

        /// <summary>
        /// Opens file, creating it when missing, with the DISTANCE() function bound.
        /// </summary>
        private static SQLiteConnection Open(string file)
        {
            var connection = new SQLiteConnection(ConnectionString(file));
            connection.Open();
            connection.BindFunction(typeof(Distance).GetCustomAttribute<SQLiteFunctionAttribute>(), new Distance());
            return connection;
        }

        #endregion

        #region Maintenance

        /// <summary>
        /// Runs SQLite's quick check. A damaged database raises DatabaseCorrupt and gives false.
        /// </summary>
        public static bool PerformIntegrityQuickCheck()
        {
            try
            {
                using (IDbCommand cmd = CreateCommand("PRAGMA quick_check", null, null))
                {
                    object result = cmd.ExecuteScalar();
                    if ("ok".Equals(result))
                    {
                        return true;
                    }
                    _logger.Error("Database quick check: {0}", result);
                }
            }
            catch (SQLiteException ex)
            {
                _logger.Error(ex, "Database quick check failed");
            }

            OnDatabaseCorrupt(EventArgs.Empty);
            return false;
        }

        /// <summary>
        /// Copies every row that can still be read from the live database into targetFile, a new
        /// database with the same tables and indexes. A table that stops reading part way keeps the
        /// rows read before the damage, and a row that cannot be copied is left out. progress gets
        /// a message, the number of rows found and the number handled so far. Throws
        /// SQLiteException when the tables themselves cannot be read.
        /// </summary>
        public static void ExportDatabase(string targetFile, Func<string, long, long, int> progress)
        {
            ConnectionCheck();

            var definitions = new List<string>();
            var tables = new List<string>();
            using (var cmd = new SQLiteCommand("SELECT type, name, sql FROM sqlite_master WHERE sql IS NOT NULL AND name NOT LIKE 'sqlite_%' ORDER BY type <> 'table'", conn))
            using (var reader = cmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    definitions.Add(reader.GetString(2));
                    if (reader.GetString(0) == "table") tables.Add(reader.GetString(1));
                }
            }

            var rowIds = new Dictionary<string, List<long>>();
            foreach (string table in tables)
            {
                rowIds[table] = new List<long>();
                try
                {
                    using (var cmd = new SQLiteCommand("SELECT rowid FROM [" + table + "]", conn))
                    using (var reader = cmd.ExecuteReader())
                    {
                        while (reader.Read()) rowIds[table].Add(reader.GetInt64(0));
                    }
                }
                catch (SQLiteException ex)
                {
                    _logger.Error(ex, "Reading table {0} stopped after {1} rows", table, rowIds[table].Count);
                }
            }

            using (SQLiteConnection target = Open(targetFile))
            {
                foreach (string definition in definitions)
                {
                    using (var cmd = new SQLiteCommand(definition, target)) cmd.ExecuteNonQuery();
                }
            }

            long total = rowIds.Values.Sum(item => item.Count);
            long exported = 0;
            using (var cmd = new SQLiteCommand("ATTACH DATABASE @File AS export", conn))
            {
                cmd.Parameters.AddWithValue("@File", targetFile.Replace('\\', Path.DirectorySeparatorChar));
                cmd.ExecuteNonQuery();
            }
            try
            {
                using (SQLiteTransaction transaction = conn.BeginTransaction())
                {
                    foreach (string table in tables)
                    {
                        using (var cmd = new SQLiteCommand("INSERT INTO export.[" + table + "] SELECT * FROM main.[" + table + "] WHERE rowid = @RowId", conn))
                        {
                            SQLiteParameter rowId = cmd.Parameters.Add("@RowId", DbType.Int64);
                            foreach (long id in rowIds[table])
                            {
                                rowId.Value = id;
                                try
                                {
                                    cmd.ExecuteNonQuery();
                                }
                                catch (SQLiteException ex)
                                {
                                    _logger.Error(ex, "Row {0} of {1} left out", id, table);
                                }
                                progress?.Invoke("Exporting " + table, total, ++exported);
                            }
                        }
                    }
                    transaction.Commit();
                }
            }
            finally
            {
                using (var cmd = new SQLiteCommand("DETACH DATABASE export", conn)) cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Rebuilds the database file without its free pages (VACUUM).
        /// </summary>
        public static void ShrinkDatabase()
        {
            using (IDbCommand cmd = CreateCommand("VACUUM", null, null))
            {
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Removes the password of the live database. Gives false when the SQLite engine has no
        /// encryption (Debian's libsqlite3 has none): its files never carry a password.
        /// </summary>
        public static bool ClearPassword()
        {
            ConnectionCheck();
            return RemovePassword(conn);
        }

        /// <summary>
        /// Opens file with currentPassword and removes the password. Gives false when the engine
        /// has no encryption.
        /// </summary>
        public static bool ClearDatabasePassword(string file, string currentPassword)
        {
            try
            {
                using (var connection = new SQLiteConnection(ConnectionString(file)))
                {
                    connection.SetPassword(currentPassword);
                    connection.Open();
                    return RemovePassword(connection);
                }
            }
            catch (EntryPointNotFoundException)
            {
                return false;
            }
        }

        private static bool RemovePassword(SQLiteConnection connection)
        {
            try
            {
                connection.ChangePassword((string)null);
                return true;
            }
            catch (EntryPointNotFoundException)
            {
                return false;
            }
        }

        #endregion

        #region Loading objects

        public static T LoadFromSql<T>(string sqlQuery) where T : new()
        {
            return First<T>(sqlQuery, null, null);
        }

        public static T LoadFromSql<T>(string sqlQuery, Dictionary<string, object> parameters) where T : new()
        {
            return First<T>(sqlQuery, parameters, null);
        }

        public static T LoadFromSql<T>(string sqlQuery, Dictionary<string, object> parameters, IDbConnection connection) where T : new()
        {
            return First<T>(sqlQuery, parameters, connection);
        }

        public static T LoadFromSql<T>(string sqlQuery, params Parameter[] parameters) where T : new()
        {
            return First<T>(sqlQuery, ToDictionary(parameters), null);
        }

        /// <summary>
        /// NameValuePairs alternate names and values: "@DeviceId", 3, "@TripType", "Business".
        /// </summary>
        public static T LoadFromSql<T>(string sqlQuery, params object[] nameValuePairs) where T : new()
        {
            return First<T>(sqlQuery, ToDictionary(nameValuePairs), null);
        }

        /// <summary>
        /// Each row becomes one new T1; a T1 such as DateTime or long takes the first column. The
        /// list is never null: a failed query gives the rows read so far.
        /// </summary>
        public static T LoadCollectionFromSql<T, T1>(string sqlQuery) where T : List<T1>, new() where T1 : new()
        {
            return Load<T, T1>(sqlQuery, null, null, false);
        }

        public static T LoadCollectionFromSql<T, T1>(string sqlQuery, Dictionary<string, object> parameters) where T : List<T1>, new() where T1 : new()
        {
            return Load<T, T1>(sqlQuery, parameters, null, false);
        }

        public static T LoadCollectionFromSql<T, T1>(string sqlQuery, Dictionary<string, object> parameters, IDbConnection connection) where T : List<T1>, new() where T1 : new()
        {
            return Load<T, T1>(sqlQuery, parameters, connection, false);
        }

        public static T LoadCollectionFromSql<T, T1>(string sqlQuery, IDbConnection connection) where T : List<T1>, new() where T1 : new()
        {
            return Load<T, T1>(sqlQuery, null, connection, false);
        }

        public static T LoadCollectionFromSql<T, T1>(string sqlQuery, Parameter parameter, IDbConnection connection) where T : List<T1>, new() where T1 : new()
        {
            return Load<T, T1>(sqlQuery, ToDictionary(new[] { parameter }), connection, false);
        }

        public static T LoadCollectionFromSql<T, T1>(string sqlQuery, params Parameter[] parameters) where T : List<T1>, new() where T1 : new()
        {
            return Load<T, T1>(sqlQuery, ToDictionary(parameters), null, false);
        }

        public static T LoadCollectionFromSql<T, T1>(string sqlQuery, params object[] nameValuePairs) where T : List<T1>, new() where T1 : new()
        {
            return Load<T, T1>(sqlQuery, ToDictionary(nameValuePairs), null, false);
        }

        /// <summary>
        /// Columns are matched to public properties by name, ignoring case; columns with no such
        /// property, null values and properties marked [AutoDataPersistOff] are skipped. A value
        /// is converted to the property's type (the underlying one for a nullable property); dates
        /// get kind Utc and a Guid is read from its text. Text goes into a non-text property only when the property is marked
        /// [BindAsDefinedType]. A value that still does not fit leaves the property at its default.
        /// </summary>
        private static T PopulateObject<T>(IDataReader dr) where T : new()
        {
            if (Type.GetTypeCode(typeof(T)) != TypeCode.Object)
            {
                return dr.IsDBNull(0) ? default(T) : (T)ConvertValue(dr, 0, typeof(T), true);
            }

            T t = new T();
            Dictionary<string, PropertyInfo> properties = GetBindings(typeof(T));

            for (int i = 0; i < dr.FieldCount; i++)
            {
                PropertyInfo prop;
                if (!dr.IsDBNull(i) && properties.TryGetValue(dr.GetName(i), out prop))
                {
                    try
                    {
                        prop.SetValue(t, ConvertValue(dr, i, prop.PropertyType, prop.IsDefined(typeof(BindAsDefinedTypeAttribute), true)), null);
                    }
                    catch (Exception ex)
                    {
                        _logger.Debug(ex, "Column {0} not bound to {1}", dr.GetName(i), typeof(T));
                    }
                }
            }

            return t;
        }

        /// <summary>
        /// The writable properties of Type by name, ignoring case; a property redeclared in a
        /// derived class wins over the base one.
        /// </summary>
        private static Dictionary<string, PropertyInfo> GetBindings(Type Type)
        {
            lock (_bindings)
            {
                Dictionary<string, PropertyInfo> properties;
                if (!_bindings.TryGetValue(Type, out properties))
                {
                    properties = new Dictionary<string, PropertyInfo>(StringComparer.OrdinalIgnoreCase);
                    foreach (PropertyInfo prop in Type.GetProperties(BindingFlags.Instance | BindingFlags.Public))
                    {
                        PropertyInfo known;
                        if (prop.CanWrite && prop.GetIndexParameters().Length == 0 && !prop.IsDefined(typeof(AutoDataPersistOffAttribute), true)
                            && (!properties.TryGetValue(prop.Name, out known) || prop.DeclaringType.IsSubclassOf(known.DeclaringType)))
                        {
                            properties[prop.Name] = prop;
                        }
                    }
                    _bindings[Type] = properties;
                }
                return properties;
            }
        }

        private static object ConvertValue(IDataReader dr, int i, Type Type, bool AsDefinedType)
        {
            Type = Nullable.GetUnderlyingType(Type) ?? Type;
            if (Type == typeof(DateTime))
            {
                return DateTime.SpecifyKind(dr.GetDateTime(i), DateTimeKind.Utc);
            }

            object value = dr.GetValue(i);
            if (Type.IsInstanceOfType(value))
            {
                return value;
            }
            if (Type.IsEnum)
            {
                return Enum.ToObject(Type, value);
            }
            if (Type == typeof(Guid))
            {
                return new Guid((string)value);
            }
            if (value is string && Type != typeof(string) && !AsDefinedType)
            {
                throw new InvalidCastException("Text value for a " + Type + " property");
            }
            return Convert.ChangeType(value, Type, CultureInfo.InvariantCulture);
        }

        private static T First<T>(string sqlQuery, Dictionary<string, object> parameters, IDbConnection connection) where T : new()
        {
            List<T> rows = Load<List<T>, T>(sqlQuery, parameters, connection, true);
            return rows.Count > 0 ? rows[0] : default(T);
        }

        private static T Load<T, T1>(string sqlQuery, Dictionary<string, object> parameters, IDbConnection connection, bool firstOnly) where T : List<T1>, new() where T1 : new()
        {
            T objCollection = new T();

            try
            {
                using (IDbCommand cmd = CreateCommand(sqlQuery, parameters, connection))
                using (IDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        objCollection.Add(PopulateObject<T1>(reader));
                        if (firstOnly) break;
                    }
                }
            }
            catch (Exception ex)
            {
                Fail(sqlQuery, ex);
            }

            return objCollection;
        }

        private static Dictionary<string, object> ToDictionary(Parameter[] parameters)
        {
            return parameters.Where(item => item != null).ToDictionary(item => item.ParameterName, item => item.ParameterValue);
        }

        private static Dictionary<string, object> ToDictionary(object[] nameValuePairs)
        {
            var parameters = new Dictionary<string, object>();
            for (int i = 0; i + 1 < nameValuePairs.Length; i += 2)
            {
                parameters[(string)nameValuePairs[i]] = nameValuePairs[i + 1];
            }
            return parameters;
        }

        #endregion

        #region Statements

        /// <summary>
        /// Returns true only when at least one row changed. Any error also gives false.
        /// </summary>
        public static bool CallSqlText(string sqlStatement)
        {
            return CallSqlText(sqlStatement, null);
        }

        public static bool CallSqlText(string sqlStatement, Dictionary<string, object> parameters)
        {
            try
            {
                using (IDbCommand cmd = CreateCommand(sqlStatement, parameters, null))
                {
                    return cmd.ExecuteNonQuery() > 0;
                }
            }
            catch (Exception ex)
            {
                Fail(sqlStatement, ex);
            }

            return false;
        }

        /// <summary>
        /// Runs the statement once per dictionary inside one transaction. Any failing row gives
        /// false, and nothing is committed.
        /// </summary>
        public static bool CallSqlTextList(string sqlStatement, List<Dictionary<string, object>> parametersList)
        {
            try
            {
                ConnectionCheck();
                using (SQLiteTransaction transaction = conn.BeginTransaction())
                {
                    foreach (Dictionary<string, object> parameters in parametersList)
                    {
                        using (IDbCommand cmd = CreateCommand(sqlStatement, parameters, null))
                        {
                            cmd.ExecuteNonQuery();
                        }
                    }
                    transaction.Commit();
                }

                return true;
            }
            catch (Exception ex)
            {
                Fail(sqlStatement, ex);
            }

            return false;
        }

        /// <summary>
        /// Returns the first column of the first row, or null when there is no row, the value is
        /// NULL or the statement fails. Integers come back as Int64 unless the column is declared
        /// INT.
        /// </summary>
        public static object CallSqlScalar(string sqlStatement)
        {
            return CallSqlScalar(sqlStatement, null, null);
        }

        public static object CallSqlScalar(string sqlStatement, Dictionary<string, object> parameters)
        {
            return CallSqlScalar(sqlStatement, parameters, null);
        }

        public static object CallSqlScalar(string sqlStatement, Dictionary<string, object> parameters, IDbConnection connection)
        {
            try
            {
                using (IDbCommand cmd = CreateCommand(sqlStatement, parameters, connection))
                {
                    object result = cmd.ExecuteScalar();
                    return result is DBNull ? null : result;
                }
            }
            catch (Exception ex)
            {
                Fail(sqlStatement, ex);
            }

            return null;
        }

        /// <summary>
        /// Returns null when the command fails. The reader stays open until the caller disposes it.
        /// </summary>
        public static IDataReader CallSqlReader(string sqlStatement)
        {
            try
            {
                return CreateCommand(sqlStatement, null, null).ExecuteReader();
            }
            catch (Exception ex)
            {
                Fail(sqlStatement, ex);
            }

            return null;
        }

        /// <summary>
        /// A command on connection, or on the shared connection when it is null.
        /// </summary>
        private static IDbCommand CreateCommand(string sqlStatement, Dictionary<string, object> parameters, IDbConnection connection)
        {
            if (connection == null)
            {
                ConnectionCheck();
                connection = conn;
            }

            IDbCommand cmd = connection.CreateCommand();
            cmd.CommandText = sqlStatement;
            // Names match the statement ignoring case, as the callers expect: @DeviceID fills @DeviceId.
            ((SQLiteParameterCollection)cmd.Parameters).NoCase = true;
            if (parameters != null)
            {
                foreach (KeyValuePair<string, object> kvp in parameters)
                {
                    IDbDataParameter parameter = cmd.CreateParameter();
                    parameter.ParameterName = kvp.Key;
                    parameter.Value = kvp.Value ?? DBNull.Value;
                    cmd.Parameters.Add(parameter);
                }
            }

            return cmd;
        }

        private static void Fail(string sqlStatement, Exception ex)
        {
            _logger.Error(ex, "SQL failed: {0}", sqlStatement);

            var sqliteException = ex as SQLiteException;
            if (sqliteException != null && (sqliteException.ResultCode == SQLiteErrorCode.Corrupt || sqliteException.ResultCode == SQLiteErrorCode.NotADb))
            {
                OnDatabaseCorrupt(EventArgs.Empty);
            }
        }

        #endregion
    }
}
