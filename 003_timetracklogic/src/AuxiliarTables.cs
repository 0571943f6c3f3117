/*
 * Loads six lookup lists from the database once, in the constructor, and exposes them through
 * get-only properties; the properties cannot be reassigned, though the lists themselves stay
 * mutable.
 */
using System.Collections.Generic;
using DataLayer;
using time.track.logic.Dtos;

namespace time.track.logic
{
    /// <summary>
    /// The lookup tables a Logic keeps in memory, read once from the database.
    /// </summary>
    public class AuxiliarTables
    {
        public List<EmployeeDto> Employees { get; }

        public List<ZoneDto> Zones { get; }

        public List<TaskManagementDto> TaskManagements { get; }

        public List<ReasonDto> Reasons { get; }

        public List<DepartmentDto> Departments { get; }

        public List<MovimentReasonDto> MovimentReasons { get; }

        /// <summary>
        /// Runs six queries in turn; an exception from any one escapes the constructor, so no
        /// object is made.
        /// </summary>
        public AuxiliarTables(DataLayerDtos database)
        {
            Employees = database.GetAllEmployeeDto();
            Zones = database.GetAllZoneDto();
            TaskManagements = database.GetAllTaskManagementDto();
            Reasons = database.GetAllReasonDto();
            Departments = database.GetAllDepartmentDto();
            MovimentReasons = database.GetAllMovimentReasonDto();
        }
    }
}
