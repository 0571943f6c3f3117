namespace time.track.logic.Dtos
{
    /// <summary>
    /// The settings of one employee, as Core reads them from the employee's parameters (EmployeesParameters).
    /// </summary>
    public class EmployeeParameterSettings
    {
        public bool AllowPortalMovement { get; set; }
        public bool AllowMobileMovement { get; set; }
        public bool AllowOfflineMovements { get; set; }
        public bool NeedToBeInZoneForMovimentsBeAccepted { get; set; }
        public bool RequiredApprovalMovementsOutsideSchedule { get; set; }
        public string GmtTime { get; set; }
        public int HourPackageMaxMonthMinutes { get; set; }
        public int HourPackageMaxMonthPass { get; set; }
        public int HourPackageMaxQuarterPass { get; set; }
        public int HourPackageMaxMonthMinutesNegative { get; set; }
    }
}
