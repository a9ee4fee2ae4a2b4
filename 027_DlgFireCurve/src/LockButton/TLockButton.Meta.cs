namespace LockButton
{
	public partial class TLockButton
	{
		/// <summary>TLockButton's class reference (hm, its instance), which the unit registers.</summary>
		public class ce : Borland.Vcl.TSpeedButton.__nb6f97c0e7e9e7df0cf518e23
		{
			public static readonly ce hm = new ce();
			public ce()
			{
				FInstanceTypeHandle = typeof(TLockButton).TypeHandle;
				FClassParent = Borland.Vcl.TSpeedButton.__nb6f97c0e7e9e7df0cf518e23.__nb235c1e93c71e7796b98d39c;
			}
		}
	}
}
