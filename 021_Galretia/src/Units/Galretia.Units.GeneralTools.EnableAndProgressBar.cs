using Borland.Vcl;

namespace Galretia.Units
{
	public sealed partial class GeneralTools
	{
		/// <summary>Enables or disables a control and every control inside it.</summary>
		public static void EnableDisable(TControl Control, bool Value)
		{
			Control.Enabled = Value;
			if (Control is TWinControl container)
				for (int i = 0; i < container.ControlCount; i++) EnableDisable(container.get_Controls(i), Value);
		}

		/// <summary>Gives a progress bar the system's default bar colour (PBM_SETBARCOLOR with CLR_DEFAULT).</summary>
		public static void SetDefaultColorProgressBar(TProgressBar ProgressBar) =>
			ProgressBar.Perform(0x0409, System.IntPtr.Zero, new System.IntPtr(unchecked((int)0xFF000000)));
	}
}
