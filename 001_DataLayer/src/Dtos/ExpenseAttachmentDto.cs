/*
 * Maps ExpenseAttachments, whose rows point to an expense through IdExpenses; only the key, that
 * link and the timestamps are mapped.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("ExpenseAttachments")]
    public class ExpenseAttachmentDto
    {
        [Key]
        public Guid Id { get; set; }
        public Guid IdExpenses { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
