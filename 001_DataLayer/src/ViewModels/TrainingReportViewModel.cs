/*
 * Report row of an employee and department whose total is held only as text, in TotalStr.
 */
using System;

namespace time.track.utils.ReportViewModel
{
    public class TrainingReportViewModel
    {
        public Guid IdEmployee { get; set; }
        public int Number { get; set; }
        public string Name { get; set; }
        public string DepName { get; set; }
        public string RhEmployeeNumber { get; set; }
        public string TotalStr { get; set; }
    }
}
