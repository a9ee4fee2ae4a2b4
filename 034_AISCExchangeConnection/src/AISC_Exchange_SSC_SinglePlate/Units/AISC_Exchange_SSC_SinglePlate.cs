/*
 * Defines a sealed class whose single member is a static Initialization method with an empty body.
 * A call returns at once without touching any state, and the directives above only import
 * namespaces.
 */
using Borland.Vcl.Controls;
using Borland.Vcl.Forms;
using Borland.Vcl.Graphics;
using Borland.Vcl.Messages;
using GalreTia.Units;
using Galretia.PowerConnect;
using Galretia.Units;

using AISC_SSC_SinglePlate.Units;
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
		public static void Initialization()
		{
		}
	}
}
