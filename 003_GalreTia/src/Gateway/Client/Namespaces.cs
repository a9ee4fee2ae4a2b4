// Namespaces that files of the gateway client import but that hold no types the client uses.
namespace GalreTia.Gateway.Client.Result { }
namespace GalreTia.Gateway.Core.Contracts.OnlineChecking { }
namespace GalreTia.Gateway.Core.Contracts.Versioning { }
namespace GalreTia.Gateway.Core.Operations { }
namespace GalreTia.Gateway.Core.Reporting { }
namespace GalreTia.UBSM.Asserts { }
namespace GalreTia.UBSM.Client { }
namespace GalreTia.Instrumentation.Contracts { }
