namespace DAL.Workflow.Entities.BasicData
{
    public class OverTimeType
    {
        public int OverTimeTypeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}
