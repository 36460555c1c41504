using DAL.Workflow.ApplicationContext;
using System.Linq;

namespace DAL.Workflow.Repositories
{
    public class ConfigParametersRepo
    {
        private readonly WorkflowContext _context;

        public ConfigParametersRepo(WorkflowContext context)
        {
            _context = context;
        }

        /// <summary>
        /// The stored value of a setting, or null when the key is missing.
        /// </summary>
        public object GetConfigParameterValueByKey(string configKey)
        {
            return _context.ConfigParameter.Where(p => p.ConfigKey == configKey).Select(p => p.ConfigValue).FirstOrDefault();
        }
    }
}
