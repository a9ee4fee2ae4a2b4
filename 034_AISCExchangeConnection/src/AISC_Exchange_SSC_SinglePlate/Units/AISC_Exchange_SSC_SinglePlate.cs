using Borland.Vcl.Controls;
using Borland.Vcl.Forms;
using Borland.Vcl.Graphics;
using Borland.Vcl.Messages;
using GalreTia.Units;
using Galretia.PowerConnect;
using Galretia.Units;
using AISC_Exchange_Connection.Units;

using AISC_SSC_SinglePlate.Units;
using Galretia.Types;
using PCDecl.Basic.Units;
using Galretia.Structures;
using GalreTia.Units.UStandardSection.UtilityRoutines;
using USeItemData;
using GalreTia.Controls.GradingList;
using Dlg_ErrorBox;
using Borland.Delphi.Units;
using Borland.Vcl.Units;
using AISC_BoltGroup.Units;
using AISC_CommonClasses.Units;
using AISC_SSC.Units;
using AISC_CoppedBeam.Units;
using AISC_Column.Units;
using Borland.Delphi.System;

namespace AISC_Exchange_SSC_SinglePlate.Units
{
	public sealed class AISC_Exchange_SSC_SinglePlate
	{
		/// <summary>
		/// Empty hook. The many imported units are not used in this class, and calling it has no
		/// effect.
		/// </summary>
		public static void Initialization()
		{
		}
	}
}
