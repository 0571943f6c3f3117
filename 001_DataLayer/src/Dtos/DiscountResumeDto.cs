/*
 * Maps one DiscountResume row: a Guid primary key marked with [Key] and three timestamps that may
 * each be null.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("DiscountResume")]
    public class DiscountResumeDto
    {
        [Key]
        public Guid IdDiscountResume { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
