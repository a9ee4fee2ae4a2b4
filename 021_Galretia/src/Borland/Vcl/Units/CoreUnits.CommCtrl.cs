namespace Borland.Vcl.Units {
/// <summary>
/// Empty holder kept so code referring to this unit still resolves.
/// </summary>
internal sealed partial class CommCtrl {
}

}
