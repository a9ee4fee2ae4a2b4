using Borland.Vcl;


namespace FenbeBex.GUI
{
    /// <summary>
    /// Panel that holds controls.
    /// </summary>
    public class TControlPanel : TPanel
    {
        public TControlPanel(System.ComponentModel.Component AOwner) : base(AOwner) { }

        /// <summary>Raised when a control is put into or taken out of the panel.</summary>
        public event TNotifyEvent OnControlListChanged;

        protected internal override void ControlListChange(TControl Control, bool Inserting) => OnControlListChanged?.Invoke(this);
    }
    /// <summary>
    /// Panel used to show advanced content.
    /// </summary>
    public partial class TAdvancedPanel : TPanel
   {
   }
}
