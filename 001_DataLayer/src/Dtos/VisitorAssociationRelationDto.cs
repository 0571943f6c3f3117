/*
 * Maps the VisitorAssociationRelation table, whose name is singular unlike VisitorsAssociations.
 * It holds only a Guid key and nullable timestamps.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("VisitorAssociationRelation")]
    public class VisitorAssociationRelationDto
    {
        [Key]
        public Guid IdVisitorAssociationRelation { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
