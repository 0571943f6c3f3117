/*
 * Holds ExpenseDto's fields together with the employee number and name, the department name and
 * the expense type name; it has no Table or Key attribute, so it is not bound to one table.
 */
using System;

namespace time.track.logic.Dtos
{
    public class ExpenseWithApprovalsDto
    {
        public Guid IdExpenses { get; set; }
        public Guid IdEmployees { get; set; }
        public Guid IdExpenseTypes { get; set; }
        public int EmployeeNumber { get; set; }
        public string EmployeeName { get; set; }
        public string DepartmentName { get; set; }
        public string ExpenseType { get; set; }
        public int Status { get; set; }
        public string Description { get; set; }
        public double RequestedValue { get; set; }
        public double ApprovedValue { get; set; }
        public int ApprovalLevel { get; set; }
        public DateTime? ExpectedPaymentDate { get; set; }
        public bool Paid { get; set; }
        public DateTime RequestDate { get; set; }
        /// <summary>
        /// A single string rather than a list of ExpenseApprovalDto rows.
        /// </summary>
        public string Approvals { get; set; }
    }
}
