/*
 * Report row pairing an employee with a second employee's number and name (NumberSup, NameSup); it
 * has the same shape as the superior report row.
 */
using System;

namespace time.track.utils.ReportViewModel
{
    public class EmployeesSubordinateReportViewModel
    {
        public Guid IdEmployee { get; set; }
        public int Number { get; set; }
        public string Name { get; set; }
        public string Department { get; set; }
        public string RhEmployeeNumber { get; set; }
        public int NumberSup { get; set; }
        public string NameSup { get; set; }
    }
}
