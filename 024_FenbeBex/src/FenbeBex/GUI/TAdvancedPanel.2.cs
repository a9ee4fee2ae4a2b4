using Borland.Vcl;


namespace FenbeBex.GUI
{
    /// <summary>
    /// Panel that holds controls.
    /// </summary>
    public class TControlPanel : TPanel
    {
        public TControlPanel(System.ComponentModel.Component AOwner) : base(AOwner) { }
    }
    /// <summary>
    /// Panel used to show advanced content.
    /// </summary>
    public partial class TAdvancedPanel : TPanel
   {
   }
}
