using System;
using Borland.Vcl;

namespace GalreTia
{
    /// <summary>What a posted error message (1037) hands to TErrorbox.OnError: an exception and an optional message.</summary>
    public class TErrorBoxParameters
    {
        public Exception E;
        public string customMsg = "";
    }

    /// <summary>What a posted error message hands to TErrorbox.OnError for a list of errors (TErrorbox.Show's arguments).</summary>
    public class TExtendedErrorBoxParameters
    {
        public TErrorList EL;
        public string GeneralMsg = "", SubHeader = "", SpacingChar = "\r\n", Msg = "";
        public TMsgDlgButtons btns = (TMsgDlgButtons)(1 << (int)TMsgDlgBtn.mbOK);
    }
}
