/*
 * Three optional counts, Budget1, Actual and VacanciesCount, each of which may be null.
 */
namespace Models.Workflow
{
    public class BudgetDto
    {
        public int? Budget1 { get; set; }
        public int? Actual { get; set; }
        public int? VacanciesCount { get; set; }
    }
}
