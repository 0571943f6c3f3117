/*
 * Report row pairing an employee with a warning document's title and name, plus Download and
 * Readed flags, each with a nullable date of when it happened.
 */
using System;

namespace time.track.utils.ReportViewModel
{
    public class WarningDocumentEmployeeReportViewModel
    {
        public Guid IdEmployee { get; set; }
        public int Number { get; set; }
        public string Name { get; set; }
        public string Department { get; set; }
        public string RhEmployeeNumber { get; set; }
        public string Title { get; set; }
        public string DocumentName { get; set; }
        public bool Download { get; set; }
        public DateTime? DateDownload { get; set; }
        public bool Readed { get; set; }
        public DateTime? DateReaded { get; set; }
    }
}
