/*
 * Bundles the employees' current data with the lookups a data change chooses from: data types,
 * banks and marital statuses.
 */
using Models.Workflow.BasicData.Dto;
using System.Collections.Generic;

namespace Models.Workflow.AdministrativeRequests.Dto
{
    public class ChangeEmployeeDataRequestAllCommonDto
    {
        /// <summary>
        /// These are the values before the change, one entry per employee.
        /// </summary>
        public List<EmployeeRequestDataDto> EmployeeOldDataDto { get; set; }
        public List<EmployeeDataTypeDto> EmployeeDataTypeListDto { get; set; }
        public List<BankDto> BankListDto { get; set; }
        public List<MaritalStatusDto> MaritalStatusListDto { get; set; }
    }
}
