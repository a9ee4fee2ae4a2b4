using GalreTia.Units;

namespace Galretia.Units {
	/// <summary>
	/// This unit contains functionality to write an XML file in which the XSLT files are stored together with
	/// a HTML file that shows the results.
	/// </summary>
	public sealed class XMLForm {
	}
}
