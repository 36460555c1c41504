namespace DAL.Workflow
{
    /// <summary>
    /// Keys of dbo.ConfigParameter rows; each key's value is its name.
    /// </summary>
    public static class ConfigParametersKeys
    {
        public const string QueryGetConfigParameterValueByKey = "select ConfigValue from ConfigParameter where ConfigKey = '{0}'";
        public const string ReadTimeAttandancePayRoll = "ReadTimeAttandancePayRoll";
    }
}
