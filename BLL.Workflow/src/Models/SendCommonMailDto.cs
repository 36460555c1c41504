using System.Collections.Generic;

namespace Models.Workflow
{
    // The mail of a saved request to its recipients.
    public class SendCommonMailDto
    {
        public EmailTemplateDto EmailTemplateDto { get; set; }
        public int ActionBy { get; set; }
        public List<EmployeeDto> lstMailAddresses { get; set; }
        public long RequestId { get; set; }
        public int TrackCode { get; set; }
        public int RequestTypeId { get; set; }
    }
}
