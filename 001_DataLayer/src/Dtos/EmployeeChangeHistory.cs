/*
 * A plain result row with neither [Table] nor [Key]. It holds an employee's number, name and
 * department, a related number and name, a Type label, and a StartDate with an optional EndDate.
 */
using System;

namespace time.track.logic.Dtos
{
    public class EmployeeChangeHistory
    {
        public int Number { get; set; }
        public string Name { get; set; }
        public string Department { get; set; }
        public string RelatedNumber { get; set; }
        public string RelatedName { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime? EndDate { get; set; }
        public string Type { get; set; }
    }
}
