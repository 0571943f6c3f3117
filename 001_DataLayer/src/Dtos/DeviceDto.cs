/*
 * Maps the Devices table, where each device has a Guid key, a name, a serial number and a
 * location. Other tables refer to a device through IdDevices.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("Devices")]
    public class DeviceDto
    {
        [Key]
        public Guid IdDevices { get; set; }
        public string Name { get; set; }
        public string SerialNumber { get; set; }
        public string Location { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
