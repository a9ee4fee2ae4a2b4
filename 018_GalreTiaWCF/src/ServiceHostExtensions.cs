/*
 * Attaches an instance-provider behavior to the endpoints of a host, but only when the host serves
 * the behavior's own service type.
 */
using System.ServiceModel;

namespace GalreTia.WCF
{
    public static class ServiceHostExtensions
    {
        public static void ConfigureInstanceProviderBehavior(this ServiceHost host, IInstanceProviderBehavior behavior)
        {
            // A host for another service type is skipped silently, so no endpoint changes.
            if (host.Description.ServiceType != behavior.ServiceType)
            {
                return;
            }

            foreach (var endpoint in host.Description.Endpoints)
            {
                // Only contracts the service type implements receive the behavior.
                if (endpoint.Contract.ContractType.IsAssignableFrom(behavior.ServiceType))
                {
                    endpoint.Contract.Behaviors.Add(behavior);
                }
            }
        }
    }
}
