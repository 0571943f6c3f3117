/*
 * Pairs one work resume with one hour package resume in a single object.
 */
using time.track.logic.Dtos;

namespace time.track.utils.ViewModels
{
    public class EmployeeTreatmentViewModel
    {
        public WorkResumeDto WorkResume { get; set; }
        public HourPackageResumeDto HourPackageResume { get; set; }
    }
}
