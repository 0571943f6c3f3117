/*
 * Maps the VisitorsPicture table. Its key property IdVisitorsPictures is plural where the table
 * name is singular, and IdVisitors links the visitor.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("VisitorsPicture")]
    public class VisitorPictureDto
    {
        [Key]
        public Guid IdVisitorsPictures { get; set; }
        public Guid IdVisitors { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
