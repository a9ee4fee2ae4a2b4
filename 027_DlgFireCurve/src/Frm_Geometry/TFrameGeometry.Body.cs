using System.ComponentModel;

namespace Frm_Geometry
{
	/// <summary>The geometry frame: the constructor its metaclass calls.</summary>
	public partial class TFrameGeometry
	{
		public TFrameGeometry(Component AOwner) : base(AOwner) { }
	}
}
