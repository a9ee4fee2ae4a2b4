using System;
using System.Windows.Forms;
using PascalCompatible;
using Borland.Delphi;
using Borland.Delphi.Arrays;
using Borland.Delphi.Classes;
using Borland.Vcl;
using Borland.Vcl.Classes;
using Borland.Vcl.IB;
using Borland.Vcl.Buttons;
using Borland.Vcl.Dialogs;
using Borland.Vcl.Grids;
using Borland.Vcl.StdCtrls;
using Borland.Vcl.Controls;
using Borland.Vcl.Forms;
using Borland.Vcl.GraphicsClasses;
using Borland.Vcl.Graphics;
using Borland.Vcl.Messages;
using Borland.Vcl;
namespace Frm_Loads
{
	/// <summary>
	/// Load panel features. Their order may be relied on where features are indexed or compared.
	/// </summary>
	public enum EPanelFeature : byte
	{
		pfTemperature,
		pfSeismic,
		pfDynamic,
		pfWind,
		pfSnow,
		pfTrainLoads,
		pfFire,
		pfSelfWeightOrder
	}

	/// <summary>
	/// Kind of structure the wind generator targets.
	/// </summary>
	public enum EWindGeneratorType : byte
	{
		wgLightingColumns,
		wgFrames
	}

	//TOnIndexChanged is triggered when the index of the active frame is changed
	//This is used to automatically change ribbon tabs
	public delegate void TOnIndexChanged(int Index);

	/// <summary>
	/// Bussy is true while processing is running, and false when it ends.
	/// </summary>
	public delegate void TOnProcessing(bool Bussy);

	//TOnSizeChange is triggered when the size of the form is changed
	//This is used to optimize the ribbon tabs
	public delegate void TOnSizeChange(int newWidth, int newHeight);

}
