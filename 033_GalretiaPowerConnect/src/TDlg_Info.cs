/*
 * Declares a form with a memo and a button, and makes sure the Info unit's static setup has run
 * before the form type is first used.
 */
namespace GalreTia.PowerConnect
{
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Vcl;

[Borland.Delphi.TUnitNameAttribute("GalreTia.PowerConnect.Info")]
public class TDlg_Info : TForm
{
    public TMemo Memo1;

    public TButton Button1;

    public TDlg_Info(Component AOwner)
        : base(AOwner)
    {
        return;
    }

    [Borland.Delphi.TIdentifierAttribute("CreateNew")]
    public TDlg_Info(Component AOwner, int Dummy = 0, [In] TCustomForm.__n0be0df517a220723ab663310 x = 0)
        : base(AOwner, Dummy, x)
    {
        return;
    }

    /// <summary>
    /// Runs once, before any constructor of the form; if Units.Info's initializer throws, this type
    /// cannot be used either.
    /// </summary>
    static TDlg_Info()
    {
        RuntimeHelpers.RunClassConstructor(typeof(Units.Info).TypeHandle);
        return;
    }
}
}
