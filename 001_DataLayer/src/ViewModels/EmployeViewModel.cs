/*
 * Holds an employee's id, number, name, department name and photo URL as plain settable
 * properties.
 */
using System;

namespace time.track.utils.ViewModels
{
    public class EmployeViewModel
    {
        public Guid IdEmployee { get; set; }
        public int Number { get; set; }
        public string Name { get; set; }
        public string DepartmentName { get; set; }
        public string PhotoUrl { get; set; }
    }
}
