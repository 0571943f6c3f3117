/*
 * Holds one unmapped report row for an employee movement on a device: employee Guid, number, name,
 * department, a non-nullable Date, device, direction, location and movement type.
 */
using System;

namespace time.track.logic.Dtos
{
    public class ReportAccessDeviceMovementsDto
    {
        public Guid IdEmployees { get; set; }
        public int Number { get; set; }
        public string Name { get; set; }
        public string DepartmentName { get; set; }
        public DateTime Date { get; set; }
        public string DeviceName { get; set; }
        public string MovimentDirection { get; set; }
        public string Location { get; set; }
        public string MovimentsType { get; set; }
    }
}
