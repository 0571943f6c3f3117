using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using Dapper;
using log4net;

namespace DataLayer.Repositories
{
    /// <summary>
    /// Every database call of the data layer, on Dapper. The ADO.NET provider comes from the
    /// settings: the providerName of the connection string entry whose connection string is the one
    /// given, else appSettings "DbProviderName", else System.Data.SqlClient.
    /// An entity's table is its [Table] and its key the [Key] property; its columns are the public
    /// read/write properties of simple types without [NotMapped]. Entities with a DeletedAt column
    /// are deleted softly: Delete stamps deletedAt, and Get and GetAll leave stamped rows out.
    /// </summary>
    public class GenericRepository
    {
        private const string DefaultProviderName = "System.Data.SqlClient";

        private static readonly ILog Log = LogManager.GetLogger(typeof(GenericRepository));
        private static readonly ConcurrentDictionary<Type, EntityMap> Maps = new ConcurrentDictionary<Type, EntityMap>();

        private readonly string _connectionString;
        private readonly string _providerName;
        private DbProviderFactory _factory;

        public GenericRepository(string connectionString)
        {
            _connectionString = connectionString;
            _providerName = ProviderNameOf(connectionString);
        }

        #region Entities

        public T Get<T>(object key)
        {
            var map = EntityMap.Of(typeof(T));
            string sql = $"SELECT * FROM {Quote(map.Table)} WHERE {Quote(map.Key.Name)} = @key{NotDeleted(map)}";

            using (var connection = CreateConnection())
            {
                return connection.QueryFirstOrDefault<T>(sql, new { key = map.ConvertKey(map.Key, key) });
            }
        }

        /// <summary>
        /// The rows not deleted, ordered by orderBy (one or more columns, ascending or not) when it
        /// is given. filters is SQL text that begins with AND and is joined onto the WHERE.
        /// </summary>
        public IEnumerable<T> GetAll<T>(string orderBy = null, bool ascending = true, string filters = "")
        {
            var map = EntityMap.Of(typeof(T));
            string sql = $"SELECT * FROM {Quote(map.Table)} WHERE 1 = 1{NotDeleted(map)} {filters}";
            if (!string.IsNullOrWhiteSpace(orderBy))
            {
                string direction = ascending ? " ASC" : " DESC";
                sql += " ORDER BY " + string.Join(", ", orderBy.Split(',').Select(c => c.Trim() + direction));
            }

            using (var connection = CreateConnection())
            {
                return connection.Query<T>(sql);
            }
        }

        /// <summary>
        /// Writes every column of the entity. A Guid key left empty gets a new Guid and an unset
        /// CreatedAt the current time, both written back to the entity.
        /// </summary>
        public bool Insert<T>(T entity)
        {
            var map = EntityMap.Of(typeof(T));
            if (map.Key.PropertyType == typeof(Guid) && (Guid)map.Key.GetValue(entity) == Guid.Empty)
                map.Key.SetValue(entity, Guid.NewGuid());
            if (map.CreatedAt != null)
            {
                object createdAt = map.CreatedAt.GetValue(entity);
                if (createdAt == null || (DateTime)createdAt == default(DateTime))
                    map.CreatedAt.SetValue(entity, DateTime.Now);
            }

            string columns = string.Join(", ", map.Columns.Select(c => Quote(c.Name)));
            string values = string.Join(", ", map.Columns.Select(c => "@" + c.Name));
            string sql = $"INSERT INTO {Quote(map.Table)} ({columns}) VALUES ({values})";

            using (var connection = CreateConnection())
            {
                return connection.Execute(sql, entity) > 0;
            }
        }

        /// <summary>Writes every column of the entity to the row with its key; false when there is no such row.</summary>
        public bool Update<T>(T entity)
        {
            var map = EntityMap.Of(typeof(T));
            var columns = map.Columns.Where(c => c != map.Key).DefaultIfEmpty(map.Key);
            string set = string.Join(", ", columns.Select(c => $"{Quote(c.Name)} = @{c.Name}"));
            string sql = $"UPDATE {Quote(map.Table)} SET {set} WHERE {Quote(map.Key.Name)} = @{map.Key.Name}";

            using (var connection = CreateConnection())
            {
                return connection.Execute(sql, entity) > 0;
            }
        }

