/*
 * Report row for one schedule change of an employee: the change type, the old and new values as
 * text, and a Date kept as a string.
 */
using System;

namespace time.track.utils.ReportViewModel
{
    public class ScheduleChangesReportViewModel
    {
        public Guid IdEmployee { get; set; }
        public int Number { get; set; }
        public string Name { get; set; }
        public string Department { get; set; }
        public string RhEmployeeNumber { get; set; }
        public string TypeChange { get; set; }
        public string OldValue { get; set; }
        public string NewValue { get; set; }
        public string Date { get; set; }
    }
}
