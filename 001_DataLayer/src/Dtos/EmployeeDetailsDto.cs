/*
 * Pairs an employee with its department record; it has no table mapping.
 */
namespace time.track.logic.Dtos
{
    public class EmployeeDetailsDto
    {
        public EmployeeDto Employee { get; set; }
        public DepartmentDto Department { get; set; }
    }
}
