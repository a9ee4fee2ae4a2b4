/*
 * Extends the popup list's window procedure so that certain window messages are also sent to the
 * main form under its own message numbers, with their WParam and LParam; base.WndProc still
 * handles every message afterwards.
 */
using System;
using Borland.Vcl;
using Borland.Vcl.Units;
using static Diamonds.Units.MainInterface;

namespace PopupListEx
{
	internal partial class TPopupListEx : TPopupList
	{
		protected override void WndProc(ref TMessage Message)
		{
			switch (Message.Msg)
			{
				case 529:
					PerformMessageEx(46058, Message);
					break;
				case 530:
					PerformMessageEx(46059, Message);
					break;
				case 287:
					var MsgRec = (TWMMenuSelect)Message;
					if ((MsgRec.Menu == IntPtr.Zero) && (MsgRec.MenuFlag == 65535))
						PerformMessageEx(46057, Message);
					break;
			}
			base.WndProc(ref Message);
		}

		internal void PerformMessageEx(int cm_msg, TMessage msg)
		{
			((TForm)MainFormInterface).Perform((uint)cm_msg, msg.WParam, msg.LParam);
		}

		public TPopupListEx() { }
	}
}
