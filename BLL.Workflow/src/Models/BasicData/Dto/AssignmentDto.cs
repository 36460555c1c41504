/*
 * An assignment lookup entry keyed by Serial, with a name and an Arabic name.
 */
namespace Models.Workflow.BasicData.Dto
{
    public class AssignmentDto
    {
        public int Serial { get; set; }
        public string AssignmentName { get; set; }
        public string AssignmentName_Arabic { get; set; }
    }
}
