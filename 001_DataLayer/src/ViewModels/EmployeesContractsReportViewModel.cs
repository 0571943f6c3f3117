/*
 * Report row linking an employee and department to a contract name; EndDate is nullable, so a row
 * may carry no end date.
 */
using System;

namespace time.track.utils.ReportViewModel
{
    public class EmployeesContractsReportViewModel
    {
        public Guid IdEmployee { get; set; }
        public int Number { get; set; }
        public string Name { get; set; }
        public string RhEmployeeNumber { get; set; }
        public Guid IdDepartment { get; set; }
        public string Department { get; set; }
        public DateTime? EndDate { get; set; }
        public string ContractName { get; set; }
    }
}
