// Stand-in for the VCL units of image lists, tool windows, application events, check list boxes,
// value list editors and action lists: unit classes whose class constructors 024's units run.
namespace Borland.Vcl.Units
{
	public sealed partial class ImgList { }
	public sealed partial class ToolWin { }
	public sealed partial class AppEvnts { }
	public sealed partial class CheckLst { }
	public sealed partial class ValEdit { }
	public sealed partial class ActnList { }
}
