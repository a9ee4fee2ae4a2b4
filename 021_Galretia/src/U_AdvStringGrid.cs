/*
 * Holds the helper types used by an advanced string grid. TEditKindCell ties an edit kind to a
 * column and row. TNewInplaceEdit is an in-place editor that takes the grid's edit font whenever
 * its contents are refreshed. TGridCheckBox, TGridButton, TGridImage and TGridLabel each keep a
 * reference to their grid and a cell, and InternalMove either places them on a cell rectangle or
 * hides them when that rectangle is empty. TLargeCell stores cell text with its position data and
 * forwards its object-model helpers to TObjectHelper.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Borland.Delphi;
using Borland.Vcl;


namespace Galretia     {
/// <summary>
/// Value record naming which edit kind applies at a given Col and Row.
/// </summary>
[StructLayout(LayoutKind.Auto)]
[Borland.Delphi.TUnitNameAttribute("Galretia.AdvStringGrid")]
public struct TEditKindCell
{
  public TEditKind EditKind;
  public int Col;
  public int Row;

/// <summary>
/// Forces the static initializer of the unit class Galretia.Units.AdvStringGrid to run before this
/// type is first used, so unit-level state is set up first. The other types in this file do the
/// same.
/// </summary>
static TEditKindCell()
{
  RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.AdvStringGrid).TypeHandle);
}


}


[Borland.Delphi.TUnitNameAttribute("Galretia.AdvStringGrid")]
public class TNewInplaceEdit : TInplaceEdit
{

  /// <summary>
  /// Adds nothing to the base key handling; it is overridden only so the hook is available here.
  /// </summary>
  protected internal override void KeyPress(ref char Key)
  {
    base.KeyPress(ref Key);
  }

   /// <summary>
   /// Exposes the base editor's grid so UpdateContents can reach the owning TAdvStringGrid.
   /// </summary>
   protected internal TCustomGrid Grid {[System.Diagnostics.DebuggerNonUserCode]get { TCustomGrid result = base.Grid; return result; } }


    /// <summary>
    /// Font, Color and Hint, along with their stored_ functions, only forward to the base editor
    /// members.
    /// </summary>
    protected internal new TFont  Font{ [System.Diagnostics.DebuggerNonUserCode] get { TFont result = base.Font; return result; } [System.Diagnostics.DebuggerNonUserCode] set { base.Font = value; } }


[System.Diagnostics.DebuggerNonUserCode]
protected internal bool stored_Font()
{
  bool result = base.stored_Font();
  return result;
}



   protected internal new TColor  Color{ [System.Diagnostics.DebuggerNonUserCode] get { TColor result = base.Color; return result; } [System.Diagnostics.DebuggerNonUserCode] set { base.Color = value; } }


[System.Diagnostics.DebuggerNonUserCode]
protected internal bool stored_Color()
{
  bool result = base.stored_Color();
  return result;
}



              protected internal new string  Hint{ [System.Diagnostics.DebuggerNonUserCode] get { string result = base.Hint; return result; } [System.Diagnostics.DebuggerNonUserCode] set { base.Hint = value; } }


[System.Diagnostics.DebuggerNonUserCode]
protected internal bool stored_Hint()
{
  bool result = base.stored_Hint();
  return result;
}

/// <summary>
/// Runs the base refresh first and then replaces the editor font with the grid's EditFont, so the
/// font holds even if the base refresh reset it. The cast assumes the owning grid is a
/// TAdvStringGrid; any other TCustomGrid makes the cast throw an InvalidCastException.
/// </summary>
protected internal override void UpdateContents()
{
  base.UpdateContents();
  Font.Assign(((TAdvStringGrid)Grid).EditFont);
}

  [System.Diagnostics.DebuggerNonUserCode]
public TNewInplaceEdit(Component AOwner) : base( AOwner)
{
}

static TNewInplaceEdit()
{
  RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.AdvStringGrid).TypeHandle);
}


}

[Borland.Delphi.TUnitNameAttribute("Galretia.AdvStringGrid")]
public class TGridCheckBox : TCheckBox
{
  /// <summary>
  /// Back-reference to the owning grid, used to hand focus back and forth; Col and Row record the
  /// cell the checkbox sits on.
  /// </summary>
  internal TAdvStringGrid Grid;
  internal int Col;
  internal int Row;

    /// <summary>
    /// Does nothing unless a window handle exists and the window is visible. If the checkbox held
    /// the focus, focus goes back to the grid's window so keyboard input stays in the grid.
    /// </summary>
    public void Hide()


{
  if (HandleAllocated()  &&  (Borland.Vcl.Units.Windows.IsWindowVisible(Handle) != (LongBool)0))
  {
    Invalidate();
    Borland.Vcl.Units.Windows.SetWindowPos(Handle, IntPtr.Zero, 0, 0, 0, 0, 140);
    if ( Focused())
      Borland.Vcl.Units.Windows.SetFocus(((TWinControl)Grid).Handle);
  }
}


    public void SetGrid( TAdvStringGrid Value)


{
  Grid = Value;
}


    /// <summary>
    /// An empty Loc means hide. Otherwise CreateHandle runs first because the visibility check and
    /// SetWindowPos both need Handle. Redraw is forced true unless the caller passed false and the
    /// window is already visible. A Loc of (10,20,60,40) places the control at 10,20 with size
    /// 50x20. If the grid has focus, focus moves onto the checkbox.
    /// </summary>
    public void InternalMove( Borland.Vcl.TRect Loc,  bool Redraw)


{
  int Flags;
  Borland.Vcl.TRect NewLoc;

  if (Borland.Vcl.Units.Windows.IsRectEmpty(ref Loc) != (LongBool)0)
    Hide();
  else
  {
    CreateHandle();
    if (! Redraw  &&  (Borland.Vcl.Units.Windows.IsWindowVisible(Handle) != (LongBool)0))
      Flags = 0;
    else
      Flags = 1;
    Redraw = (Flags != 0);
    Invalidate();
    Borland.Vcl.Units.Windows.SetWindowPos(Handle, IntPtr.Zero, Loc.Left, Loc.Top, Loc.Right - Loc.Left, Loc.Bottom - Loc.Top, 72);
    NewLoc = Borland.Vcl.Units.Types.Rect(2, 2, Loc.Right - Loc.Left - 2, Loc.Bottom - Loc.Top);
    if ( Redraw)
      Invalidate();
    if ( ((TWinControl)Grid).Focused())
      Borland.Vcl.Units.Windows.SetFocus(Handle);
  }
}

[System.Diagnostics.DebuggerNonUserCode]
public TGridCheckBox(Component AOwner) : base( AOwner)
{
}

static TGridCheckBox()
{
  RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.AdvStringGrid).TypeHandle);
}


}

[Borland.Delphi.TUnitNameAttribute("Galretia.AdvStringGrid")]
public class TGridButton : TButton
{
  /// <summary>
  /// Same grid back-reference and cell coordinates as TGridCheckBox.
  /// </summary>
  internal TAdvStringGrid Grid;
  internal int Col;
  internal int Row;

    /// <summary>
    /// Same hide logic as TGridCheckBox.Hide: it acts only on a visible window and gives focus back
    /// to the grid.
    /// </summary>
    public void Hide()


{
  if (HandleAllocated()  &&  (Borland.Vcl.Units.Windows.IsWindowVisible(Handle) != (LongBool)0))
  {
    Invalidate();
    Borland.Vcl.Units.Windows.SetWindowPos(Handle, IntPtr.Zero, 0, 0, 0, 0, 140);
    if ( Focused())
      Borland.Vcl.Units.Windows.SetFocus(((TWinControl)Grid).Handle);
  }
}


    public void SetGrid( TAdvStringGrid Value)


{
  Grid = Value;
}


    /// <summary>
    /// Same placement rules as TGridCheckBox.InternalMove: an empty rectangle hides the control,
    /// Redraw is forced unless the window is already visible, and focus follows the grid.
    /// </summary>
    public void InternalMove( Borland.Vcl.TRect Loc,  bool Redraw)


{
  int Flags;
  Borland.Vcl.TRect NewLoc;

  if (Borland.Vcl.Units.Windows.IsRectEmpty(ref Loc) != (LongBool)0)
    Hide();
  else
  {
    CreateHandle();
    if (! Redraw  &&  (Borland.Vcl.Units.Windows.IsWindowVisible(Handle) != (LongBool)0))
      Flags = 0;
    else
      Flags = 1;
    Redraw = (Flags != 0);
    Invalidate();
    Borland.Vcl.Units.Windows.SetWindowPos(Handle, IntPtr.Zero, Loc.Left, Loc.Top, Loc.Right - Loc.Left, Loc.Bottom - Loc.Top, 72);
    NewLoc = Borland.Vcl.Units.Types.Rect(2, 2, Loc.Right - Loc.Left - 2, Loc.Bottom - Loc.Top);
    if ( Redraw)
      Invalidate();
    if ( ((TWinControl)Grid).Focused())
      Borland.Vcl.Units.Windows.SetFocus(Handle);
  }
}

[System.Diagnostics.DebuggerNonUserCode]
public TGridButton(Component AOwner) : base( AOwner)
{
}

static TGridButton()
{
  RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.AdvStringGrid).TypeHandle);
}


}

[Borland.Delphi.TUnitNameAttribute("Galretia.AdvStringGrid")]
public class TGridImage : TImage
{
  internal TAdvStringGrid Grid;
  internal int Col;
  internal int Row;

    /// <summary>
    /// Works only through Visible and Invalidate and makes no window-handle calls.
    /// </summary>
    public void Hide()
{
  Visible = false;
  Invalidate();
}


    public void SetGrid( TAdvStringGrid Value)


{
  Grid = Value;
}


    /// <summary>
    /// Sets all four bounds from Loc, so (10,20,60,40) gives Left 10, Top 20, Width 50, Height 20.
    /// It repaints only when Redraw is true.
    /// </summary>
    public void InternalMove( Borland.Vcl.TRect Loc,  bool Redraw)


{
  if (Borland.Vcl.Units.Windows.IsRectEmpty(ref Loc) != (LongBool)0)
    Hide();
  else
  {
    Visible = true;
    Left = Loc.Left;
    Top = Loc.Top;
    Width = Loc.Right - Loc.Left;
    Height = Loc.Bottom - Loc.Top;
    if ( Redraw)
      Invalidate();
  }
}

[System.Diagnostics.DebuggerNonUserCode]
public TGridImage(Component AOwner) : base( AOwner)
{
}

static TGridImage()
{
  RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.AdvStringGrid).TypeHandle);
}


}

[Borland.Delphi.TUnitNameAttribute("Galretia.AdvStringGrid")]
public class TGridLabel : TLabel
{
  internal TAdvStringGrid Grid;
  internal int Col;
  internal int Row;

    /// <summary>
    /// Unlike the other helpers, this does not invalidate.
    /// </summary>
    public void Hide()
{
  Visible = false;
}


    public void SetGrid( TAdvStringGrid Value)


{
  Grid = Value;
}


    /// <summary>
    /// Only Left, Top and Height come from Loc, so Width is left unchanged. The label is always
    /// invalidated, whatever Redraw says.
    /// </summary>
    public void InternalMove( Borland.Vcl.TRect Loc,  bool Redraw)


{
  if (Borland.Vcl.Units.Windows.IsRectEmpty(ref Loc) != (LongBool)0)
    Visible = false;
  else
  {
    Visible = true;
    Left = Loc.Left;
    Top = Loc.Top;
    Height = Loc.Bottom - Loc.Top;
    Invalidate();
  }
}

[System.Diagnostics.DebuggerNonUserCode]
public TGridLabel(Component AOwner) : base( AOwner)
{
}

static TGridLabel()
{
  RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.AdvStringGrid).TypeHandle);
}


}

      /// <summary>
      /// Plain data holder: Text with a StartPos, the Col and Row it belongs to, and three Orig
      /// values, all public fields.
      /// </summary>
      [Borland.Delphi.TUnitNameAttribute("Galretia.AdvStringGrid")]
public class TLargeCell
   {
  public int OrigCol;
  public int OrigLength;
  public int OrigColWidth;
  public int Col;
  public int Row;
  public int StartPos;
  public string Text;

    /// <summary>
    /// Free and the class-level helpers below forward directly to TObjectHelper.
    /// </summary>
    public void Free()
{
  TObjectHelper.Free(this);
}


[return: TAliasType(typeof(__na21253d601aa31a4612b438b))]
public __na21253d601aa31a4612b438b ClassType()
{
  __na21253d601aa31a4612b438b result = TObjectHelper.ClassType(this);
  return result;
}


[TMethod(4)]
public static string ClassName(__na21253d601aa31a4612b438b Self)
{
  string result = TObjectHelper.ClassName(Self);
  return result;
}

        /// <summary>
        /// Leaves every field at its default: zero for the ints and null for Text.
        /// </summary>
        public TLargeCell()
   {
  }

[TMethod(4)]
public static bool ClassNameIs(__na21253d601aa31a4612b438b Self, [In] string Name)
{
  bool result = TObjectHelper.ClassNameIs(Self, Name);
  return result;
}

[TMethod(4)]
[return: TAliasType(typeof(__na21253d601aa31a4612b438b))]
public static __na21253d601aa31a4612b438b ClassParent(__na21253d601aa31a4612b438b Self)
{
  __na21253d601aa31a4612b438b result = TObjectHelper.ClassParent(Self);
  return result;
}

[TMethod(4)]
public static Type ClassInfo(__na21253d601aa31a4612b438b Self)
{
  Type result;
  result = TObjectHelper.ClassInfo(Self);
  return result;
}

[TMethod(4)]
public static bool InheritsFrom(__na21253d601aa31a4612b438b Self, __na21253d601aa31a4612b438b AClass)
{
  bool result = TObjectHelper.InheritsFrom(Self, AClass);
  return result;
}

[TMethod(4)]
public static MemberInfo MethodAddress(__na21253d601aa31a4612b438b Self, [In] string AName)
{
  MemberInfo result = TObjectHelper.MethodAddress(Self, AName);
  return result;
}

[TMethod(4)]
public static string MethodName(__na21253d601aa31a4612b438b Self, MemberInfo ACode)
{
  string result = TObjectHelper.MethodName(Self, ACode);
  return result;
}

public object FieldAddress(string AName)
{
  return TObjectHelper.FieldAddress(this,AName);
}


/// <summary>
/// Message dispatch is handed entirely to TObjectHelper.
/// </summary>
public void Dispatch(ref object Message)
{
  TObjectHelper.Dispatch(this, ref Message);
}
static TLargeCell()
{
  RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.AdvStringGrid).TypeHandle);
}


}
}
