/*
 * Maps the AccountTypes table, which has just one column: its string primary key, Id.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("AccountTypes")]
    public class AccountTypeDto
    {
        [Key]
        public string Id { get; set; }
    }
}
