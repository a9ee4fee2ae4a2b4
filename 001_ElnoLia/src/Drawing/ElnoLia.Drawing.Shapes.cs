using Borland.Delphi;
using Borland.Vcl;

namespace ElnoLia.Drawing
{
	/// <summary>
	/// Draws shapes on a System.Drawing surface.
	/// </summary>
	public partial class TShapeDrawer
	{
		internal System.Drawing.Graphics FGraphics;

		public TShapeDrawer(System.Drawing.Graphics sdGraphics)
		{
			FGraphics = sdGraphics;
		}
	}

	/// <summary>
	/// Canvas extension of the CanvasExt unit.
	/// </summary>
	[TClassHelper(typeof(TCanvas))]
	public class TCanvasExtension : TClassHelperBase
	{
	}

	/// <summary>
	/// PointF extension of the PointFExt unit.
	/// </summary>
	[TClassHelper(typeof(System.Drawing.PointF))]
	public class TPointFExt : TClassHelperBase
	{
	}
}
