/*
 * Pairs the factor type list with the band salary list so both load together.
 */
using System.Collections.Generic;

namespace Models.Workflow.BasicData.Dto
{
    public class FactorTypeAndBandSalaryDto
    {
        public List<FactorTypeDto> FactorType { get; set; }
        public List<BasisDto> BandSalary { get; set; }
    }
}
