/*
 * Report row linking an employee to a profile name over a period from DataInit to DataEnd; both
 * bounds are non-nullable DateTime values.
 */
using System;

namespace time.track.utils.ReportViewModel
{
    public class ScaleReportViewModel
    {
        public Guid IdEmployee { get; set; }
        public int Number { get; set; }
        public string Name { get; set; }
        public string Department { get; set; }
        public string RhEmployeeNumber { get; set; }
        public string ProfileName { get; set; }
        public DateTime DataInit { get; set; }
        public DateTime DataEnd { get; set; }
    }
}
