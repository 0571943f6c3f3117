/*
 * Maps a row of the AccessZonesDevices table, linking one access zone to one device by their
 * Guids, and has its own Guid key besides.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("AccessZonesDevices")]
    public class AccessZoneDeviceDto
    {
        [Key]
        public Guid IdAccessZonesDevices { get; set; }
        public Guid IdAccessZones { get; set; }
        public Guid IdDevices { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
