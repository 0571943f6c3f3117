using System;

namespace time.track.logic.Dtos
{
    public class AbsenceWithReasonDto
    {
        public AbsenceDto Absence { get; set; }
        public ReasonDto Reason { get; set; }
        public int JustificationsCount { get; set; }

        // Read through from Absence, the row the query maps.
        public Guid IdAbsences => Absence.IdAbsences;
        public DateTime StartDate => Absence.StartDate;
        public DateTime EndDate => Absence.EndDate;
    }
}
