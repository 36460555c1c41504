/*
 * A fingerprint type lookup entry: its code, a name and an Arabic name.
 */
namespace Models.Workflow.BasicData.Dto
{
    public class FingerPrintTypeDto
    {
        public int FingerPrintTypeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}
