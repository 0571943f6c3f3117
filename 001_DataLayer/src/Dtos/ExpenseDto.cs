/*
 * Maps one expense request in the Expenses table: the employee who asked, the expense type, the
 * amounts, the approval state and the payment state.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("Expenses")]
    public class ExpenseDto
    {
        [Key]
        public Guid Id { get; set; }
        public Guid IdEmployees { get; set; }
        public Guid IdExpenseTypes { get; set; }
        public int Status { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// RequestedValue and ApprovedValue are separate columns, so an expense can be approved for
        /// an amount other than the one requested.
        /// </summary>
        public double RequestedValue { get; set; }
        public double ApprovedValue { get; set; }
        public int ApprovalLevel { get; set; }
        public DateTime? ExpectedPaymentDate { get; set; }
        public bool Paid { get; set; }
        public DateTime RequestDate { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
