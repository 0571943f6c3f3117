/*
 * Maps one EmployeesPicture row. Its key property IdEmployeesPictures is plural while the table
 * name is singular, and the row links to IdEmployee.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("EmployeesPicture")]
    public class EmployeePictureDto
    {
        [Key]
        public Guid IdEmployeesPictures { get; set; }
        public Guid IdEmployee { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
