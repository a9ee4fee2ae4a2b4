// Stand-in for Borland.Vcl.Classes of Delphi for .NET (see Classes.cs): the TComponent and TPersistent
// interfaces that a component written over System.ComponentModel.Component implements (031's
// TPrintPreviewBox), and the attributes its generated members carry.
using System;
using System.ComponentModel;

namespace Borland.Vcl
{
	/// <summary>TComponent's overridable members, as a component class implements them.</summary>
	public interface __n540d45434920155a96117943
	{
		void SetName(string NewName);
		void GetChildren(TGetChildProc Proc, Component Root);
		Component GetChildOwner();
		Component GetChildParent();
		void Loaded();
		void Notification(Component AComponent, TOperation Operation);
		void PaletteCreated();
		void ReadState(TReader Reader);
		void SetChildOrder(Component Child, int Order);
		void Updating();
		void Updated();
		void ValidateRename(Component AComponent, string CurName, string NewName);
		void ValidateContainer(Component AComponent);
		void ValidateInsert(Component AComponent);
		void WriteState(TWriter Writer);
	}

	/// <summary>TPersistent's overridable members.</summary>
	public interface __n55dcf512b8b3d981086a5e3e
	{
		void DefineProperties(TFiler Filer);
		MarshalByRefObject GetOwner();
		void AssignTo(MarshalByRefObject Dest);
	}

	[AttributeUsage(AttributeTargets.All)] public sealed partial class TComponentNameAttribute : Attribute { }
	[AttributeUsage(AttributeTargets.All)] public sealed partial class VariantAttribute : Attribute { }
	[AttributeUsage(AttributeTargets.All)] public sealed partial class IInterfaceAttribute : Attribute { }
}

namespace Borland.Vcl
{
	public static partial class TComponentHelper
	{
		/// <summary>COM registration of a component class: nothing is registered here.</summary>
		public static void UpdateRegistry(Borland.Delphi.__na21253d601aa31a4612b438b Self, bool Register, string ClassID, string ProgID) { }
	}
}

namespace Borland.Vcl.Units
{
	public sealed partial class SysUtils
	{
		public static string ExtractFileName(string FileName) => FileName.Substring(FileName.LastIndexOfAny(new[] { '\\', '/', ':' }) + 1);
		/// <summary>The integer in S; EConvertError (FormatException) otherwise.</summary>
		public static int StrToInt(string S)
		{
			if (int.TryParse((S ?? "").Trim(), global::System.Globalization.NumberStyles.AllowLeadingSign, global::System.Globalization.CultureInfo.InvariantCulture, out var v)) return v;
			throw new FormatException("'" + S + "' is not a valid integer value");
		}
	}
}
