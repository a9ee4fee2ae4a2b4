/*
 * Declares a three-method contract: Setup takes a TAdvancedParametersCommon, SetEnabled takes a
 * bool, and UpdateGUI takes no arguments; none returns a value.
 */
using System.CodeDom.Compiler;
using Borland.Delphi;
using Borland.Delphi.Classes;
using Borland.Delphi.SysUtils;
using Borland.Vcl;
using Borland.Vcl.Units;
namespace AdvancedParameters
{
	[Borland.Delphi.TUnitNameAttribute("AdvancedParameters")]
	public interface IAdvancedParamaterGUI
	{
		
		void UpdateGUI();
		
		void Setup(TAdvancedParametersCommon common);
		
		void SetEnabled(bool value);
	}
}
