/*
 * Wraps an ItemSet so bound views see its changes. ID writes go straight to the wrapped data, and
 * ItemIDs is an editable BindingList copy whose every change rewrites the wrapped set's ID list.
 * Both paths raise PropertyChanged with the matching name constant, and the event is held in
 * FPropertyChanged behind synchronized accessors.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;
using TClass = Borland.Delphi.__na21253d601aa31a4612b438b;

namespace FenbeBex.ViewModel
{
	[TUnitName(@"FenbeBex.ViewModel.SectionSelection")]
	public partial class TItemSetNotifier
	{
		internal GalreTia.Gateway.Contracts.Remoting.ItemSet FData;
		/// <summary>
		/// Working copy of the wrapped set's IDs; after construction the wrapped list is rebuilt
		/// from it.
		/// </summary>
		internal BindingList<Guid> FItemIDs;
		internal PropertyChangedEventHandler FPropertyChanged;
		public const string IDPROP = "ID";
		public const string ITEMIDSPROP = "ItemIDs";
		internal Guid GetID()
		{
			return FData.ID;
		}
		/// <summary>
		/// Raises PropertyChanged even when the value is unchanged.
		/// </summary>
		internal void SetID([In()] Guid Value)
		{
			FData.ID = Value;
			OnPropertyChanged(IDPROP);
		}
		internal void OnPropertyChanged(string propertyName)
		{
			if (FPropertyChanged != null) FPropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}
		/// <summary>
		/// Rebuilds the wrapped ID list from scratch on every kind of change; adding one ID to a
		/// list of three clears it and re-adds all four.
		/// </summary>
		internal void OnItemIDsChanged(object Sender, ListChangedEventArgs e)
		{
			FData.ItemIDs.Clear();
			for (int i = 0; i < FItemIDs.Count; i++) {
				FData.ItemIDs.Add(FItemIDs[i]);
			}
			OnPropertyChanged(ITEMIDSPROP);
		}
		/// <summary>
		/// Create a wrapper around an existing item set
		/// </summary>
		public TItemSetNotifier(GalreTia.Gateway.Contracts.Remoting.ItemSet value) : base()
		{
			FData = value;
			FItemIDs = new BindingList<Guid>();
			// The copy is made before subscribing below, so these adds do not trigger
			// OnItemIDsChanged, which would clear and refill the wrapped list this loop is
			// reading.
			for (int i = 0; i < value.ItemIDs.Count; i++) {
				FItemIDs.Add(value.ItemIDs[i]);
			}
			FItemIDs.ListChanged += OnItemIDsChanged;
		}
		public GalreTia.Gateway.Contracts.Remoting.ItemSet GetData()
		{
			return FData;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public PropertyChangedEventHandler get_PropertyChanged()
		{
			return FPropertyChanged;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_PropertyChanged(PropertyChangedEventHandler Value)
		{
			FPropertyChanged = Value;
		}
		[System.ComponentModel.Browsable(false)]
		public event PropertyChangedEventHandler PropertyChanged {
			// Synchronized instance accessors lock on this object, so concurrent add and remove
			// calls cannot lose a handler between the read and the write.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add {
				set_PropertyChanged((PropertyChangedEventHandler)Delegate.Combine(get_PropertyChanged(), value));
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				set_PropertyChanged((PropertyChangedEventHandler)Delegate.Remove(get_PropertyChanged(), value));
			}
		}
		[System.ComponentModel.Browsable(false)]
		public Guid ID {
			get { return GetID(); }
			[param: In()]
			set { SetID(value); }
		}
		[System.ComponentModel.Browsable(false)]
		public BindingList<Guid> ItemIDs { get { return FItemIDs; } }
		public void Free()
		{
			Borland.Delphi.TObjectHelper.Free(this);
		}
		[return: TAliasType(typeof(TClass))]
		public TClass ClassType()
		{
			return Borland.Delphi.TObjectHelper.ClassType(this);
		}
		[TMethod(4)]
		public static string ClassName(TItemSetNotifier.MetaTItemSetNotifier Self)
		{
			return Borland.Delphi.TObjectHelper.ClassName(Self);
		}
		[TMethod(4)]
		public static bool ClassNameIs(TItemSetNotifier.MetaTItemSetNotifier Self, [In()] string Name)
		{
			return Borland.Delphi.TObjectHelper.ClassNameIs(Self, Name);
		}
		[TMethod(4)]
		[return: TAliasType(typeof(TClass))]
		public static TClass ClassParent(TItemSetNotifier.MetaTItemSetNotifier Self)
		{
			return Borland.Delphi.TObjectHelper.ClassParent(Self);
		}
		[TMethod(4)]
		public static Type ClassInfo(TItemSetNotifier.MetaTItemSetNotifier Self)
		{
			return Borland.Delphi.TObjectHelper.ClassInfo(Self);
		}
		[TMethod(4)]
		public static bool InheritsFrom(TItemSetNotifier.MetaTItemSetNotifier Self, TClass AClass)
		{
			return Borland.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
		}
		[TMethod(4)]
		public static System.Reflection.MemberInfo MethodAddress(TItemSetNotifier.MetaTItemSetNotifier Self, [In()] string AName)
		{
			return Borland.Delphi.TObjectHelper.MethodAddress(Self, AName);
		}
		[TMethod(4)]
		public static string MethodName(TItemSetNotifier.MetaTItemSetNotifier Self, System.Reflection.MemberInfo ACode)
		{
			return Borland.Delphi.TObjectHelper.MethodName(Self, ACode);
		}
		public System.Object FieldAddress([In()] string AName)
		{
			return Borland.Delphi.TObjectHelper.FieldAddress(this, AName);
		}
		public void Dispatch(ref System.Object Message)
		{
			Borland.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}
		static TItemSetNotifier()
		{
			// Forces the SectionSelection unit's static initialisation before any member of this
			// class is used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::FenbeBex.ViewModel.Units.SectionSelection).TypeHandle);
		}
	}
}
