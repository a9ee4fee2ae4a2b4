/*
 * Closes the generic NotifyObject over int, Guid, double and string, giving each a named type with
 * a parameterless constructor.
 */
using System;

namespace GalreTia.Gateway.Client
{
   public class intDataObject : NotifyObject<int>
   { public intDataObject() { } }
   public class GuidDataObject : NotifyObject<Guid>
   { public GuidDataObject() { } }
   public class doubleDataObject : NotifyObject<double>
   { public doubleDataObject() { } }
   public class stringDataObject : NotifyObject<string>
   { public stringDataObject() { } }
}//end namespace
