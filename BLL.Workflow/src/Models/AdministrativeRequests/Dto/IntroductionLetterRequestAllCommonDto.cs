/*
 * Carries the lists an introduction letter request form fills its choices from in one response:
 * employees, letter authorities and letter types.
 */
using Models.Workflow.BasicData.Dto;
using System.Collections.Generic;

namespace Models.Workflow.AdministrativeRequests.Dto
{
    public class IntroductionLetterRequestAllCommonDto
    {
        public List<EmployeeLookupDto> EmployeeLookupListDto { get; set; }
        public List<LetterAuthorityDto> letterAuthorityDto { get; set; }
        public List<letterTypeDto> letterTypeListDto { get; set; }
    }
}
