using System;
using time.track.logic.Dtos;
using Xunit;

namespace Backend.Tests
{
    /// <summary>J16: the entity store of DataLayerDtos on the database.</summary>
    [Collection("Database")]
    public class EntityStoreTests
    {
        private readonly DatabaseFixture _fixture;

        public EntityStoreTests(DatabaseFixture fixture)
        {
            _fixture = fixture;
        }

        [Fact]
        public void RecordIsAddedListedFetchedUpdatedAndSoftDeleted()
        {
            var database = _fixture.Database;
            var department = new DepartmentDto { IdDepartment = Guid.NewGuid(), Name = "Stores", CreatedAt = DateTime.Now };

            Assert.True(database.AddDepartmentDto(department));
            Assert.Contains(database.GetAllDepartmentDto(), d => d.IdDepartment == department.IdDepartment);

            var stored = database.GetDepartmentDto(department.IdDepartment);
            Assert.Equal("Stores", stored.Name);
            Assert.Null(stored.UpdatedAt);

            stored.Name = "Warehouse";
            Assert.True(database.UpdateDepartmentDto(stored));
            var updated = database.GetDepartmentDto(department.IdDepartment);
            Assert.Equal("Warehouse", updated.Name);
            Assert.Equal(stored.UpdatedAt.Value, updated.UpdatedAt.Value, TimeSpan.FromMilliseconds(1));

            Assert.True(database.DeleteDepartmentDto(department.IdDepartment));
            Assert.Null(database.GetDepartmentDto(department.IdDepartment));
            Assert.DoesNotContain(database.GetAllDepartmentDto(), d => d.IdDepartment == department.IdDepartment);
            var deletedAt = database.GenericRepository.QueryScalar<DateTime?>(
                "SELECT deletedAt FROM Department WHERE idDepartment = @id", new { id = department.IdDepartment });
            Assert.NotNull(deletedAt);
        }
    }
}
