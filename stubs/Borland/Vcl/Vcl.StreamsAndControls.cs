// Stand-in for the Borland VCL (Classes streams, Dialogs buttons, Graphics pictures, Grids, ExtCtrls and
// StdCtrls additions) as the 021 files name them. Plain and non-visual (shared/design.md): streams do the
// real reading and writing, controls keep their values, nothing draws.
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace Borland.Vcl
{
	public enum TSeekOrigin { soBeginning, soCurrent, soEnd }

	/// <summary>A VCL stream over a .NET stream (a .NET stream converts to it).</summary>
	public partial class TStream : IDisposable
	{
		protected internal Stream Inner;
		protected TStream() { }
		public TStream(Stream Inner) { this.Inner = Inner; }
		public static explicit operator TStream(Stream s) => s == null ? null : new TStream(s);

		public long Position { get => Inner.Position; set => Inner.Position = value; }
		public long Size => Inner.Length;
		public void SetSize(long NewSize) => Inner.SetLength(NewSize);
		public long Seek(long Offset, TSeekOrigin Origin) => Inner.Seek(Offset, (SeekOrigin)(int)Origin);

		/// <summary>Reads up to Count bytes into the memory that starts at Buffer (a Delphi untyped buffer).</summary>
		public unsafe int Read<T>(ref T Buffer, int Count) where T : unmanaged
		{
			var tmp = new byte[Count];
			int n = Inner.Read(tmp, 0, Count);
			fixed (T* p = &Buffer) Marshal.Copy(tmp, 0, (IntPtr)p, n);
			return n;
		}

		/// <summary>Writes Count bytes of the memory that starts at Buffer.</summary>
		public unsafe int Write<T>(T Buffer, int Count) where T : unmanaged
		{
			var tmp = new byte[Count];
			Marshal.Copy((IntPtr)(&Buffer), tmp, 0, System.Math.Min(Count, sizeof(T)));
			Inner.Write(tmp, 0, Count);
			return Count;
		}

		public long CopyFrom(TStream Source, long Count)
		{
			if (Count == 0) { Source.Position = 0; Count = Source.Size; }
			var buf = new byte[Count];
			int n = Source.Inner.Read(buf, 0, (int)Count);
			Inner.Write(buf, 0, n);
			return n;
		}

		public void Free() => Dispose();
		public void Dispose() => Inner?.Dispose();
	}

	public partial class TMemoryStream : TStream { public TMemoryStream() : base(new MemoryStream()) { } }

	public partial class TFileStream : TStream
	{
		public const ushort fmCreate = 0xFFFF, fmOpenRead = 0, fmOpenWrite = 1, fmShareDenyWrite = 0x20;
		public TFileStream(string FileName, int Mode) : base(Open(FileName, Mode)) { }
		static Stream Open(string FileName, int Mode) =>
			Mode == fmCreate ? new FileStream(FileName, FileMode.Create, FileAccess.ReadWrite)
			: new FileStream(FileName, FileMode.Open, (Mode & 3) == fmOpenRead ? FileAccess.Read : (Mode & 3) == fmOpenWrite ? FileAccess.Write : FileAccess.ReadWrite,
				(Mode & 0xF0) == fmShareDenyWrite ? FileShare.Read : FileShare.ReadWrite);
	}

	/// <summary>Buttons of a message dialog.</summary>
	public enum TMsgDlgBtn { mbYes, mbNo, mbOK, mbCancel, mbAbort, mbRetry, mbIgnore, mbAll, mbNoToAll, mbYesToAll, mbHelp }
	[Flags] public enum TMsgDlgButtons { mbYes = 1, mbNo = 2, mbOK = 4, mbCancel = 8, mbAbort = 16, mbRetry = 32, mbIgnore = 64, mbAll = 128, mbNoToAll = 256, mbYesToAll = 512, mbHelp = 1024 }
}

namespace Borland.Vcl
{
	using System.ComponentModel;

	/// <summary>A check box: setting Checked raises OnClick, as the VCL does.</summary>
	public partial class TCheckBox : TWinControl
	{
		bool FChecked;
		public TCheckBox(Component AOwner) : base(AOwner) { }
		public bool Checked { get => FChecked; set { if (FChecked == value) return; FChecked = value; Click(); } }
	}

	/// <summary>A multi-line edit.</summary>
	public partial class TMemo : TCustomEdit
	{
		public TMemo(Component AOwner) : base(AOwner) { }
	}

	/// <summary>A picture holder.</summary>
	public partial class TPicture : MarshalByRefObject
	{
		public TGraphic Graphic { get; set; }
	}

	/// <summary>An image control; it shows nothing here.</summary>
	public partial class TImage : TGraphicControl
	{
		public TImage(Component AOwner) : base(AOwner) { }
		public TPicture Picture { get; } = new TPicture();
	}

	/// <summary>Marks a string property as a file name.</summary>
	[AttributeUsage(AttributeTargets.All)]
	public sealed partial class TFileNameAttribute : Attribute { }
}

namespace Borland.Vcl.Units
{
	public sealed partial class Messages
	{
		public const int WM_COMMAND = 0x0111;
	}
}
