/*
 * Keeps the injected configuration for subclasses, which build their data-access objects from it.
 */
using Microsoft.Extensions.Configuration;

namespace rPlanControl.bll
{
    public class BaseService
    {
        protected readonly IConfiguration _configuration;

        public BaseService(IConfiguration configuration)
        {
           
            _configuration = configuration;
        }
    }
}
