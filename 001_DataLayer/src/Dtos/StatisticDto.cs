/*
 * Maps the Statistics table; Date is a non-nullable DateTime, so unlike the three timestamps it
 * reads DateTime.MinValue when unset.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("Statistics")]
    public class StatisticDto
    {
        [Key]
        public Guid IdStatistics { get; set; }
        public DateTime Date { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
