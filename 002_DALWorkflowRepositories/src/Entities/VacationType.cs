namespace DAL.Workflow.Entities
{
    public class VacationType
    {
        public int VacationCode { get; set; }
        public string Abbreviation { get; set; }
    }
}
