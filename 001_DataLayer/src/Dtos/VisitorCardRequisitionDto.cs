/*
 * Maps the VisitorCardRequisition table: an IdVisitor, a string CardNumber, a double Balance and a
 * non-nullable RequisitionDate. ReturnDate and ExpiringDate are nullable and may stay null,
 * whereas RequisitionDate always holds a value.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("VisitorCardRequisition")]
    public class VisitorCardRequisitionDto
    {
        [Key]
        public Guid IdVisitorCardRequisition { get; set; }
        public Guid IdVisitor { get; set; }
        public string CardNumber { get; set; }
        public double Balance { get; set; }
        public DateTime RequisitionDate { get; set; }
        public DateTime? ReturnDate { get; set; }
        public DateTime? ExpiringDate { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
