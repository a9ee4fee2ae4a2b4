/*
 * Check box that reports a left-button double-click: the WM_LBUTTONDBLCLK message handler calls
 * the stored OnDoubleClick handler, if one is set.
 */
namespace DblClickCheckBox
{
    public partial class TDblClickCheckBox : Borland.Vcl.TCheckBox
    {

        /// <summary>
        /// Holds one handler only. Adding a handler through the event replaces the previous one,
        /// and removing clears it only when the same delegate is passed.
        /// </summary>
        internal Borland.Vcl.TNotifyEvent FOnDoubleClick;

        public TDblClickCheckBox(System.ComponentModel.Component AOwner) : base(AOwner)
        {
        }

        [Borland.Delphi.MessageMethod(Borland.Vcl.Units.Messages.WM_LBUTTONDBLCLK)]
		public virtual void WMLButtonDblClk(ref Borland.Vcl.TWMMouse Message)
		{
			if (FOnDoubleClick != null)
			{
				FOnDoubleClick(this);
			}
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Borland.Vcl.TNotifyEvent get_OnDoubleClick()
        {
            return FOnDoubleClick;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnDoubleClick(Borland.Vcl.TNotifyEvent Value)
        {
            FOnDoubleClick = Value;
        }

        /// <summary>
        /// Both event accessors go through the synchronized getter and setter, so FOnDoubleClick is
        /// the single store for the handler.
        /// </summary>
        public event Borland.Vcl.TNotifyEvent OnDoubleClick
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { set_OnDoubleClick(value); }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { if (FOnDoubleClick == value) set_OnDoubleClick(null); }
        }
    }
}
