namespace time.track.logic.Dtos
{
    /// <summary>
    /// The system parameters of the Parameters table, one member for each row the logic reads: the row whose
    /// name is the member's name (any case) gives its value.
    /// </summary>
    public class ParametersDto
    {
        public bool ApprovalByLevels { get; set; }
        public bool ApprovalLevelUp { get; set; }
        public bool ApprovalByLevelsVacations { get; set; }
        public bool ApprovalByLevelsAbsences { get; set; }
        public bool ApprovalByLevelsMoviments { get; set; }
        public bool ApprovalExtraHoursRequired { get; set; }
        public bool AutomaticRecalcData { get; set; }
        public bool VacationsWithoutSchedule { get; set; }
        public int TimeBetweenMovs { get; set; }
        public bool NeedApprovedBySuperior { get; set; }
        public int LimitDepartmentVacations { get; set; }
        public bool ValidateEmployeeEnable { get; set; }
        public bool ValidateEmployeeIdentityTicketDate { get; set; }
        public bool ValidateEmployeeAptitudeExams { get; set; }
        public bool ValidateEmployeeA1 { get; set; }
        public bool UseLocalTime { get; set; }
        public bool NeedMobileTaskManagementMovementsApproval { get; set; }
        public string GmtTime { get; set; }
    }
}
