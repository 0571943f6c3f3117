/*
 * Maps the VisitorsAssociations table, where each row has its own Guid key and a non-nullable
 * IdVisitorsUnder Guid beside nullable timestamps.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("VisitorsAssociations")]
    public class VisitorAssociationDto
    {
        [Key]
        public Guid IdVisitorsAssociations { get; set; }
        public Guid IdVisitorsUnder { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
