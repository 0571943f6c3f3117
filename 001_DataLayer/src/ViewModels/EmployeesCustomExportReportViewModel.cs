/*
 * Flat report row with an employee's personal, identity, address, contact, training, contract and
 * pay fields for a custom export. Dates the row may lack (birth, join, contract, exit) are
 * nullable DateTime values. Vacations, HoursPackage and Salary are doubles.
 */
using System;

namespace time.track.utils.ReportViewModel
{
    public class EmployeesCustomExportReportViewModel
    {
        public Guid IdEmployee { get; set; }
        public int Number { get; set; }
        public string Name { get; set; }
        public string Gender { get; set; }
        public string MaritalStatus { get; set; }
        public DateTime? DateBirth { get; set; }
        public DateTime? JoinDate { get; set; }
        public string RhEmployeeNumber { get; set; }
        public string Department { get; set; }
        public string IdentityTicket { get; set; }
        /// <summary>
        /// Unlike the nullable DateTime dates in this row, this date is a string, so no date type
        /// constrains its value or format.
        /// </summary>
        public string IdentityTicketDate { get; set; }
        public string FiscalNumber { get; set; }
        public string SocialSecurity { get; set; }
        public string AcademicDegreeName { get; set; }
        public string NationalityName { get; set; }
        public string Address { get; set; }
        public string PostalCode { get; set; }
        public string CityName { get; set; }
        public string CompanyMobilePhone { get; set; }
        public string CompanyEmail { get; set; }
        public double Vacations { get; set; }
        public double HoursPackage { get; set; }
        public string Training { get; set; }
        public string ContractName { get; set; }
        public DateTime? ContractDate { get; set; }
        public string Category { get; set; }
        public double Salary { get; set; }
        public DateTime? ExitDate { get; set; }
    }
}
