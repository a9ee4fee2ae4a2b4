using System;
using System.Globalization;
using System.Reflection;
using System.Resources;

namespace GalreTia.MVVM
{
  
  /// <summary>
  /// Allow specification of a description attribute in various languages.
  /// The key to the description can be specified as well.
  /// </summary>
  [AttributeUsage(AttributeTargets.Field)]
  public class LocalizedDescription : System.Attribute
  {
    /// <summary>
    /// Key to the description in a translation table.
    /// </summary>
    private string _key;
    /// <summary>
    /// Type to a resource table including a translation table.
    /// </summary>
    private Type _restype;

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="key">Key to translation table of the description.</param>
    /// <param name="resourcestype">Type to resource class.</param>
    public LocalizedDescription(string key, Type resourcestype)
    {
      this._key = key;
      this._restype = resourcestype;
    }

    /// <summary>
    /// Return the value of a resource member of the resource table.
    /// </summary>
    /// <typeparam name="T">Type of the value.</typeparam>
    /// <param name="memberName">Name of the member.</param>
    /// <returns>Value of the member.</returns>
    private T GetValueMember<T>(string memberName) where T:class
    {
      // The resource type must expose a static property with this name, such as the generated
      // ResourceManager or Culture; it is read through reflection with no instance.
      object r = _restype.InvokeMember(memberName, 
                                  BindingFlags.Static|
                                  BindingFlags.Public |
                                  BindingFlags.NonPublic | 
                                  BindingFlags.GetProperty, 
                                  null, null, new object[] {});
      // A value of another type comes back as null, so callers treat it like a missing member.
      return (r as T);
    }

    /// <summary>
    /// Return the description in the current UI culture.
    /// Use to resource manager value member and key. 
    /// </summary>
    /// <returns>Description for a current UI culture.</returns>
    private string GetLocalizedString(string cultureName = null)
    {
      string result = string.Empty;

      // Check if the _ResourceType property is not null and if the key is not empty.
      if (_restype==null || string.IsNullOrEmpty(_key))
      {
        // A missing type or key yields an empty string rather than null.
        return result;
      }

      // Get a resource manager fron the generic resource class.
      ResourceManager _resMan = GetValueMember<ResourceManager>("ResourceManager");
      if (_resMan== null)
        return result;

      // Ask the resource manager for the value using the current UI culture info...
      CultureInfo CultureInfo = GetCurrentUICulture(cultureName);
      // GetString returns null, not empty, when the key exists in no culture, including the
      // neutral fallback.
      return _resMan.GetString(_key, CultureInfo);
    }

    /// <summary>
    /// Returns the current UI Culture info.
    /// </summary>
    /// <param name="cultureName">Name of the current UI Culture info).</param>
    /// <returns>Current UI Culture info.</returns>
    private CultureInfo GetCurrentUICulture(string cultureName)
    {
      if (string.IsNullOrEmpty(cultureName))
        return GetValueMember<CultureInfo>("Culture") ?? CultureInfo.CurrentUICulture;

      // An explicit name overrides the resource class's Culture; an unknown name makes the
      // CultureInfo constructor throw.
      return new CultureInfo(cultureName);
    }

    /// <summary>
    /// Get the description in the current UI culture.
    /// </summary>
    public string LocalizedString
    {
      get { return GetLocalizedString(); }
    }

    /// <summary>
    /// Get the description in a specified UI culture.
    /// </summary>
    /// <param name="cultureName">Name of the UI culture.</param>
    /// <returns></returns>
    public string GetDescriptionForGivenCulture(string cultureName)
    {
      return GetLocalizedString(cultureName);
    }
  }
}
