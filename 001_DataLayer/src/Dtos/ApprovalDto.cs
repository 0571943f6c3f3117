/*
 * Maps the Approvals table, pairing a Guid reference IdGeneral with a textual TypeOfApproval and
 * an integer LevelOfApproval, plus nullable creation, update and deletion timestamps.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("Approvals")]
    public class ApprovalDto
    {
        [Key]
        public Guid IdApprovals { get; set; }
        public Guid IdGeneral { get; set; }
        public string TypeOfApproval { get; set; }
        public int LevelOfApproval { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
