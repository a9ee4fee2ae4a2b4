// Stand-in for Borland.Vcl.Messages of Delphi for .NET: message records, and the message queue that
// PostMessage fills and Application.ProcessMessages / ShowModal empty into the controls' message methods.
using System;
using System.Collections.Generic;

namespace Borland.Vcl
{
	/// <summary>A window message; Dispatch sends it to the [MessageMethod(Msg)] handler.</summary>
	public partial class TMessage
	{
		public int Msg; public IntPtr WParam, LParam, Result;
		public TMessage() { }
		public TMessage(int Msg, IntPtr WParam, IntPtr LParam) { this.Msg = Msg; this.WParam = WParam; this.LParam = LParam; }
		public TMessage(TMessage M) : this(M.Msg, M.WParam, M.LParam) { Result = M.Result; }
	}

	public partial class TWMNoParams : TMessage { public TWMNoParams() { } public TWMNoParams(TMessage M) : base(M) { } }

	public partial class TWMKey : TMessage
	{
		public TWMKey() { }
		public TWMKey(TMessage M) : base(M) { }
		public ushort CharCode { get => (ushort)WParam.ToInt64(); set => WParam = (IntPtr)value; }
	}

	public partial class TWMMouse : TMessage
	{
		public TWMMouse() { }
		public TWMMouse(TMessage M) : base(M) { }
		public short XPos => (short)(LParam.ToInt64() & 0xFFFF);
		public short YPos => (short)((LParam.ToInt64() >> 16) & 0xFFFF);
		public int Keys => (int)WParam.ToInt64();
	}

	public partial struct tagMSG
	{
		public IntPtr hwnd; public uint message; public IntPtr wParam, lParam; public uint time; public TPoint pt;
	}

	public static partial class THandleHelper
	{
		public static IntPtr op_Implicit(byte Value) => (IntPtr)Value;
		public static IntPtr op_Implicit(int Value) => (IntPtr)Value;
	}

	/// <summary>
	/// The stand-in's message queue. Window handles are numbers handed out by TWinControl.Handle;
	/// Post queues a message for one, Deliver (Application.ProcessMessages) hands each queued message to
	/// the Application.OnMessage hooks and then to the control's message methods, as the VCL loop does.
	/// </summary>
	public static partial class MessageQueue
	{
		static readonly Queue<tagMSG> Queue = new Queue<tagMSG>();
		internal static readonly Dictionary<IntPtr, TWinControl> Windows = new Dictionary<IntPtr, TWinControl>();
		internal static event TMessageEvent OnMessage;
		static int LastHandle = 0x100;

		internal static IntPtr NewHandle(TWinControl Control) { var h = (IntPtr)(++LastHandle); Windows[h] = Control; return h; }

		/// <summary>Queues the message when the handle belongs to a control; false otherwise (as PostMessage).</summary>
		public static bool Post(IntPtr hWnd, uint Msg, IntPtr WParam, IntPtr LParam)
		{
			if (!Windows.ContainsKey(hWnd)) return false;
			Queue.Enqueue(new tagMSG { hwnd = hWnd, message = Msg, wParam = WParam, lParam = LParam, time = (uint)Environment.TickCount });
			return true;
		}

		/// <summary>Delivers the queued messages, including those posted while delivering.</summary>
		public static void Deliver()
		{
			while (Queue.Count > 0)
			{
				var m = Queue.Dequeue();
				bool handled = false;
				OnMessage?.Invoke(ref m, ref handled);
				if (!handled && Windows.TryGetValue(m.hwnd, out var c))
					c.Perform((int)m.message, m.wParam, m.lParam);
			}
		}
	}
}
