/*
 * Combines instance creation and contract behavior, bound to one service type.
 */
using System;
using System.ServiceModel.Dispatcher;
using System.ServiceModel.Description;

namespace GalreTia.WCF
{
    public interface IInstanceProviderBehavior : IInstanceProvider, IContractBehavior
    {
        Type ServiceType { get; }
    }
}
