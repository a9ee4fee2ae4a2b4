/*
 * Shows a list of text lines to the user in a modal info dialog. ShowFormInfo builds a TDlg_Info
 * owned by the global Application object and appends each given string to its Memo1 lines in
 * order. It then shows the dialog modally and frees it afterwards, whether or not an exception
 * occurs. The static constructor runs eleven VCL unit class constructors in the listed order
 * before Initialize.
 */
using System.Runtime.CompilerServices;
using FenbeBex.Units;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Graphics;
using Borland.Vcl.StdCtrls;
using GalreTia.Units;
using GalreTia.PowerConnect;

namespace GalreTia.PowerConnect.Units
{
    public sealed class Info
    {
        static Info()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Messages).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Variants).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
            Initialize();
        }

        /// <summary>
        /// Callers may pass strings one by one or as an array. A call with no arguments gives an
        /// empty array, so the dialog opens with an empty memo.
        /// </summary>
        public static void ShowFormInfo(params string[] Lines)
        {
            if (Lines != null)
            {
                // Because .NET passes class types (re: strings, arrays, classes) by reference,
                // which differs from Delphi's default value-copy semantics, we manually clone the
                // input array.
                Lines = (string[])Lines.Clone();
            }
            
            // Passing Application as owner ties the dialog to the application's lifetime, but the
            // finally block below releases it right away.
            TDlg_Info Dlg_Info = new TDlg_Info(Borland.Vcl.Units.Forms.Application);
            try
            {
                // The upper bound is computed once, and a null array gives -1, so no iteration
                // runs. For example, ShowFormInfo("a", "b") gives _ub = 1 and adds "a", then "b".
                for (int _I = 0, _ub = (Lines != null ? Lines.Length : 0) - 1; _I <= _ub; _I++)
                {
                    Dlg_Info.Memo1.Lines.Add(Lines[_I]);
                }
                // ShowModal blocks until the user closes the dialog, so ShowFormInfo returns only
                // after that.
                Dlg_Info.ShowModal();
            }
            finally
            {
                // Free sits in finally so the dialog is released even if adding a line or showing
                // the form throws.
                Dlg_Info.Free();
            }
        }

        /// <summary>
        /// Called from the static constructor after the eleven VCL units are initialized.
        /// </summary>
        public static void Initialize()
        {
            
        }

        /// <summary>
        /// A static variables class containing non-dynamic class state information for the
        /// respective type.
        ///  </summary>
        private static class InfoDll
        {
            private static TDlg_Info TDlg_Info;
            
        }
    }
}
