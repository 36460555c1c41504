/*
 * Lists for a new job request: levels, employee grades, general types and the job conditions, each
 * condition carrying its own IsSelected flag.
 */
using Models.Workflow.BasicData.Dto;
using System.Collections.Generic;

namespace Models.Workflow.RecruitRequests.Dto
{
    public class NewJobRequestAllCommonDto
    {
        public List<LevelDto> LevelListDto { get; set; }
        public List<EmployeeGradesDto> EmployeeGradesListDto { get; set; }
        public List<GeneralTypeDto> GeneralTypeListDto { get; set; }
        public List<NewJobRequestConditionDto> NewJobRequestConditionListDto { get; set; }
    }
}
