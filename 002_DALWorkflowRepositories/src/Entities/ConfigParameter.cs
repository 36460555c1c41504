namespace DAL.Workflow.Entities
{
    public class ConfigParameter
    {
        public string ConfigKey { get; set; }
        public string ConfigValue { get; set; }
    }
}
