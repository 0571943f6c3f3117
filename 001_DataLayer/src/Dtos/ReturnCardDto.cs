/*
 * Holds one unmapped visitor card requisition: visitor and requisition Guids, visitor details, two
 * master flags, the card number and a double Balance. Its three DateTime fields are non-nullable,
 * so unset ones read as DateTime.MinValue.
 */
using System;

namespace time.track.logic.Dtos
{
    public class ReturnCardDto
    {
        public Guid IdVisitor { get; set; }
        public Guid IdVisitorCardRequisition { get; set; }
        public int Number { get; set; }
        public string Name { get; set; }
        public string Company { get; set; }
        public bool AllowMasterAssociation { get; set; }
        public bool Master { get; set; }
        public string CardNumber { get; set; }
        public double Balance { get; set; }
        public DateTime RequisitionDate { get; set; }
        public DateTime ReturnDate { get; set; }
        public DateTime ExpiringDate { get; set; }
    }
}
