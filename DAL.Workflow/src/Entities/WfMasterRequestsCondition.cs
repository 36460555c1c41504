using DAL.Workflow.Entities.BasicData;

namespace DAL.Workflow.Entities
{
    // A condition chosen on a master request, such as a new job request (table WF_MasterRequestsCondition).
    public class WfMasterRequestsCondition
    {
        public int MasterRequestCode { get; set; }
        public int ConditionCode { get; set; }
        public Condition ConditionCodeNavigation { get; set; }
    }
}
