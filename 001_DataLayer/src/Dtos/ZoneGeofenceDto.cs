/*
 * One geofence shape of a zone, tying IdZones to IdPolygons with a shape type, a radius and its
 * coordinates as one text column.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("ZonesGeofences")]
    public class ZoneGeofenceDto
    {
        // Key column "id", as DeleteZoneGeofenceByZone names it.
        [Key]
        public Guid Id { get; set; }
        public Guid IdZones { get; set; }
        public Guid IdPolygons { get; set; }
        public string Type { get; set; }
        public double Radius { get; set; }
        /// <summary>
        /// GenericRepository maps only simple column types, so the points must be stored in this
        /// single string rather than as a list.
        /// </summary>
        public string Coordinates { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
