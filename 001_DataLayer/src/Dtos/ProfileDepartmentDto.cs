/*
 * Maps the ProfileDepartments table. Each row pairs one profile Guid with one department Guid, and
 * both are non-nullable, under its own Guid key.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("ProfileDepartments")]
    public class ProfileDepartmentDto
    {
        [Key]
        public Guid IdProfileDepartments { get; set; }
        public Guid IdProfile { get; set; }
        public Guid IdDepartment { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
