/*
 * Maps a row of ExpenseApprovals, which records one employee's approval status on one expense and
 * the date of that approval.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("ExpenseApprovals")]
    public class ExpenseApprovalDto
    {
        [Key]
        public Guid Id { get; set; }
        public Guid IdExpenses { get; set; }
        public Guid IdEmployees { get; set; }
        /// <summary>
        /// Stored as a plain int with no enum attached, so readers and writers must agree on its
        /// values.
        /// </summary>
        public int ApprovalStatus { get; set; }
        public DateTime ApprovalDate { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
