/*
 * Row of WarningsDepartment with a Guid key and timestamps only; deleting it through
 * GenericRepository sets deletedAt rather than removing the row.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("WarningsDepartment")]
    public class WarningDepartmentDto
    {
        [Key]
        public Guid IdWarningsDepartment { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
