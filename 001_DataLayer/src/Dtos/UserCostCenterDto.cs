/*
 * Maps the UsersCostCenter table, where each row joins one IdUsers Guid to one IdCostCenter Guid
 * under its own IdUsersCostCenter key.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("UsersCostCenter")]
    public class UserCostCenterDto
    {
        [Key]
        public Guid IdUsersCostCenter { get; set; }
        public Guid IdUsers { get; set; }
        public Guid IdCostCenter { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
