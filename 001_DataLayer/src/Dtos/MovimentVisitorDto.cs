/*
 * Maps MovimentsVisitors, a visitor's movement at a date, with its device, type, direction and an
 * Ignored flag.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("MovimentsVisitors")]
    public class MovimentVisitorDto
    {
        [Key]
        public Guid IdMovimentsVisitors { get; set; }
        public Guid IdVisitors { get; set; }
        public DateTime Date { get; set; }
        /// <summary>
        /// Device, MovimentType and IdMovimentsDirection are non-nullable Guids here, while the
        /// matching columns in MovementDto are nullable, so each visitor movement row must hold a
        /// value for all three.
        /// </summary>
        public Guid Device { get; set; }
        public Guid MovimentType { get; set; }
        public Guid IdMovimentsDirection { get; set; }
        public bool Ignored { get; set; }
        public string InfoString { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
