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
	}

	public partial struct tagMSG
	{
		public IntPtr hwnd; public uint message; public IntPtr wParam, lParam; public uint time;
	}

	public static partial class THandleHelper
	{
		public static IntPtr op_Implicit(byte Value) => (IntPtr)Value;
	}

	/// <summary>
	/// The stand-in's message queues. Window handles are numbers handed out by TWinControl.Handle; as in
	/// Windows, each thread has its own queue and a message posted to a window goes to the queue of the
	/// thread that created it. Post queues a message, Deliver (Application.ProcessMessages) hands each
	/// message of the calling thread's queue to the Application.OnMessage hooks and then to the control's
	/// message methods, as the VCL loop does.
	/// </summary>
	public static class MessageQueue
	{
		[ThreadStatic] static Queue<tagMSG> ThreadQueue;
		static Queue<tagMSG> Current => ThreadQueue ?? (ThreadQueue = new Queue<tagMSG>());
		static readonly Dictionary<IntPtr, KeyValuePair<TWinControl, Queue<tagMSG>>> Windows = new Dictionary<IntPtr, KeyValuePair<TWinControl, Queue<tagMSG>>>();
		internal static event TMessageEvent OnMessage;
		static int LastHandle = 0x100;

		internal static IntPtr NewHandle(TWinControl Control)
		{
			var h = (IntPtr)global::System.Threading.Interlocked.Increment(ref LastHandle);
			lock (Windows) Windows[h] = new KeyValuePair<TWinControl, Queue<tagMSG>>(Control, Current);
			return h;
		}

		internal static void Remove(IntPtr hWnd) { lock (Windows) Windows.Remove(hWnd); }

		internal static TWinControl Find(IntPtr hWnd) { lock (Windows) return Windows.TryGetValue(hWnd, out var w) ? w.Key : null; }

		/// <summary>Queues the message when the handle belongs to a control; false otherwise (as PostMessage).</summary>
		public static bool Post(IntPtr hWnd, uint Msg, IntPtr WParam, IntPtr LParam)
		{
			KeyValuePair<TWinControl, Queue<tagMSG>> w;
			lock (Windows) if (!Windows.TryGetValue(hWnd, out w)) return false;
			lock (w.Value) w.Value.Enqueue(new tagMSG { hwnd = hWnd, message = Msg, wParam = WParam, lParam = LParam, time = (uint)Environment.TickCount });
			return true;
		}

		/// <summary>Delivers the calling thread's queued messages, including those posted while delivering.</summary>
		public static void Deliver()
		{
			var q = Current;
			while (true)
			{
				tagMSG m;
				lock (q) { if (q.Count == 0) return; m = q.Dequeue(); }
				bool handled = false;
				OnMessage?.Invoke(ref m, ref handled);
				if (!handled) Find(m.hwnd)?.Perform((int)m.message, m.wParam, m.lParam);
			}
		}
	}
}
