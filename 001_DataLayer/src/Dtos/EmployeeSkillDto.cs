/*
 * Maps one EmployeeSkill row, which links an employee (IdEmployee) to a skill (IdSkill) under its
 * own [Key] Guid. DateEnd is nullable, so the link may be stored without an end date.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("EmployeeSkill")]
    public class EmployeeSkillDto
    {
        [Key]
        public Guid IdEmployeeSkill { get; set; }
        public Guid IdEmployee { get; set; }
        public Guid IdSkill { get; set; }
        public DateTime? DateEnd { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
