/*
 * Plain value records for the custom-function view model: one says whether a function is valid and
 * why, the other describes a branch by its type, a single value and X and Y arrays. Each struct's
 * static constructor forces the CustomFunctionVM unit class to initialise first.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl.Classes;
using Borland.Delphi.Classes;
using Taalbox;
using DiamondsDeclarations;
using GalreTiaServiceLibrary;
using CustomFunctionUnit;
using CustomFunctionGalreTiaDeclarations;
namespace CustomFunctionVM
{
  [TUnitName("CustomFunctionVM")]
  [StructLayout(LayoutKind.Auto)]
  public struct TFunctionValidation
  {
    public Boolean Valid;
    public String Reason;
    static TFunctionValidation()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CustomFunctionVM.Units.CustomFunctionVM).TypeHandle);
    }
  }

  [TUnitName("CustomFunctionVM")]
  [StructLayout(LayoutKind.Auto)]
  public struct TBranchInformation
  {
    public EBranchType BranchType;
    public Double Value;
    /// <summary>
    /// XValues and YValues are separate arrays, and nothing here keeps their lengths equal.
    /// </summary>
    public Double[] XValues;
    public Double[] YValues;
    static TBranchInformation()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CustomFunctionVM.Units.CustomFunctionVM).TypeHandle);
    }
  }
}
