using System;
using System.Collections.Generic;

namespace time.track.logic.Dtos
{
    /// <summary>
    /// A zone's geofence: a circle (its centre and radius in metres) or a polygon (its corners).
    /// </summary>
    public class Polygons
    {
        public Guid idPolygons { get; set; }
        public Guid idZones { get; set; }
        public string type { get; set; }
        public string radius { get; set; }
        public List<Coordinates> coordinates { get; set; }
    }
}
