/*
 * Bundles full employee, movement, device, movement type and user objects into one object, with no
 * table mapping.
 */
namespace time.track.logic.Dtos
{
    public class MovementAggregateDto
    {
        public EmployeeDto Employee { get; set; }
        public MovementDto Movement { get; set; }
        public DeviceDto Device { get; set; }
        public MovimentTypeDto MovimentType { get; set; }
        public UserDto User { get; set; }
    }
}
