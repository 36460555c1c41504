namespace DAL.Workflow.Models
{
    // The name a client gives to a screen label, such as an organisation level ("Division", "Org4").
    public class LabelsNameModel
    {
        public string LabelKey { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}
