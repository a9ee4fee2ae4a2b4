// Stand-in for the Win32 calls of Borland.Vcl.Units.Windows that 021 makes: colour parts, files, the
// Windows directory, the OS version and sleeping, done with .NET (see Windows.cs; RGB is 027's).
using System;
using Borland.Delphi;

namespace Borland.Vcl.Units
{
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
	internal struct _OSVERSIONINFO
	{
		public uint dwOSVersionInfoSize, dwMajorVersion, dwMinorVersion, dwBuildNumber, dwPlatformId;
		public string szCSDVersion;
	}

	internal sealed partial class Windows
	{
		internal static byte GetRValue(uint rgb) => (byte)rgb;
		internal static byte GetGValue(uint rgb) => (byte)(rgb >> 8);
		internal static byte GetBValue(uint rgb) => (byte)(rgb >> 16);

		internal static LongBool DeleteFile(string lpFileName)
		{
			try { if (!global::System.IO.File.Exists(lpFileName)) return false; global::System.IO.File.Delete(lpFileName); return true; }
			catch (Exception) { return false; }
		}

		/// <summary>Copies the file; with bFailIfExists an existing target is kept and the call fails.</summary>
		internal static LongBool CopyFile(string lpExistingFileName, string lpNewFileName, LongBool bFailIfExists)
		{
			try { global::System.IO.File.Copy(lpExistingFileName, lpNewFileName, !bFailIfExists); return true; }
			catch (Exception) { return false; }
		}

		internal static uint GetWindowsDirectory(global::System.Text.StringBuilder lpBuffer, uint uSize)
		{
			var dir = Environment.GetFolderPath(Environment.SpecialFolder.Windows);
			if (string.IsNullOrEmpty(dir)) dir = global::System.IO.Path.GetTempPath();
			lpBuffer.Clear().Append(dir);
			return (uint)dir.Length;
		}

		/// <summary>The running OS version (platform id 2 is the NT family).</summary>
		internal static LongBool GetVersionEx(ref _OSVERSIONINFO lpVersionInformation)
		{
			var v = Environment.OSVersion;
			lpVersionInformation.dwMajorVersion = (uint)v.Version.Major;
			lpVersionInformation.dwMinorVersion = (uint)v.Version.Minor;
			lpVersionInformation.dwBuildNumber = (uint)v.Version.Build;
			lpVersionInformation.dwPlatformId = v.Platform == PlatformID.Win32NT ? 2u : 0u;
			lpVersionInformation.szCSDVersion = v.ServicePack;
			return true;
		}

		internal static void Sleep(uint dwMilliseconds) => global::System.Threading.Thread.Sleep((int)dwMilliseconds);
	}
}
