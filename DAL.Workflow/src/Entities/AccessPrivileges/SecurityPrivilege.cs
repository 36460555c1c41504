/*
 * A privilege row, keyed by SecurityPrivilegeCode in WorkflowContext's model.
 */
namespace DAL.Workflow.Entities.AccessPrivileges
{
    public class SecurityPrivilege
    {
        public int SecurityPrivilegeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}
