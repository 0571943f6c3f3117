/*
 * Maps one EmployeeOperationalSkill row, which links an employee (IdEmployees) to an operational
 * requirement (IdOperationalRequirements). DateEnd is nullable, so the link may be stored without
 * an end date.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("EmployeeOperationalSkill")]
    public class EmployeeOperationalSkillDto
    {
        [Key]
        public Guid IdEmployeeOperationalSkill { get; set; }
        public Guid IdEmployees { get; set; }
        public Guid IdOperationalRequirements { get; set; }
        public DateTime? DateEnd { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
