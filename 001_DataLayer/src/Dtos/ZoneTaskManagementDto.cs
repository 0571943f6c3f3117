/*
 * Join row between a zone and a task management entry, one row per pair, so
 * Delete<ZoneTaskManagementDto>(idZone, "IdZones") stamps every link of that zone.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("ZonesTaskManagement")]
    public class ZoneTaskManagementDto
    {
        [Key]
        public Guid IdZonesTaskManagement { get; set; }
        public Guid IdZones { get; set; }
        public Guid IdTaskManagement { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
