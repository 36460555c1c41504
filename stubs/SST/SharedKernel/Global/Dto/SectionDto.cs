// Stand-in for the maker's shared library (SharedKernel.Global.Dto).
namespace SharedKernel.Global.Dto
{
    public class SectionDto
    {
        public string SectionCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public string DepartmentCode { get; set; }
        public string DivisionCode { get; set; }
        public int? ManagerCode { get; set; }
    }
}
