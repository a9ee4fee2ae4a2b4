// Stand-in for Borland.Vcl.Classes of Delphi for .NET: lists, strings, bits and the TComponent /
// TPersistent helpers (TComponent is System.ComponentModel.Component, TPersistent MarshalByRefObject).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Borland.Vcl
{
	public delegate void TNotifyEvent(object Sender);
	public delegate void TGetChildProc(Component Child);
	public enum TOperation { opInsert, opRemove }

	[Flags]
	public enum TComponentState { csLoading = 1, csReading = 2, csWriting = 4, csDestroying = 8, csDesigning = 16, csAncestor = 32, csUpdating = 64, csFixups = 128, csFreeNotification = 256, csInline = 512, csDesignInstance = 1024 }

	public partial class TFiler { }
	public partial class TReader : TFiler { }
	public partial class TWriter : TFiler { }
	public partial class TComponentSite { }
	public interface IDesignerNotify { }

	/// <summary>TList: a list of objects with Delphi's members.</summary>
	public partial class TList : IDisposable, IEnumerable
	{
		protected readonly List<object> FList = new List<object>();
		public int Count => FList.Count;
		public object this[int Index] { get => FList[Index]; set => FList[Index] = value; }
		public object get_Items(int Index) => FList[Index];
		public int Add(object Item) { FList.Add(Item); return FList.Count - 1; }
		public int Remove(object Item) { int i = FList.IndexOf(Item); if (i >= 0) FList.RemoveAt(i); return i; }
		public void Clear() => FList.Clear();
		public void Free() => Dispose();
		public virtual void Dispose() { FList.Clear(); }
		public IEnumerator GetEnumerator() => FList.GetEnumerator();
	}

	/// <summary>TStrings / TStringList: strings with attached objects; OnChange after each change.</summary>
	public partial class TStrings : MarshalByRefObject, IEnumerable
	{
		protected readonly List<string> FStrings = new List<string>();
		protected readonly List<object> FObjects = new List<object>();
		public TNotifyEvent OnChange;
		public int Count => FStrings.Count;
		public string this[int Index] { get => FStrings[Index]; set { FStrings[Index] = value; Changed(); } }
		public string get_Strings(int Index) => FStrings[Index];
		public object get_Objects(int Index) => FObjects[Index];
		public void set_Objects(int Index, object Value) => FObjects[Index] = Value;
		public virtual int Add(string S) => AddObject(S, null);
		public virtual int AddObject(string S, object O) { FStrings.Add(S); FObjects.Add(O); Changed(); return FStrings.Count - 1; }
		public void Delete(int Index) { FStrings.RemoveAt(Index); FObjects.RemoveAt(Index); Changed(); }
		public virtual int IndexOf(string S) => FStrings.FindIndex(x => string.Equals(x, S, StringComparison.OrdinalIgnoreCase));
		public void Clear() { FStrings.Clear(); FObjects.Clear(); Changed(); }
		public void Assign(TStrings Source) { FStrings.Clear(); FObjects.Clear(); FStrings.AddRange(Source.FStrings); FObjects.AddRange(Source.FObjects); Changed(); }
		public string Text
		{
			get => string.Concat(FStrings.Select(s => s + "\r\n"));
			set { FStrings.Clear(); FObjects.Clear(); foreach (var l in (value ?? "").Split(new[] { "\r\n", "\n" }, StringSplitOptions.None)) { FStrings.Add(l); FObjects.Add(null); } if (value != null && value.EndsWith("\n")) { FStrings.RemoveAt(FStrings.Count - 1); FObjects.RemoveAt(FObjects.Count - 1); } Changed(); }
		}
		protected virtual void Changed() => OnChange?.Invoke(this);
		public void Free() { }
		public IEnumerator GetEnumerator() => FStrings.GetEnumerator();
	}

	public partial class TStringList : TStrings { }

	/// <summary>TBits: a growable bit array.</summary>
	public partial class TBits : IDisposable
	{
		readonly List<bool> FBits = new List<bool>();
		public int Size { get => FBits.Count; set { while (FBits.Count < value) FBits.Add(false); if (FBits.Count > value) FBits.RemoveRange(value, FBits.Count - value); } }
		/// <summary>
		/// An index at or past Size reads as false in this stub, unlike Delphi's TBits, which
		/// raises EBitsError for an index out of range.
		/// </summary>
		public bool get_Bits(int Index) => Index < FBits.Count && FBits[Index];
		public void set_Bits(int Index, bool Value) { if (Index >= FBits.Count) Size = Index + 1; FBits[Index] = Value; }
		/// <summary>Index of the first clear bit, or Size when all are set.</summary>
		public int OpenBit() { int i = FBits.IndexOf(false); return i < 0 ? FBits.Count : i; }
		public void Free() => Dispose();
		public void Dispose() { }
	}

	public partial class TComponentEnumerator : IEnumerator
	{
		readonly IList<Component> FList; int FIndex = -1;
		public TComponentEnumerator(IList<Component> List) { FList = List; }
		public object Current => FList[FIndex];
		public bool MoveNext() => ++FIndex < FList.Count;
		public void Reset() => FIndex = -1;
	}

	/// <summary>
	/// TComponent's members for any System.ComponentModel.Component: name, tag, owner, the owned
	/// Components list and the component state are kept per component here.
	/// </summary>
	public static partial class TComponentHelper
	{
		internal class Data
		{
			public string Name = ""; public object Tag = 0; public Component Owner;
			public readonly List<Component> Components = new List<Component>();
			public TComponentState State;
		}
		static readonly ConditionalWeakTable<Component, Data> Table = new ConditionalWeakTable<Component, Data>();
		internal static Data D(Component C) => Table.GetValue(C, _ => new Data());

		public static void Create(Component Self, Component AOwner) { if (AOwner != null) InsertComponent(AOwner, Self); }

		public static string GetName(Component Self) => D(Self).Name;
		/// <summary>
		/// Any name is stored here, a duplicate or one that is not a valid identifier included
		/// (null becomes an empty name); Delphi's SetName raises EComponentError for such names.
		/// </summary>
		public static void SetName(Component Self, string NewName) => D(Self).Name = NewName ?? "";
		public static void ChangeName(Component Self, string NewName) => SetName(Self, NewName);
		public static void ChangeComponentName(Component Instance, string NewName) => SetName(Instance, NewName);
		public static bool stored_Name(Component Self) => true;
		public static object GetTag(Component Self) => D(Self).Tag;
		public static void SetTag(Component Self, object Value) => D(Self).Tag = Value;
		public static Component get_Owner(Component Self) => D(Self).Owner;
		public static MarshalByRefObject GetOwner(Component Self) => D(Self).Owner;
		public static TComponentState get_ComponentState(Component Self) => D(Self).State;
		public static int get_ComponentCount(Component Self) => D(Self).Components.Count;
		public static Component get_Components(Component Self, int Index) => D(Self).Components[Index];
		public static TComponentEnumerator GetEnumerator(Component Self) => new TComponentEnumerator(D(Self).Components);

		/// <summary>
		/// Ownership moves without checks or notices in this stub: Delphi's InsertComponent also
		/// calls ValidateContainer and ValidateRename on the way in and sends Notification with
		/// opInsert, none of which happens here.
		/// </summary>
		public static void InsertComponent(Component Self, Component AComponent)
		{
			var d = D(AComponent);
			if (d.Owner != null) RemoveComponent(d.Owner, AComponent);
			D(Self).Components.Add(AComponent); d.Owner = Self;
		}
		public static void RemoveComponent(Component Self, Component AComponent)
		{
			// No Notification with opRemove is sent here, unlike Delphi's RemoveComponent.
			if (D(Self).Components.Remove(AComponent)) D(AComponent).Owner = null;
		}

		/// <summary>The owned component with this name (case-insensitive), or null.</summary>
		public static Component FindComponent(Component Self, string AName) =>
			string.IsNullOrEmpty(AName) ? null : D(Self).Components.FirstOrDefault(c => string.Equals(D(c).Name, AName, StringComparison.OrdinalIgnoreCase));

		/// <summary>Frees the owned components, last first.</summary>
		public static void DestroyComponents(Component Self)
		{
			var l = D(Self).Components;
			while (l.Count > 0) { var c = l[l.Count - 1]; l.RemoveAt(l.Count - 1); D(c).Owner = null; Borland.Delphi.TObjectHelper.Free(c); }
		}
		/// <summary>
		/// Only this component is marked in this stub; Delphi's Destroying also marks each owned
		/// component.
		/// </summary>
		public static void Destroying(Component Self) => D(Self).State |= TComponentState.csDestroying;
		public static void Loaded(Component Self) => D(Self).State &= ~TComponentState.csLoading;
		public static void SetDesigning(Component Self, bool Value, bool SetChildren = true)
		{
			if (Value) D(Self).State |= TComponentState.csDesigning; else D(Self).State &= ~TComponentState.csDesigning;
			if (SetChildren) foreach (var c in D(Self).Components) SetDesigning(c, Value, true);
		}
		public static void SetAncestor(Component Self, bool Value) { if (Value) D(Self).State |= TComponentState.csAncestor; else D(Self).State &= ~TComponentState.csAncestor; }
		public static void SetInline(Component Self, bool Value) { if (Value) D(Self).State |= TComponentState.csInline; else D(Self).State &= ~TComponentState.csInline; }
		public static void SetDesignInstance(Component Self, bool Value) { if (Value) D(Self).State |= TComponentState.csDesignInstance; else D(Self).State &= ~TComponentState.csDesignInstance; }
		public static void Updating(Component Self) => D(Self).State |= TComponentState.csUpdating;
		public static void Updated(Component Self) => D(Self).State &= ~TComponentState.csUpdating;

		public static void DefineProperties(Component Self, TFiler Filer) { }
		public static void GetChildren(Component Self, TGetChildProc Proc, Component Root) { }
		public static Component GetChildOwner(Component Self) => null;
		public static Component GetChildParent(Component Self) => Self;
		public static TComponentSite GetSiteObject(Component Self) => null;
		public static void HandleDisposed(Component Self, object Sender, EventArgs Args) { }
		public static void Notification(Component Self, Component AComponent, TOperation Operation) { }
		public static void PaletteCreated(Component Self) { }
		public static void ReadState(Component Self, TReader Reader) { }
		public static void WriteState(Component Self, TWriter Writer) { }
		public static void SetChildOrder(Component Self, Component Child, int Order) { }
		public static void ValidateRename(Component Self, Component AComponent, string CurName, string NewName) { }
		public static void ValidateContainer(Component Self, Component AComponent) { }
		public static void ValidateInsert(Component Self, Component AComponent) { }
		public static bool ExecuteAction(Component Self, TBasicAction Action) => false;
		public static bool UpdateAction(Component Self, TBasicAction Action) => false;
		/// <summary>
		/// Nothing is recorded in this stub, so a component is never told when another is freed,
		/// unlike Delphi, where FreeNotification leads to a Notification with opRemove.
		/// </summary>
		public static void FreeNotification(Component Self, Component AComponent) { }
		public static void RemoveFreeNotification(Component Self, Component AComponent) { }
		public static Component GetParentComponent(Component Self) => null;
		public static string GetNamePath(Component Self) => GetName(Self);
		public static bool HasParent(Component Self) => false;
		public static void SetParentComponent(Component Self, Component Value) { }
		public static void SetComponentParent(Component Instance, Component Parent) { }
		public static void SetSubComponent(Component Self, bool IsSubComponent) { }
		public static bool IsImplementorOf(Component Self, object I) => ReferenceEquals(Self, I);
		public static bool ReferenceInterface(Component Self, object I, TOperation Operation) => I != null;
	}

	/// <summary>TPersistent's members for any MarshalByRefObject.</summary>
	public static partial class TPersistentHelper
	{
		public static void AssignTo(MarshalByRefObject Self, MarshalByRefObject Dest) =>
			throw new InvalidCastException("Cannot assign a " + Self?.GetType().Name + " to a " + Dest?.GetType().Name);
		public static void Assign(MarshalByRefObject Self, MarshalByRefObject Source) => AssignTo(Source, Self);
		public static IDesignerNotify GetRootDesigner(MarshalByRefObject Self) => null;
	}

	/// <summary>An action: OnExecute runs when Execute is called.</summary>
	public partial class TBasicAction : Component
	{
		public TBasicAction(Component AOwner) { TComponentHelper.Create(this, AOwner); }
		public TNotifyEvent OnExecute;
		public virtual bool Execute() { if (OnExecute == null) return false; OnExecute(this); return true; }
	}
}
