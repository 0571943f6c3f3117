/*
 * Maps one EmployeesBioPhoto row, which links an employee (IdEmployees) to a bio photo
 * (IdBioPhoto) under its own [Key] Guid, with three nullable timestamps.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("EmployeesBioPhoto")]
    public class EmployeeBioPhotoDto
    {
        [Key]
        public Guid IdEmployeesBioPhoto { get; set; }
        public Guid IdEmployees { get; set; }
        public Guid IdBioPhoto { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
