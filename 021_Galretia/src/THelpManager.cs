/*
 * Takes over the application's help requests and answers them by running hh.exe from the Windows
 * directory. The constructor installs ApplicationHelp as Application.OnHelp. On commands 1 and 8,
 * ApplicationHelp frees the previous launcher and starts a new one for the requested context.
 * Dispose frees the last launcher.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
namespace GalreTia {
public partial class THelpManager : System.IDisposable {
  /// <summary>
  /// Holds the launcher for the latest help request; it is null until the first one.
  /// </summary>
  internal TApplicationLauncher fHelpLauncher;

  protected internal Boolean Disposed_;
  internal Boolean ApplicationHelp(UInt16 Command, System.Object Data, ref Boolean CallHelp){
    // CallHelp is always set false and the result is always true, even for commands this method
    // ignores.
    CallHelp = false;
    System.Text.StringBuilder S;
    THelpContext Context;
    Boolean result = true;
    if ((1 == Command) || (8 == Command)) {
      // Frees the launcher from an earlier request before it is replaced.
      fHelpLauncher?.Free();
      S = new System.Text.StringBuilder(260);
      // Fills S with the Windows directory, using a 260-character buffer.
      Borland.Vcl.Units.Windows.GetWindowsDirectory(S, 260u);
      Context = (THelpContext)Data;
      // Context 0 opens the Introduction page inside Application.HelpFile. Any other value, such
      // as 42, gives the arguments "-mapid 42 " followed by the help file name.
      if (0 == (Int32)Context) {
        fHelpLauncher = new TApplicationLauncher($"{S.ToString()}\\\\hh.exe", $"{Borland.Vcl.Units.Forms.Application.HelpFile}::/1 Introduction/Introduction.htm");
      } else {
        fHelpLauncher = new TApplicationLauncher($"{S.ToString()}\\\\hh.exe", Borland.Vcl.Units.SysUtils.Format("-mapid %d %s", new System.Object[] {Context, Borland.Vcl.Units.Forms.Application.HelpFile}));
      }
      // If hh.exe is not found, the launcher has no process, Execute returns -1 and nothing is
      // shown.
      fHelpLauncher.Execute();
    }
    return result;
  }

  public THelpManager(){
    // Replaces any handler already assigned to Application.OnHelp.
    Borland.Vcl.Units.Forms.Application.OnHelp = new THelpEvent(ApplicationHelp);
  }

  public virtual void Dispose(){
    if (!Disposed_) {
      fHelpLauncher?.Free();
      Disposed_ = true;
    }
  }

  public void Free(){
    TObjectHelper.Free(this);
  }

  public __na21253d601aa31a4612b438b ClassType(){
    return TObjectHelper.ClassType(this);
  }

  [TMethod(4u)]
  public static System.String ClassName(THelpManager.iw Self){
    return TObjectHelper.ClassName(Self);
  }

  [TMethod(4u)]
  public static System.Boolean ClassNameIs(THelpManager.iw Self, [In] System.String Name){
    return TObjectHelper.ClassNameIs(Self, Name);
  }

  [TMethod(4u)]
  public static __na21253d601aa31a4612b438b ClassParent(THelpManager.iw Self){
    return TObjectHelper.ClassParent(Self);
  }

  [TMethod(4u)]
  public static System.Type ClassInfo(THelpManager.iw Self){
    return TObjectHelper.ClassInfo(Self);
  }

  [TMethod(4u)]
  public static System.Boolean InheritsFrom(THelpManager.iw Self, __na21253d601aa31a4612b438b AClass){
    return TObjectHelper.InheritsFrom(Self, AClass);
  }

  [TMethod(4u)]
  public static System.Reflection.MemberInfo MethodAddress(THelpManager.iw Self, [In] System.String AName){
    return TObjectHelper.MethodAddress(Self, AName);
  }

  [TMethod(4u)]
  public static System.String MethodName(THelpManager.iw Self, System.Reflection.MemberInfo ACode){
    return TObjectHelper.MethodName(Self, ACode);
  }

  public System.Object FieldAddress([In] System.String AName){
    return TObjectHelper.FieldAddress(this, AName);
  }

  public void Dispatch(ref System.Object Message){
    TObjectHelper.Dispatch(this, ref Message);
  }
}

}
