namespace DAL.Workflow.Models
{
    public class LabelsNameModel
    {
        public string LabelKey { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}
