/*
 * Holds the string keys used to read rows of the ConfigParameter table, plus one SQL format for
 * reading a single value. The query puts a key into its {0} placeholder and returns that row's
 * ConfigValue. ConfigKey is the table's primary key in WorkflowContext, so at most one row comes
 * back. Each value is a const, which the compiler copies into the assemblies that use it, so a
 * changed value reaches them only after they are rebuilt.
 */
namespace DAL.Workflow
{
    /// <summary>
    /// Keys of dbo.ConfigParameter rows; each key's value is its name.
    /// </summary>
    public static class ConfigParametersKeys
    {
        /// <summary>
        /// Not a key but a composite format string whose {0} takes the key: SyncYear yields select
        /// ConfigValue from ConfigParameter where ConfigKey = 'SyncYear'. Its identifiers are
        /// unquoted, so PostgreSQL folds them to lowercase, the same spelling the context's
        /// lowercase naming convention gives.
        /// </summary>
        public const string QueryGetConfigParameterValueByKey = "select ConfigValue from ConfigParameter where ConfigKey = '{0}'";
        /// <summary>
        /// Each value must equal a stored ConfigKey character for character. PostgreSQL's = on text
        /// is case-sensitive under the default collations, so keep spellings and capitals as
        /// written; the WF and Wf prefixes below are different strings.
        /// </summary>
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
        public const string AlternateReceiveEmail = "AlternateReceiveEmail";
        public const string WhatsAppAlternateMobileNumber = "WhatsAppAlternateMobileNumber";
        public const string RedirectLinkText = "RedirectLinkText";
        public const string WFReplacementApprove = "WFReplacementApprove";
        public const string WFWorkByVacationTracks = "WFWorkByVacationTracks";
        public const string WFAllowMultipleVacationRequest = "WFAllowMultipleVacationRequest";
        /// <summary>
        /// These Vac keys and the balance keys after them are separate rows, each read on its own
        /// by its key.
        /// </summary>
        public const string VacCheckCalculationWays = "VacCheckCalculationWays";
        public const string VacOverlappingVacation = "VacOverlappingVacation";
        public const string VacBalanceCalcPeriod = "VacBalanceCalcPeriod";
        public const string WFVacationBalanceSource = "WFVacationBalanceSource";
        public const string WfDisplayVacationsBalanceDependsOnStartEndPeriod = "WfDisplayVacationsBalanceDependsOnStartEndPeriod";
        public const string WFMonthOfEndYear = "WFMonthOfEndYear";
        public const string VacIgnorePlacementVacationBalance = "VacIgnorePlacementVacationBalance";
        public const string VacDayoffBalanceCalcPeriod = "VacDayoffBalanceCalcPeriod";
        public const string VacHolidayBalanceCalcPeriod = "VacHolidayBalanceCalcPeriod";
        public const string VacOtherBalanceCalcPeriod = "VacOtherBalanceCalcPeriod";
        public const string WFOvertimeFinalFromTimeAttandanceOnly = "WFOvertimeFinalFromTimeAttandanceOnly";
        public const string WFOvertimeFinalDontExceedMaxOverTime = "WFOvertimeFinalDontExceedMaxOverTime";
        public const string WfCalculateOvertimeBeforeShift = "WfCalculateOvertimeBeforeShift";
        public const string WFPlacementOvertimeFinalHoursToShifthours = "WFPlacementOvertimeFinalHoursToShifthours";
        public const string WFMonthelyWorkingDays = "WFMonthelyWorkingDays";
        public const string WFDailyWorkingHours = "WFDailyWorkingHours";
        public const string SendWhatsAppMessageSetting = "SendWhatsAppMessageSetting";
        public const string WFDeleteSignatureAndAddInRequestModified = "WFDeleteSignatureAndAddInRequestModified";
        /// <summary>
        /// A new constant needs its own ConfigParameter row. If the row is missing, the query
        /// returns no row, which GetSqlQueryScalar reports as null.
        /// </summary>
        public const string AcademicAwardReqIsApplyDuplicate = "AcademicAwardReqIsApplyDuplicate";
    }
}
