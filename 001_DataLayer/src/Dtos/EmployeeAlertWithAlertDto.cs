/*
 * Pairs an alert with its employee-alert link row; it has no table mapping.
 */
namespace time.track.logic.Dtos
{
    public class EmployeeAlertWithAlertDto
    {
        public AlertDto Alert { get; set; }
        public EmployeeAlertDto EmployeeAlert { get; set; }
    }
}