        /// <summary>
        /// Deletes the rows whose fieldName (the key when null) equals key: stamps their deletedAt
        /// where the entity has one, else removes them. False when no row was there.
        /// </summary>
        public bool Delete<T>(object key, string fieldName = null)
        {
            var map = EntityMap.Of(typeof(T));
            var field = string.IsNullOrEmpty(fieldName)
                ? map.Key
                : map.Columns.FirstOrDefault(c => string.Equals(c.Name, fieldName, StringComparison.OrdinalIgnoreCase));
            string column = Quote(field?.Name ?? fieldName);
            object value = field == null ? key : map.ConvertKey(field, key);

            string sql = map.DeletedAt != null
                ? $"UPDATE {Quote(map.Table)} SET {Quote(map.DeletedAt.Name)} = @deletedAt WHERE {column} = @key AND {Quote(map.DeletedAt.Name)} IS NULL"
                : $"DELETE FROM {Quote(map.Table)} WHERE {column} = @key";

            using (var connection = CreateConnection())
            {
                return connection.Execute(sql, new { key = value, deletedAt = DateTime.Now }) > 0;
            }
        }

        #endregion

        #region Custom SQL

        public IEnumerable<T> QueryCustom<T>(string sql, object param = null)
        {
            using (var connection = CreateConnection())
            {
                return connection.Query<T>(sql, param);
            }
        }

        /// <summary>
        /// Each row is split into one object per type at the columns named in splitOn, and map
        /// makes the result of the row from them.
        /// </summary>
        public IEnumerable<T> QueryMultipleObjects<T>(string sql, Type[] types, Func<object[], T> map, object param = null, string splitOn = "Id")
        {
            using (var connection = CreateConnection())
            {
                return connection.Query(sql, types, map, param, splitOn: splitOn);
            }
        }

        public T QueryScalar<T>(string sql, object param = null)
        {
            using (var connection = CreateConnection())
            {
                return connection.ExecuteScalar<T>(sql, param);
            }
        }

        /// <summary>The rows of the query as a DataTable, with the columns of the query even when no row comes back.</summary>
        public DataTable QueryDataTable(string sql, object param = null)
        {
            var dataTable = new DataTable();
            using (var connection = CreateConnection())
            using (var reader = connection.ExecuteReader(sql, param))
            {
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    dataTable.Columns.Add(reader.GetName(i), reader.GetFieldType(i));
                }
                while (reader.Read())
                {
                    var values = new object[reader.FieldCount];
                    reader.GetValues(values);
                    dataTable.Rows.Add(values);
                }
            }
            return dataTable;
        }

        /// <summary>Runs the statement and returns the number of rows it changed.</summary>
        public int ExecuteCustom(string sql, object param = null)
        {
            using (var connection = CreateConnection())
            {
                return connection.Execute(sql, param);
            }
        }

        /// <summary>
        /// Runs an UPDATE (or DELETE) over many rows of table in one transaction. selectIds, when
        /// given, selects the same rows and runs first, while its filter still matches them; the
        /// idFieldName values of those rows are logged with the table. True when the statement
        /// ran; false when it failed, in which case nothing is changed.
        /// </summary>
        public bool UpdateDeleteCustom(string query, string idFieldName, string table, string selectIds = null)
        {
            using (var connection = CreateConnection())
            {
                connection.Open();
                using (var transaction = connection.BeginTransaction())
                {
                    try
                    {
                        var ids = new List<object>();
                        if (!string.IsNullOrWhiteSpace(selectIds))
                        {
                            foreach (var row in connection.Query(selectIds, transaction: transaction).Cast<IDictionary<string, object>>())
                            {
                                var id = row.FirstOrDefault(c => string.Equals(c.Key, idFieldName, StringComparison.OrdinalIgnoreCase));
                                ids.Add(id.Value);
                            }
                        }

                        int changed = connection.Execute(query, transaction: transaction);
                        transaction.Commit();
                        Log.Debug($"{table}: {changed} row(s) changed{(selectIds == null ? "" : $", {idFieldName} {string.Join(", ", ids)}")}");
                        return true;
                    }
                    catch (DbException ex)
                    {
                        transaction.Rollback();
                        Log.Error($"{table}: the statement failed and was rolled back.", ex);
                        return false;
                    }
                }
            }
        }

