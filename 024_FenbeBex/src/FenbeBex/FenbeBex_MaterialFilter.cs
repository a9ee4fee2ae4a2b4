using Borland.Delphi;
using GalreTia.Gateway.Client;
using GalreTia.UBSM.Physical;
using Galretia;
using System;
using System.ComponentModel;
using System.Collections;
using System.Runtime.InteropServices;
using System.Linq.Expressions;
using Galretia.Units;
using FenbeBex.Units;
using System.Runtime.CompilerServices;
using GalreTia;
using Math = System.Math;
using Borland.Delphi.Units;

namespace FenbeBex
{
	[TUnitName("FenbeBex.MaterialFilter")]
	public partial class TMaterialTypeFilter : TPropertyFilter
	{
		protected internal GalreTia.UBSM.Physical.MaterialType FMaterialType;
		protected internal string GetMaterialTypeString() => Galretia.Units.Material.GetMaterialTypeName(this.FMaterialType, Galretia.TBDTaalBox.Language, Galretia.TBDTaalBox.GetString(Galretia.TBDTaalBox.__n0c47e70943cae8c38a1ed862.__nb235c1e93c71e7796b98d39c, 9));
		protected internal string MaterialTypeString => GetMaterialTypeString();
		protected internal virtual void CultureSettingsPropertyChanged(object Sender, PropertyChangedEventArgs e) => this.Name = this.MaterialTypeString;
		protected internal override object GetProperty(object value)
		{
			object result;
			// Both overview items and full materials expose MaterialType; anything else yields
			// null, so it matches no listed type.
			if (value is MaterialOverviewItem)
				result = ((MaterialOverviewItem)(value)).MaterialType;
			else
				if (value is TMaterial)
					result = ((TMaterial)(value)).MaterialType;
				else
					result = null;
			return result;
		}
		public TMaterialTypeFilter(GalreTia.UBSM.Physical.MaterialType value) : base("", new object[] { value })
		{
			this.FMaterialType = value;
			// Sets Name once at construction so the filter shows the display name before any
			// culture change fires; the null event args are never read by the handler.
			this.CultureSettingsPropertyChanged(this, null);
			// The handler stays subscribed to the global culture settings until Dispose, so every
			// filter built with this constructor must be disposed or it stays reachable from that
			// event.
			TGlobalVariables.CultureSettings.PropertyChanged += this.CultureSettingsPropertyChanged;
		}
		public TMaterialTypeFilter(string name, ArrayList properties) : base(name, properties)
		{
		}
		public TMaterialTypeFilter(string name, DTest Filter, bool negative = false) : base(name, Filter, negative)
		{
		}
		public TMaterialTypeFilter(string name) : base(name)
		{
		}
		public TMaterialTypeFilter()
		{
		}
		public override void Dispose()
		{
			if (!this.Disposed_)
			{
				// Unsubscribe before base.Dispose so no culture change can rename a filter that is
				// being torn down; the Disposed_ guard makes a second Dispose call do nothing.
				TGlobalVariables.CultureSettings.PropertyChanged -= this.CultureSettingsPropertyChanged;
				base.Dispose();
				this.Disposed_ = true;
			}
		}
		[TMethod(4u)]
		public static Guid GetID(TMaterialTypeFilter.Meta Self, GalreTia.UBSM.Physical.MaterialType value)
		{
			string id;
            switch (value)
            {
                case GalreTia.UBSM.Physical.MaterialType.Steel:
                    id = "b4612e1b-9243-499f-b215-f29223ffb95a";
                    break;
                case GalreTia.UBSM.Physical.MaterialType.Concrete:
                    id = "64b20ca7-1e93-4919-bc2e-05e9cfbb94c5";
                    break;
#if false // MaterialType declares no such type
                case GalreTia.UBSM.Physical.MaterialType.LBrick:
                    id = "89d34ad5-45d2-43f4-aa6b-474a994f382b";
                    break;
#endif
                case GalreTia.UBSM.Physical.MaterialType.Aluminium:
                    id = "fbbc4991-4671-47c4-87b1-45061390420c";
                    break;
                case GalreTia.UBSM.Physical.MaterialType.Masonry:
                    id = "ee2e894e-c012-49f9-958e-32baaed9d58e";
                    break;
#if false // MaterialType declares no such type
                case GalreTia.UBSM.Physical.MaterialType.LStone:
                    id = "2ac25d86-8d45-459b-a857-f4d859b60f28";
                    break;
#endif
                case GalreTia.UBSM.Physical.MaterialType.Timber:
                    id = "bb79d002-742f-4ebb-bd62-f289e5473b05";
                    break;
                case GalreTia.UBSM.Physical.MaterialType.Glass:
                    id = "05ebe66a-e426-46e3-a55c-38a33939ce83";
                    break;
#if false // a repeat of the Aluminium case above (written LAlu): both name MaterialType.Aluminium
                case GalreTia.UBSM.Physical.MaterialType.LAluminium:
                    id = "9ee92abc-55dd-42e8-804f-c03b76301373";
                    break;
#endif
                case GalreTia.UBSM.Physical.MaterialType.Custom:
                    id = "09bd3c83-a165-475c-8835-cf19f443d764";
                    break;
                default:
                    id = null;
                    break;
            }
            // Only the listed types get a fixed ID; any other value gets a new random Guid on
            // every call, so its ID is not stable between calls or sessions.
            if (string.IsNullOrEmpty(id))
				return Guid.NewGuid();
			else
				return new Guid(id);
		}
	}
	[TUnitName("FenbeBex.MaterialFilter")]
	public partial class TMaterialTypeGroupFilter : TPropertyFilterGroup
	{
		protected internal override TFilterNode ToFilter(object value, bool fixedID)
		{
			// The value must be a boxed MaterialType; any other object makes this cast throw.
			GalreTia.UBSM.Physical.MaterialType materialType = (GalreTia.UBSM.Physical.MaterialType)value;
			TFilterNode filter = new TMaterialTypeFilter(materialType);
			// With fixedID the node gets the per-type ID from GetID, so the same material type
			// maps to the same filter ID each time it is built.
			if (fixedID)
				filter.ID = TMaterialTypeFilter.GetID(TMaterialTypeFilter.Meta.Instance, materialType);
			return filter;
		}
		protected internal override ArrayList Defaults() => Default(TMaterialTypeGroupFilter.Meta.Instance);
		[TMethod(4u)]
		public static ArrayList Default(TMaterialTypeGroupFilter.Meta Self)
		{
			GalreTia.UBSM.Physical.MaterialType materialType;
			ArrayList list = new ArrayList();
			int index = 0;
			for (; ; )
			{
				// Takes only the first five entries of MATERIALTYPESUSED; the table must hold at
				// least five, or the read throws.
				if (index != 5)
				{
					materialType = TConstants.MATERIALTYPESUSED[index];
					list.Add(materialType);
					index++;
					continue;
				}
				else
					return list;
			}
		}
		public ArrayList GetList()
		{
			// An empty list means no selection was stored, so the default types are returned in
			// its place; the returned default list is a new list each call.
			if (this.FList.Count == 0)
				return this.Defaults();
			else
				return this.FList;
		}
		public TMaterialTypeGroupFilter(string name, ArrayList list, bool fixedID = false) : base(name, list, fixedID)
		{
		}
		public TMaterialTypeGroupFilter(string name) : base(name)
		{
		}
		public TMaterialTypeGroupFilter()
		{
		}
	}
	[TUnitName("FenbeBex.MaterialFilter")]
	public partial class TThermalFilter : TFilter
	{
		[TMethod(4u)]
		internal static bool Test(TThermalFilter.Meta Self, object value)
		{
			if (value is TMaterial)
				return TestMaterial(Self, (TMaterial)value);
			else
				if (value is MaterialOverviewItem)
				return TestMaterial(Self, (MaterialOverviewItem)value);
			else
				return true;
		}
		[TMethod(4u)]
		internal static bool TestMaterial(TThermalFilter.Meta Self, TMaterial value) => value.MaterialType == GalreTia.UBSM.Physical.MaterialType.Steel;

		[TMethod(4u)]
		internal static bool TestMaterial(TThermalFilter.Meta Self, MaterialOverviewItem value) => value.MaterialType == GalreTia.UBSM.Physical.MaterialType.Steel;
	}
}
namespace FenbeBex
{
	[TUnitName("FenbeBex.LibraryOperations")]
	[StructLayout(LayoutKind.Auto)]
	public struct TLibOpSettings
	{
		public string libSettings;
		public string defaultLibSettings;
		/// <summary>
		/// Holds how many undo and redo steps the library keeps.
		/// </summary>
		public int numberOfUndoRedo;
	}
}
