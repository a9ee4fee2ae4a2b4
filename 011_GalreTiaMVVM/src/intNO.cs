/*
 * Closed NotifyObject types for int, Guid, double and string, each with a parameterless
 * constructor.
 */
namespace GalreTia.MVVM
{
    public class intNotifyObject : GalreTia.MVVM.NotifyObject<int> { }
    public class GuidNotifyObject : NotifyObject<System.Guid> { }
    public class doubleNotifyObject : NotifyObject<double> { }
    public class stringNotifyObject : NotifyObject<string> { }
}
