// TBDTaalBox's and TGlobalVariables' class references under the names 024 gives them, and GetString
// as 024 calls it without the class reference.
namespace Galretia
{
  public partial class TBDTaalBox
  {
    public static string GetString(int Number) => GetString(Meta.Instance, Number);
    public static class TLangageTexts { public static Meta MaterialLibrary => Meta.Instance; }
    public static class snl { public static Meta Settings => Meta.Instance; }
    public static class TLocal { public static Meta CurrentCulture => Meta.Instance; }
    public static class TTaalGroep { public static Meta tgSplash => Meta.Instance; }
  }
}

namespace GalreTia
{
  public partial class TGlobalVariables
  {
    public static class TLanguageModule { public static Meta MaterialLibrary => Meta.Instance; }
    public static class cultures { public static Meta en => Meta.Instance; }
  }

  public static class TLocal { public static TGlobalVariables.Meta CurrentCulture => TGlobalVariables.Meta.Instance; }
}
