/*
 * Compares two files by checksum and tells whether a path lies on a network drive. FilesAreTheSame
 * opens each file read-only, passes the stream to LRC_CheckSum and closes it before opening the
 * next. LRC_CheckSum adds the stream content as 32-bit words and returns the negated sum.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;
using System.IO;


namespace GalreTia
{

    [TUnitName("GalreTia.IO")]
	public partial class TIOTools
	{
		/// <summary>
		/// The result is only the equality of the two checksums, and each file is closed by its
		/// using block before the next file is opened.
		/// </summary>
		[TMethodAttribute(4)]
		public static bool FilesAreTheSame(TIOTools.io Self, string path1, string path2)
		{
			uint checksum1;
			using (System.IO.FileStream str = System.IO.File.OpenRead(path1))
			{
				checksum1 = LRC_CheckSum(Self, (TStream)str);
			}
			uint checksum2;
			using (System.IO.FileStream str = System.IO.File.OpenRead(path2))
			{
				checksum2 = LRC_CheckSum(Self, (TStream)str);
			}
			bool Result = (checksum1 == checksum2);
			return Result;
		}

		[TMethodAttribute(4)]
		public static bool IsNetworkPath(TIOTools.io Self, string path)
		{
			bool Result;
			// A path starting with a backslash or slash counts as a network path without a drive
			// lookup. Any other path has its root, such as "C:\", checked through DriveInfo for
			// DriveType.Network.
			if (path.StartsWith("\\") || path.StartsWith("/")){
				Result = true;
			}
			else {
				DriveInfo i;
				string drive = System.IO.Path.GetPathRoot(path);  
				i = new DriveInfo(drive);
				Result = (i.DriveType == DriveType.Network);
			}
			return Result;
		}

		/// <summary>
		/// computes checksum of stream
		/// </summary>
		[TMethodAttribute(4)]
		public static uint LRC_CheckSum(TIOTools.io Self, TStream s)
		{
			int bytesRead;
			unsafe
			{
				uint[] buffer = new uint[4096];
				uint result = 0;
				do
				{
					// An empty read gives bytesRead 0. The inner loop then adds nothing
					// before the loop ends.
					bytesRead = s.Read(ref buffer[0], sizeof(IntPtr));
                    // (bytesRead + 3) / 4 rounds up to whole 32-bit words, so 5 bytes read give 2
                    // words, and the additions wrap modulo 2^32.
                    for (int i = 0;i < (bytesRead + 3) / 4;i++) 
                    {
                        result = unchecked(result + buffer[i]);
                    }
				}
				while (bytesRead != 0);
                long result2 = result;
				// XOR with uint.MaxValue plus one is the two's complement negation, done in a long
				// so the +1 cannot overflow. The mask keeps the low 32 bits, so a sum of 1 gives
				// uint.MaxValue and a sum of 0 gives 0x100000000, masked to 0.
				result2 = (result2 ^ uint.MaxValue) + 1;
				result2 = result2 & uint.MaxValue;
				result = (uint)result2;
				return result;
			}
		}

		public void Free()
		{
			TObjectHelper.Free(this);
		}
		[return: Borland.Delphi.TAliasTypeAttribute(typeof(Borland.Delphi.__na21253d601aa31a4612b438b))]
		public Borland.Delphi.__na21253d601aa31a4612b438b ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		[TMethodAttribute(4)]
		public static string ClassName(TIOTools.io Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		[TMethodAttribute(4)]
		public static bool ClassNameIs(TIOTools.io Self, [System.Runtime.InteropServices.InAttribute()] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		[TMethodAttribute(4)]
		[return: Borland.Delphi.TAliasTypeAttribute(typeof(Borland.Delphi.__na21253d601aa31a4612b438b))]
		public static Borland.Delphi.__na21253d601aa31a4612b438b ClassParent(TIOTools.io Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		[TMethodAttribute(4)]
		public static Type ClassInfo(TIOTools.io Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		[TMethodAttribute(4)]
		public static bool InheritsFrom(TIOTools.io Self, Borland.Delphi.__na21253d601aa31a4612b438b AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		[TMethodAttribute(4)]
		public static System.Reflection.MemberInfo MethodAddress(TIOTools.io Self, [System.Runtime.InteropServices.InAttribute()] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		[TMethodAttribute(4)]
		public static string MethodName(TIOTools.io Self, System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		public object FieldAddress([System.Runtime.InteropServices.InAttribute()] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		/// <summary>
		/// Forces the static initialization of Units.IO to run before this class is first used.
		/// </summary>
		static TIOTools()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.IO).TypeHandle);
		}
	}

}
