/*
 * Plain records: the display and connection state of one status item, and the set of colors a
 * status frame uses for its states.
 */
using Borland.Delphi;
using Borland.Vcl;


namespace FenbeBex.GUI
{
    [TUnitNameAttribute("FenbeBex.GUI.SystemStatus")]
    public struct RItemStatus
    {
        #region Interface
        public bool visible, enabled;
        public EConnectionResult result;
        public string description;
        #endregion
    }

    [TUnitNameAttribute("FenbeBex.GUI.SystemStatus")]
    public struct RStatusFrameColorTheme
    {
        #region Interface
        public TColor EMPTYCOLOR, VALIDCOLOR, BTNUPCOLOR, BTNDOWNCOLOR, OVERCOLOR, ENTERCOLOR, LEAVECOLOR;
        #endregion
    }
}
