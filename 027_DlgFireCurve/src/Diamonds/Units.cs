// Units of the suite's main program (not in the repository) that 027's dialogs start or call:
// declared with the members the dialogs use.
namespace Diamonds.Units
{
	public sealed partial class Seismic { }
	public sealed partial class EnumeratedLists { }
	public sealed partial class PrinterTools { }
	public sealed partial class CustomArrays { }
	public sealed partial class TypeDefinition { }
	public sealed partial class GraphicTools { }
	public sealed partial class FireResults { }
	public sealed partial class BSpline { }
	public sealed partial class ScaleInfo { }
	public sealed partial class DrawingParameters { }
	public sealed partial class XYFunctionCollection { }
	public sealed partial class TimeVariation { }
	public sealed partial class INIOp { }
	public sealed partial class ColorTool { }
	public sealed partial class FireCurves { }
	public sealed partial class Fire { }
	public sealed partial class MainInterface { }
}
