namespace DAL.Workflow
{
    /// <summary>
    /// Keys of dbo.ConfigParameter rows; each key's value is its name.
    /// </summary>
    public static class ConfigParametersKeys
    {
        public const string QueryGetConfigParameterValueByKey = "select ConfigValue from ConfigParameter where ConfigKey = '{0}'";
        public const string ReadTimeAttandancePayRoll = "ReadTimeAttandancePayRoll";
        public const string AttendDisplayResignationEmployee = "AttendDisplayResignationEmployee";
        public const string ClosingTransactionNumber = "ClosingTransactionNumber";
        public const string HideFinalConsumptionAndSettlementBalance = "HideFinalConsumptionAndSettlementBalance";
        public const string LocationManadatory = "LocationManadatory";
        public const string RemoveDecimalPointVacation = "RemoveDecimalPointVacation";
        public const string SyncYear = "SyncYear";
        public const string VacEmployeeReplacement = "VacEmployeeReplacement";
        public const string WFAddDisclaimerRequestAfterResignationApproval = "WFAddDisclaimerRequestAfterResignationApproval";
        public const string WFAirTicketRequired = "WFAirTicketRequired";
        public const string WFCalculatePenalitesCountForCategory = "WFCalculatePenalitesCountForCategory";
        public const string WFCanShowCost = "WFCanShowCost";
        public const string WFChangeOvertimeTrack = "WFChangeOvertimeTrack";
        public const string WFCompensationCommentMandatory = "WFCompensationCommentMandatory";
        public const string WFDependsOnTheMonthOfClosure = "WFDependsOnTheMonthOfClosure";
        public const string WFDisplayEmployeeFinancialPrivilege = "WFDisplayEmployeeFinancialPrivilege";
        public const string WFDisplayOverTimeRequestToDate = "WFDisplayOverTimeRequestToDate";
        public const string WFEmployeeEmailIsNotEditable = "WFEmployeeEmailIsNotEditable";
        public const string WFGuarantor = "WFGuarantor";
        public const string WFHaveDisclaimer = "WFHaveDisclaimer";
        public const string WFMaxOverTimeHoursCount = "WFMaxOverTimeHoursCount";
        public const string WFMethodOFCalculateOvertime = "WFMethodOFCalculateOvertime";
        public const string WFMinOverTimeHoursCount = "WFMinOverTimeHoursCount";
        public const string WFOverTimeFinalRequired = "WFOverTimeFinalRequired";
        public const string WFOverTimeHoursCountForChangeTrack = "WFOverTimeHoursCountForChangeTrack";
        public const string WFOverTimeNumberShiftHours = "WFOverTimeNumberShiftHours";
        public const string WFPermissionMissionNo = "WFPermissionMissionNo";
        public const string WFPromotionShowConfirmedApproval = "WFPromotionShowConfirmedApproval";
        public const string WFRequstOverTimeBeforeToday = "WFRequstOverTimeBeforeToday";
        public const string WFSalaryAdvanceRequired = "WFSalaryAdvanceRequired";
        public const string WFStartPeriodTransaction = "WFStartPeriodTransaction";
        public const string WFViewInsteadOFTimeSignAndForPartNo = "WFViewInsteadOFTimeSignAndForPartNo";
        public const string WFWorkedAzure = "WFWorkedAzure";
        public const string WorkBySeason = "WorkBySeason";
    }
}
