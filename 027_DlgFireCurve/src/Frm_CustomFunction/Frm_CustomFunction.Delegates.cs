/*
 * Callback types: a bare data-changed notice and a pass/fail input check.
 */
using Borland.Delphi;
using Borland.Vcl;
namespace Frm_CustomFunction
{
	public delegate void TOnDataChanged();

	public delegate void TOnInputCheck(bool InputOk);

}
