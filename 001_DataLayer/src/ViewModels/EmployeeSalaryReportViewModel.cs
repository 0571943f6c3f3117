/*
 * Report row pairing an employee and department with a double Total, and a Date held as a string
 * rather than a DateTime.
 */
using System;

namespace time.track.utils.ReportViewModel
{
    public class EmployeeSalaryReportViewModel
    {
        public Guid IdEmployees { get; set; }
        public int Number { get; set; }
        public string Name { get; set; }
        public string RhEmployeeNumber { get; set; }
        public Guid IdDepartment { get; set; }
        public string DepName { get; set; }
        public double Total { get; set; }
        public string Date { get; set; }
    }
}