        #endregion

        #region Connection

        private IDbConnection CreateConnection()
        {
            if (_factory == null)
                _factory = DbProviderFactories.GetFactory(_providerName);

            var connection = _factory.CreateConnection();
            connection.ConnectionString = _connectionString;
            return connection;
        }

        private static string ProviderNameOf(string connectionString)
        {
            if (!string.IsNullOrEmpty(connectionString))
            {
                var entry = ConfigurationManager.ConnectionStrings.Cast<ConnectionStringSettings>()
                    .FirstOrDefault(c => c.ConnectionString == connectionString && !string.IsNullOrEmpty(c.ProviderName));
                if (entry != null)
                    return entry.ProviderName;
            }

            string setting = ConfigurationManager.AppSettings["DbProviderName"];
            return string.IsNullOrEmpty(setting) ? DefaultProviderName : setting;
        }

        private static string Quote(string name)
        {
            return "[" + name.Replace("]", "]]") + "]";
        }

        private static string NotDeleted(EntityMap map)
        {
            return map.DeletedAt == null ? "" : $" AND {Quote(map.DeletedAt.Name)} IS NULL";
        }

        #endregion

        #region Entity map

        private sealed class EntityMap
        {
            private static readonly HashSet<Type> SimpleTypes = new HashSet<Type>
            {
                typeof(string), typeof(Guid), typeof(DateTime), typeof(bool), typeof(int), typeof(long), typeof(short),
                typeof(byte), typeof(decimal), typeof(double), typeof(float), typeof(byte[])
            };

            public string Table;
            public PropertyInfo Key;
            public List<PropertyInfo> Columns;
            public PropertyInfo CreatedAt;
            public PropertyInfo DeletedAt;

            public static EntityMap Of(Type type)
            {
                return Maps.GetOrAdd(type, Build);
            }

            private static EntityMap Build(Type type)
            {
                var columns = type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                    .Where(p => p.GetGetMethod() != null && p.GetSetMethod() != null && p.GetIndexParameters().Length == 0)
                    .Where(p => IsSimple(p.PropertyType) && p.GetCustomAttribute<NotMappedAttribute>() == null)
                    .ToList();
                var key = columns.FirstOrDefault(p => p.GetCustomAttribute<KeyAttribute>() != null);
                if (key == null)
                    throw new InvalidOperationException($"{type.Name} has no [Key] property.");

                return new EntityMap
                {
                    Table = type.GetCustomAttribute<TableAttribute>()?.Name ?? type.Name,
                    Key = key,
                    Columns = columns,
                    CreatedAt = columns.FirstOrDefault(p => p.Name == "CreatedAt" && (p.PropertyType == typeof(DateTime) || p.PropertyType == typeof(DateTime?))),
                    DeletedAt = columns.FirstOrDefault(p => p.Name == "DeletedAt")
                };
            }

            private static bool IsSimple(Type type)
            {
                var underlying = Nullable.GetUnderlyingType(type) ?? type;
                return underlying.IsEnum || SimpleTypes.Contains(underlying);
            }

            /// <summary>A key value in the type of the column it is compared with (Delete gets "5" for an int key).</summary>
            public object ConvertKey(PropertyInfo column, object key)
            {
                var type = Nullable.GetUnderlyingType(column.PropertyType) ?? column.PropertyType;
                if (key == null || type.IsInstanceOfType(key))
                    return key;
                if (type == typeof(Guid))
                    return Guid.Parse(key.ToString());
                return Convert.ChangeType(key, type, System.Globalization.CultureInfo.InvariantCulture);
            }
        }

        #endregion
    }
}
