/*
 * Maps one row of the EmployeeWorkCity table, linking an employee id to a city id from a given
 * start date.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("EmployeeWorkCity")]
    public class EmployeeWorkCityDto
    {
        [Key]
        public Guid IdEmployeeWorkCity { get; set; }
        public Guid IdEmployees { get; set; }
        public Guid IdCity { get; set; }
        /// <summary>
        /// Non-nullable, so every row must carry a start date.
        /// </summary>
        public DateTime StartDate { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
