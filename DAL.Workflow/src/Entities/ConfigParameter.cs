namespace DAL.Workflow.Entities
{
    public class ConfigParameter
    {
        public string ConfigKey { get; set; }
        public string ConfigValue { get; set; }
        // The settings screen the parameter belongs to (ConfigCategories).
        public int? ConfigCategory { get; set; }
    }
}
