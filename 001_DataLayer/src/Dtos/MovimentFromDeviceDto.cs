/*
 * Maps MovimentsFromDevice, a raw record read from a device: enroll number, verify and in-out
 * modes, work code, date, door and event codes.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("MovimentsFromDevice")]
    public class MovimentFromDeviceDto
    {
        [Key]
        public Guid IdMovimentsFromDevice { get; set; }
        public Guid IdDevices { get; set; }
        /// <summary>
        /// A string, while the mode and code fields beside it are ints.
        /// </summary>
        public string DwEnrollNumber { get; set; }
        public int DwVerifyMode { get; set; }
        public int DwInOUTMode { get; set; }
        public int DwWorkCode { get; set; }
        public DateTime DwDate { get; set; }
        /// <summary>
        /// An int door number, matching MovementDto's DoorID column rather than its IdDoor Guid.
        /// </summary>
        public int DoorID { get; set; }
        public int TnaEvent { get; set; }
        public int EventType { get; set; }
        /// <summary>
        /// A plain bool, false on a new object, that marks whether the record has been imported.
        /// </summary>
        public bool Imported { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
