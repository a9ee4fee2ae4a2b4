/*
 * Holds the Meta object for TShapeDrawer, a plain class drawn over a System.Drawing.Graphics. The
 * Meta class derives from __na21253d601aa31a4612b438b, sets no parent, builds its Instance in the
 * static constructor and then runs TShapeDrawer's class constructor. Creation takes a Graphics
 * rather than an owner.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;

////////////////////////////////////////////////////////////////////////////////
//
//  Unit:           ElnoLia.Drawing.Shapes.cs
//  Description:    図形描画処理ユニット
//
////////////////////////////////////////////////////////////////////////////////

#pragma warning disable 1591

namespace ElnoLia.Drawing
{
    /// <summary>
    /// TShapeDrawer
    /// </summary>
	[Borland.Delphi.TUnitName("ElnoLia.Drawing.Shapes")]
	public partial class TShapeDrawer
	{
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public class TShapeDrawerMeta: __na21253d601aa31a4612b438b
		{
			public static TShapeDrawerMeta Instance;

			public TShapeDrawerMeta()
			{
				// Only the type handle is recorded, since this Meta class has no parent to link.
				this.FInstanceTypeHandle = typeof(ElnoLia.Drawing.TShapeDrawer).TypeHandle;
			}

			static TShapeDrawerMeta()
			{
				ElnoLia.Drawing.TShapeDrawer.TShapeDrawerMeta.Instance = new TShapeDrawer.TShapeDrawerMeta();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ElnoLia.Drawing.TShapeDrawer).TypeHandle);
			}

			/// <summary>
			/// sdGraphics is passed to the TShapeDrawer constructor unchecked, so a null here
			/// reaches that constructor as is; each call builds a new drawer.
			/// </summary>
			public virtual object CreateInstance(System.Drawing.Graphics sdGraphics)
			{
				object __result = default(object);
				__result = new TShapeDrawer(sdGraphics);
				return __result;
			}
		}
	}
}

#pragma warning restore 1591
