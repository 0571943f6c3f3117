/*
 * Maps the CountPeople table, where each row holds the integer entry and exit values that the
 * device IdDevices reported at RegisterDate.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("CountPeople")]
    public class CountPeopleDto
    {
        [Key]
        public Guid IdCountPeople { get; set; }
        public Guid IdDevices { get; set; }
        public int EntryValue { get; set; }
        public int ExitValue { get; set; }
        public DateTime RegisterDate { get; set; }
        /// <summary>
        /// TypeRegister is a plain integer, and nothing in this class limits the values it can
        /// hold.
        /// </summary>
        public int TypeRegister { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
