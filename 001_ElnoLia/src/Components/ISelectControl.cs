/*
 * Declares what a selectable control exposes beyond IControl: a read-write selection flag, a
 * write-only highlight, and SC-prefixed top, height, alignment, margin flag and parent.
 */
using Borland.Delphi;
using Borland.Vcl;

////////////////////////////////////////////////////////////////////////////////
//
//  Unit:           ElnoLia.Components.SelectControlInterface.pas
//  Description:    選択コントロールインターフェース
//
////////////////////////////////////////////////////////////////////////////////
namespace ElnoLia.Components
{
    /// <summary>
    /// ISelectControl
    /// </summary>
	[Borland.Delphi.TUnitName("ElnoLia.Components.SelectControlInterface")]
	public interface ISelectControl: IControl
	{
		/// <summary>
		/// Browsable(false) keeps each of these properties out of the designer's property list, so
		/// they are set from code only.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		bool Selected
		{
			get;
			set;
		}

		/// <summary>
		/// Highlighted has only a setter, so code holding just this interface can turn highlighting
		/// on or off but cannot read it back.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		bool Highlighted
		{
			set;
		}

		[System.ComponentModel.Browsable(false)]
		int SCTop
		{
			get;
			set;
		}

		[System.ComponentModel.Browsable(false)]
		int SCHeight
		{
			get;
			set;
		}

		/// <summary>
		/// SCAlign and SCAlignWithMargins are write-only as well, while SCTop, SCHeight and
		/// SCParent can also be read.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		Borland.Vcl.TAlign SCAlign
		{
			set;
		}

		[System.ComponentModel.Browsable(false)]
		bool SCAlignWithMargins
		{
			set;
		}

		[System.ComponentModel.Browsable(false)]
		Borland.Vcl.TWinControl SCParent
		{
			get;
			set;
		}
	}
}
