/*
 * Bundles an employee with its department, city and profile records. It has no [Table] attribute
 * and only carries the four objects together.
 */
namespace time.track.logic.Dtos
{
    public class EmployeeAggregateDto
    {
        public EmployeeDto Employee { get; set; }
        public DepartmentDto Department { get; set; }
        public CityDto City { get; set; }
        public ProfileDto Profile { get; set; }
    }
}
