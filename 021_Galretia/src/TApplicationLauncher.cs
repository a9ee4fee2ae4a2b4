/*
 * Starts an external program through a System.Diagnostics.Process that is set up only when the
 * given file exists. If it does not, fProcess stays null, the property getters return false,
 * Execute returns -1 and ExecuteAndWait returns false. Execute starts the process and a second
 * thread that waits for it to exit and then raises OnTerminate. HideApp and SurpressKMPWarnings
 * edit the process StartInfo, so they must be set before Execute or ExecuteAndWait. Dispose kills
 * a child process that is still running.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
namespace GalreTia {
public partial class TApplicationLauncher : System.IDisposable {
  /// <summary>
  /// Null when the constructor's appPath did not exist; every member except MonitorProcess checks
  /// for that.
  /// </summary>
  internal Process fProcess;
  /// <summary>
  /// Holds a single handler, which is invoked on the monitor thread and not on the thread that
  /// called Execute.
  /// </summary>
  internal TNotifyEvent fOnTerminate;

  protected internal Boolean Disposed_;
  internal Boolean GetHidden(){
    Boolean result;
    if (fProcess != null) {
      result = fProcess.StartInfo.WindowStyle == ProcessWindowStyle.Hidden;
    } else {
      result = false;
    }
    return result;
  }

  internal void SetHidden(Boolean val){
    if (fProcess != null) {
      if (val) {
        fProcess.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
      } else {
        fProcess.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
      }
    }
  }

  internal Boolean GetSurpressKMPWarnings(){
    Boolean result;
    if (fProcess != null) {
      // Returns true only when the variable is exactly "off"; an empty or missing value gives
      // false.
      result = System.String.Equals(fProcess.StartInfo.EnvironmentVariables["KMP_WARNINGS"], "off");
    } else {
      result = false;
    }
    return result;
  }

  /// <summary>
  /// StartInfo environment variables are only passed when UseShellExecute is false, so enabling
  /// turns shell execution off. Disabling turns it back on and sets the variable to an empty string
  /// rather than removing it.
  /// </summary>
  internal void SetSurpressKMPWarnings(Boolean val){
    if (fProcess != null) {
      if (val) {
        fProcess.StartInfo.UseShellExecute = false;
        fProcess.StartInfo.EnvironmentVariables["KMP_WARNINGS"] = "off";
      } else {
        fProcess.StartInfo.UseShellExecute = true;
        fProcess.StartInfo.EnvironmentVariables["KMP_WARNINGS"] = "";
      }
    }
  }

  /// <summary>
  /// Runs on the thread started by Execute, which has already started fProcess. It blocks until the
  /// child exits and then calls the handler with a null sender.
  /// </summary>
  internal void MonitorProcess(){
    fProcess.WaitForExit();
    if (fOnTerminate != null) {
      fOnTerminate(null);
    }
  }

  /// <summary>
  /// WindowStyle starts as Normal, so HideApp reads false until it is set.
  /// </summary>
  public TApplicationLauncher(System.String appPath, System.String args){
    if (Borland.Vcl.Units.SysUtils.FileExists(appPath)) {
      fProcess = new Process();
      fProcess.StartInfo.FileName = appPath;
      fProcess.StartInfo.Arguments = args;
      fProcess.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
    }
  }

  public virtual void Dispose(){
    if (!Disposed_) {
      if (fProcess != null) {
        try {
          // HasExited throws InvalidOperationException when no process was ever started, which the
          // catch below absorbs.
          if (!fProcess.HasExited) {
            fProcess.Kill();
          }
        } catch (InvalidOperationException) {
          // No process was ever started, so there is nothing to end.
        }
      }
      // Setting the flag makes a second Dispose call do nothing.
      Disposed_ = true;
    }
  }

  public Int32 Execute(){
    Int32 result;
    if (fProcess != null) {
      fProcess.Start();
      // A new Thread is a foreground thread by default, so the monitor keeps waiting until the
      // child exits.
      System.Threading.Thread monitor = new System.Threading.Thread(new System.Threading.ThreadStart(MonitorProcess));
      monitor.Start();
      // Returns the operating-system id of the started process.
      result = fProcess.Id;
    } else {
      result = -1;
    }
    return result;
  }

  public Boolean ExecuteAndWait(){
    Boolean result;
    if (fProcess != null) {
      fProcess.Start();
      // Blocks the caller until exit; no monitor thread is started, so OnTerminate is not raised
      // on this path.
      fProcess.WaitForExit();
      result = true;
    } else {
      result = false;
    }
    return result;
  }

  [System.ComponentModel.Browsable(false)]
  public Boolean HideApp {
    get {
      Boolean result_ = GetHidden();
      return result_;
    }
    
    set {
      SetHidden(value);
    }
    
  }

  [System.ComponentModel.Browsable(false)]
  public Boolean SurpressKMPWarnings {
    get {
      Boolean result_ = GetSurpressKMPWarnings();
      return result_;
    }
    
    set {
      SetSurpressKMPWarnings(value);
    }
    
  }

  [MethodImpl(MethodImplOptions.Synchronized)]
  public TNotifyEvent get_OnTerminate(){
    TNotifyEvent result = fOnTerminate;
    return result;
  }

  [MethodImpl(MethodImplOptions.Synchronized)]
  public void set_OnTerminate(TNotifyEvent Value){
    fOnTerminate = Value;
  }

  /// <summary>
  /// Adding a handler replaces any existing one, because only one is kept. Removing clears the slot
  /// only when the same delegate is passed. Both accessors lock on the instance.
  /// </summary>
  [System.ComponentModel.Browsable(false)]
  public event TNotifyEvent OnTerminate {
  [MethodImpl(MethodImplOptions.Synchronized)]
    add{
      set_OnTerminate(value);
    }
  [MethodImpl(MethodImplOptions.Synchronized)]
    remove{
      if (fOnTerminate == value) {
        set_OnTerminate(null);
      }
    }
    
  }

  public void Free(){
    TObjectHelper.Free(this);
  }

  /// <summary>
  /// This and the members below forward to TObjectHelper, passing this instance or Self.
  /// </summary>
  public __na21253d601aa31a4612b438b ClassType(){
    return TObjectHelper.ClassType(this);
  }

  [TMethod(4u)]
  public static System.String ClassName(TApplicationLauncher.iv Self){
    return TObjectHelper.ClassName(Self);
  }

  [TMethod(4u)]
  public static System.Boolean ClassNameIs(TApplicationLauncher.iv Self, [In] System.String Name){
    return TObjectHelper.ClassNameIs(Self, Name);
  }

  [TMethod(4u)]
  public static __na21253d601aa31a4612b438b ClassParent(TApplicationLauncher.iv Self){
    return TObjectHelper.ClassParent(Self);
  }

  [TMethod(4u)]
  public static System.Type ClassInfo(TApplicationLauncher.iv Self){
    return TObjectHelper.ClassInfo(Self);
  }

  [TMethod(4u)]
  public static System.Boolean InheritsFrom(TApplicationLauncher.iv Self, __na21253d601aa31a4612b438b AClass){
    return TObjectHelper.InheritsFrom(Self, AClass);
  }

  [TMethod(4u)]
  public static System.Reflection.MemberInfo MethodAddress(TApplicationLauncher.iv Self, [In] System.String AName){
    return TObjectHelper.MethodAddress(Self, AName);
  }

  [TMethod(4u)]
  public static System.String MethodName(TApplicationLauncher.iv Self, System.Reflection.MemberInfo ACode){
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
