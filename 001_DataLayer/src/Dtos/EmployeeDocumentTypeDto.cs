/*
 * Maps one EmployeesDocumentsType row, which links an employee (IdEmployees) to a document type
 * (IdDocumentsType) under its own [Key] Guid, with three nullable timestamps.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("EmployeesDocumentsType")]
    public class EmployeeDocumentTypeDto
    {
        [Key]
        public Guid IdEmployeesDocumentsType { get; set; }
        public Guid IdEmployees { get; set; }
        public Guid IdDocumentsType { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
