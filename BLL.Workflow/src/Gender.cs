namespace BLL.Workflow
{
    /// <summary>
    /// Gender codes that request types are limited to.
    /// </summary>
    public enum Gender
    {
        Male = 1,
        Female = 2
    }
}
