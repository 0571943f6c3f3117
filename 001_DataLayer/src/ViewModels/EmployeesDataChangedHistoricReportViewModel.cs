/*
 * Report row for one recorded change to an employee field: the field name, its old value and new
 * Value, whether it was approved, when it happened, and the user name.
 */
using System;

namespace time.track.utils.ReportViewModel
{
    public class EmployeesDataChangedHistoricReportViewModel
    {
        public Guid IdEmployeesDataChanged { get; set; }
        public Guid IdEmployee { get; set; }
        public int Number { get; set; }
        public string Name { get; set; }
        public string Department { get; set; }
        public string NameField { get; set; }
        public string Value { get; set; }
        public string OldValue { get; set; }
        public bool Approved { get; set; }
        public DateTime Date { get; set; }
        public string UserName { get; set; }
    }
}
