/*
 * Finds each public Add method of DataLayerDtos that takes one argument and returns bool, and runs
 * one stored round trip per entity on the shared database fixture. For each, CheckEntity builds a
 * record with NewRecord, then adds, lists, fetches, updates and deletes it, finding the Get,
 * Update and Delete methods by name and skipping any step whose method is absent. Failures are
 * gathered per entity rather than stopping the loop, so one final assertion reports every broken
 * entity at once. Has and Columns match attributes by type name and choose the settable, mapped
 * properties.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DataLayer;
using Xunit;

namespace Backend.Tests
{
    /// <summary>J16: the entity store of DataLayerDtos (local and cloud) on the database.</summary>
    [Collection("Database")]
    public class EntityStoreTests
    {
        /// <summary>
        /// One generator serves every record, and it draws the random int keys.
        /// </summary>
        private static readonly Random Random = new Random();

        private readonly DatabaseFixture _fixture;

        public EntityStoreTests(DatabaseFixture fixture)
        {
            _fixture = fixture;
        }

        // J16 job test
        /// <summary>
        /// For every Add…/GetAll…/Get…/Update…/Delete… set of DataLayerDtos: a record added is listed and
        /// fetched back, updated with a new UpdatedAt and deleted (gone from the lists; stamped where the
        /// entity has deletedAt).
        /// </summary>
        [Fact]
        public void EveryEntityIsAddedListedFetchedUpdatedAndDeleted()
        {
            var database = _fixture.Database;
            var methods = typeof(DataLayerDtos).GetMethods(BindingFlags.Public | BindingFlags.Instance);
            var failures = new List<string>();
            int entities = 0;

            // The text after "Add" is then the suffix for every other method. For example,
            // AddDeviceDto gives "DeviceDto", which is listed through GetAllDeviceDto.
            foreach (var add in methods.Where(m => m.Name.StartsWith("Add") && m.ReturnType == typeof(bool) && m.GetParameters().Length == 1))
            {
                string name = add.Name.Substring(3);
                var type = add.GetParameters()[0].ParameterType;
                var key = type.GetProperties().FirstOrDefault(p => Has(p, "KeyAttribute"));
                var getAll = methods.FirstOrDefault(m => m.Name == "GetAll" + name);
                // An entity with no property carrying an attribute named KeyAttribute, or with no
                // GetAll method, is neither counted nor checked.
                if (key == null || getAll == null)
                    continue;
                entities++;
                try
                {
                    CheckEntity(database, methods, name, type, key, getAll, add);
                }
                catch (Exception ex)
                {
                    // Reflection wraps an exception thrown inside an invoked method in
                    // TargetInvocationException. Unwrapping it reports the real message, while an
                    // assertion's own text such as "listed" passes through unchanged.
                    failures.Add(name + ": " + (ex is TargetInvocationException ? ex.InnerException : ex).Message);
                }
            }

            // The floor guards the discovery step: if names or attributes stopped matching, few
            // entities would be checked and the test would still pass.
            Assert.True(entities > 200, entities + " entities");
            Assert.True(failures.Count == 0, string.Join(Environment.NewLine, failures));
        }

        private void CheckEntity(DataLayerDtos database, MethodInfo[] methods, string name, Type type, PropertyInfo key, MethodInfo getAll, MethodInfo add)
        {
            // Get and Delete must take exactly one argument, the key; Update is matched by name
            // alone.
            var get = methods.FirstOrDefault(m => m.Name == "Get" + name && m.GetParameters().Length == 1);
            var update = methods.FirstOrDefault(m => m.Name == "Update" + name);
            var delete = methods.FirstOrDefault(m => m.Name == "Delete" + name && m.GetParameters().Length == 1);
            // The first mapped string column other than the key; it proves that the update reached
            // storage.
            var text = Columns(type).FirstOrDefault(p => p.PropertyType == typeof(string) && p != key);
            var updatedAt = type.GetProperty("UpdatedAt");
            var deletedAt = type.GetProperty("DeletedAt");

            var record = NewRecord(type);
            object id = key.GetValue(record);
            // Enable filtering is checked only where GetAll has an onlyEnable parameter. It stays
            // null if the entity has no Enable property.
            var enable = getAll.GetParameters().Any(p => p.Name == "onlyEnable") ? type.GetProperty("Enable") : null;
            // Calls GetAll with onlyEnable where that parameter exists and every other parameter's
            // default, then returns the row whose key equals id, or null. Equals is used because
            // the keys are boxed, so == would compare references.
            Func<bool, object> listedWith = onlyEnable => ((IEnumerable)getAll.Invoke(database, getAll.GetParameters().Select(p => p.Name == "onlyEnable" ? onlyEnable : p.DefaultValue).ToArray()))
                .Cast<object>().FirstOrDefault(r => Equals(key.GetValue(r), id));
            Func<object> listed = () => listedWith(false);
            Func<object> fetched = () => get.Invoke(database, new[] { Convert.ChangeType(id, get.GetParameters()[0].ParameterType) });

            Assert.True((bool)add.Invoke(database, new[] { record }), "added");
            // NewRecord sets every bool to true, so the new record must also pass the onlyEnable
            // filter.
            Assert.True(listed() != null && (enable == null || listedWith(true) != null), "listed");
            if (get != null)
                Assert.True(fetched() != null, "fetched");

            // The update checks read the stored row back, so they need Get as well as Update.
            if (update != null && get != null)
            {
                if (text != null)
                    text.SetValue(record, "upd");
                // UpdatedAt is set one minute ahead; NewRecord left it null, so any stored value
                // must come from this update.
                updatedAt?.SetValue(record, DateTime.Now.AddMinutes(1));
                // Disabling the record lets the check after the update show that onlyEnable now
                // leaves it out while the plain list still holds it.
                enable?.SetValue(record, false);
                Assert.True((bool)update.Invoke(database, new[] { record }), "updated");
                var stored = fetched();
                if (text != null)
                    Assert.True((string)text.GetValue(stored) == "upd", "update written");
                if (updatedAt != null)
                    Assert.True(Math.Abs(((DateTime)updatedAt.GetValue(stored) - (DateTime)updatedAt.GetValue(record)).TotalMilliseconds) < 1, "updatedAt written");
                if (enable != null)
                    Assert.True(listed() != null && listedWith(true) == null, "disabled left out of onlyEnable");
            }

            if (delete != null)
            {
                // The key is converted to Delete's parameter type, just as fetched does for Get.
                Assert.True((bool)delete.Invoke(database, new[] { Convert.ChangeType(id, delete.GetParameters()[0].ParameterType) }), "deleted");
                Assert.True(listed() == null, "not listed after delete");
                if (get != null)
                    Assert.True(fetched() == null, "not fetched after delete");
                if (deletedAt != null)
                {
                    // The table name is read from the Name of the attribute whose type is named
                    // TableAttribute; First throws if the type has none.
                    string table = ((dynamic)type.GetCustomAttributes().First(a => a.GetType().Name == "TableAttribute")).Name;
                    // The row is queried straight from the table by its key column, so a
                    // soft-deleted row that GetAll and Get hide can still be read. A null stamp
                    // fails the check.
                    var stamp = database.GenericRepository.QueryScalar<DateTime?>($"SELECT deletedAt FROM [{table}] WHERE [{key.Name}] = @id", new { id });
                    Assert.True(stamp != null, "soft-deleted");
                }
            }
        }

        private static bool Has(PropertyInfo p, string attribute)
        {
            // Attributes are compared by simple type name, so an attribute with that name from any
            // namespace matches.
            return p.GetCustomAttributes().Any(a => a.GetType().Name == attribute);
        }

        private static IEnumerable<PropertyInfo> Columns(Type type)
        {
            // GetSetMethod() without arguments returns only a public setter, so properties with
            // private setters are excluded, along with those marked NotMapped.
            return type.GetProperties().Where(p => p.CanRead && p.CanWrite && p.GetSetMethod() != null
                && !Has(p, "NotMappedAttribute"));
        }

        /// <summary>A record with a new key and every simple column set (bools true, so that enable filters keep it).</summary>
        private static object NewRecord(Type type)
        {
            var record = Activator.CreateInstance(type);
            foreach (var p in Columns(type))
            {
                // Nullable types are unwrapped, so an int? gets the same value as an int.
                var t = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
                // A string key gets a new 32-character GUID in "N" format, and other strings get
                // "a". An int key gets a random value from 1000000 upward, and other ints get 1.
                // DeletedAt and UpdatedAt start empty, so the record starts out not deleted. Other
                // dates get today at 08:00, an enum gets its first value, and other primitives and
                // decimal get 1. Any other type gets null.
                object value =
                    t == typeof(string) ? (Has(p, "KeyAttribute") ? Guid.NewGuid().ToString("N") : "a") :
                    t == typeof(Guid) ? Guid.NewGuid() :
                    t == typeof(DateTime) ? (object)(p.Name == "DeletedAt" || p.Name == "UpdatedAt" ? (DateTime?)null : DateTime.Today.AddHours(8)) :
                    t == typeof(bool) ? true :
                    t == typeof(int) ? (Has(p, "KeyAttribute") ? Random.Next(1000000, int.MaxValue) : 1) :
                    t == typeof(byte[]) ? new byte[] { 1, 2 } :
                    t == typeof(TimeSpan) ? TimeSpan.FromHours(8) :
                    t.IsEnum ? Enum.GetValues(t).GetValue(0) :
                    t.IsPrimitive || t == typeof(decimal) ? Convert.ChangeType(1, t) :
                    null;
                // Null is written only into Nullable<T> properties. A DateTime? DeletedAt becomes
                // null, while a plain DateTime DeletedAt, or a class-typed property, keeps its
                // constructed value.
                if (value != null || Nullable.GetUnderlyingType(p.PropertyType) != null)
                    p.SetValue(record, value);
            }
            return record;
        }
    }
}
