/*
 * Maps the Department table, which is a named row with a Guid primary key and nullable creation,
 * update and deletion timestamps.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("Department")]
    public class DepartmentDto
    {
        [Key]
        public Guid IdDepartment { get; set; }
        public string Name { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
