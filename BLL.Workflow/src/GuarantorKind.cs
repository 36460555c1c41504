namespace BLL.Workflow
{
    /// <summary>
    /// Values of the WFGuarantor setting: the organisation level a loan guarantor must share with
    /// the requester. The codes are those of the VacEmployeeReplacement setting (30 division,
    /// 31 department, 32 section, 92 location).
    /// </summary>
    public enum GuarantorKind : byte
    {
        Division = 30,
        Department = 31,
        Section = 32,
        Branch = 92
    }
}
