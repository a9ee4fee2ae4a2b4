using System;
using System.ComponentModel;
using Borland.Delphi;
using LangUtils;
namespace Language
{
	//<summary>
	//Event when a string is found
	//</summary>
	//Text: found text
	[TUnitName("Language")]
	public delegate void TOnFindStringEvent(object Sender, int Index, ref string Text);

	//<summary>
	//Event when a component is translated
	//</summary>
	//Comp: the component translated
	//Text: the translated text
	[TUnitName("Language")]
	public delegate void TOnTranslateComponentEvent(object Sender, Component Comp, string Kind, ref string Text);

	//<summary>
	//Event when a new component is processed
	//</summary>
	[TUnitName("Language")]
	public delegate void TOnProcessNewComponentEvent(object Sender, Component Comp);

	//<summary>
	//Event when a form has been translated
	//</summary>
	//FormName: the form's name that has been translated
	[TUnitName("Language")]
	public delegate void TOnFormTranslated(object Sender, string FormName);
} //namespace Language
