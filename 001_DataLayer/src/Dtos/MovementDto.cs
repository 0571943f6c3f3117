/*
 * Maps one row of the Moviments table: an employee's movement at a date, with its type, device,
 * approval and justification state, location and descriptive text.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    // Columns named by the movement SQL and by the values Core.CheckMovementToAdd hands on to AddMovementDto.
    [Table("Moviments")]
    public class MovementDto
    {
        [Key]
        public Guid IdMoviments { get; set; }
        public Guid IdEmployee { get; set; }
        public DateTime Date { get; set; }
        /// <summary>
        /// Holds only the Guid of a movement type; MovementAggregateDto carries the full
        /// MovimentTypeDto when both are needed.
        /// </summary>
        public Guid? MovimentType { get; set; }
        /// <summary>
        /// Holds only the device Guid, which MovementAggregateDto pairs with a full DeviceDto.
        /// </summary>
        public Guid? Device { get; set; }
        public string Photo { get; set; }
        public bool Ignored { get; set; }
        public bool ManuallyClassified { get; set; }
        public string Justification { get; set; }
        public Guid? IdUser { get; set; }
        public string WorkCode { get; set; }
        public int AprovmentLevel { get; set; }
        public Guid? IdUserJust { get; set; }
        public string JustificationObs { get; set; }
        public int InsertType { get; set; }
        /// <summary>
        /// Latitude and Longitude are non-nullable doubles, so a movement with no position still
        /// stores a number, 0 on a new object.
        /// </summary>
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public int AutomaticInOut { get; set; }
        /// <summary>
        /// A nullable bool with three states (true, false or null), unlike ApprovedBySuperior
        /// below, which is a plain bool defaulting to false.
        /// </summary>
        public bool? Approved { get; set; }
        public string InfoString { get; set; }
        /// <summary>
        /// IdDoor is a nullable Guid and DoorID an int; they are separate columns and neither is
        /// derived from the other here.
        /// </summary>
        public Guid? IdDoor { get; set; }
        public Guid? IdMovimentsDirection { get; set; }
        public int DoorID { get; set; }
        /// <summary>
        /// IsTimeMoviment and IsAccessMoviment are separate nullable flags, so a row can set both,
        /// either or neither.
        /// </summary>
        public bool? IsTimeMoviment { get; set; }
        public bool? IsAccessMoviment { get; set; }
        public bool ApprovedBySuperior { get; set; }
        public int EventType { get; set; }
        public string DescriptionA { get; set; }
        public string DescriptionB { get; set; }
        public string DescriptionC { get; set; }
        public string DescriptionD { get; set; }
        public string DescriptionE { get; set; }
        public bool IgnoreToBreakTime { get; set; }
        public string StreetName { get; set; }
        public bool SentToEticadata { get; set; }
        public Guid? IdZones { get; set; }
        public bool DriveMovement { get; set; }
        public bool Exported { get; set; }
        public Guid? IdTaskManagement { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
