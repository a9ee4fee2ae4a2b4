/*
 * Holds Meta objects for three glyph classes. TGlyphCache and TButtonGlyph implement IDisposable,
 * and their Meta classes derive from __na21253d601aa31a4612b438b and set no FClassParent. Each of
 * those exposes a parameterless, virtual CreateInstance in place of an owner-based override.
 * TGlyphList, a TImageList, links to the VCL TImageList metaclass and has two creation paths: one
 * by width, height and glyph source, the other by owner. Every static constructor sets Instance
 * before running its outer class's constructor.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;

////////////////////////////////////////////////////////////////////////////////
//
//  Unit:           ElnoLia.Components.BtnGlyphBasics.cs
//  Description:    画像リスト描画処理基本コンポーネント
//
////////////////////////////////////////////////////////////////////////////////

#pragma warning disable 1591

namespace ElnoLia.Components
{
    /// <summary>
    /// TGlyphCache
    /// </summary>
	[Borland.Delphi.TUnitName("ElnoLia.Components.BtnGlyphBasics")]
	public partial class TGlyphCache: IDisposable
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public class TGlyphCacheMeta: __na21253d601aa31a4612b438b
		{
			public static TGlyphCacheMeta Instance;

			public TGlyphCacheMeta()
			{
				// Only the type handle is recorded; FClassParent is left as the base class leaves
				// it.
				this.FInstanceTypeHandle = typeof(ElnoLia.Components.TGlyphCache).TypeHandle;
			}

			static TGlyphCacheMeta()
			{
				ElnoLia.Components.TGlyphCache.TGlyphCacheMeta.Instance = new TGlyphCache.TGlyphCacheMeta();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ElnoLia.Components.TGlyphCache).TypeHandle);
			}

			/// <summary>
			/// Virtual, not override, so it adds a creation entry of this class's own; derived Meta
			/// classes may replace it, and the result comes from the parameterless TGlyphCache
			/// constructor.
			/// </summary>
			public virtual object CreateInstance()
			{
				object __result = default(object);
				// TGlyphCache implements IDisposable, so the object returned here is one its
				// receiver can dispose.
				__result = new TGlyphCache();
				return __result;
			}
		}
	}

    /// <summary>
    /// TGlyphList
    /// </summary>
	[Borland.Delphi.TUnitName("ElnoLia.Components.BtnGlyphBasics")]
	public partial class TGlyphList: TImageList
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public class TGlyphListMeta: TImageList.__n6a3de0c6b26c381257b02469
		{
			public static TGlyphListMeta Instance;

			public TGlyphListMeta()
			{
				this.FInstanceTypeHandle = typeof(ElnoLia.Components.TGlyphList).TypeHandle;
				this.FClassParent = Borland.Vcl.TImageList.__n6a3de0c6b26c381257b02469.__nb235c1e93c71e7796b98d39c;
			}

			static TGlyphListMeta()
			{
				ElnoLia.Components.TGlyphList.TGlyphListMeta.Instance = new TGlyphList.TGlyphListMeta();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ElnoLia.Components.TGlyphList).TypeHandle);
			}

			/// <summary>
			/// AWidth, AHeight and AGlyphSource are passed to the TGlyphList constructor unchanged;
			/// nothing here checks them. A caller that omits AGlyphSource gets
			/// default(TGlyphList.ac).
			/// </summary>
			public virtual object CreateWithSize(int AWidth, int AHeight, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.DefaultParameterValue(default(TGlyphList.ac))] ElnoLia.Components.TGlyphList.ac AGlyphSource)
			{
				object __result = default(object);
				__result = new TGlyphList(AWidth, AHeight, AGlyphSource);
				return __result;
			}

			/// <summary>
			/// This path builds the list from an owner alone, so its size and glyph source come
			/// from the TGlyphList(AOwner) constructor and not from arguments.
			/// </summary>
			public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
			{
				object __result = default(object);
				__result = new ElnoLia.Components.TGlyphList(AOwner);
				return __result;
			}
		}
	}

    /// <summary>
    /// TButtonGlyph
    /// </summary>
	[Borland.Delphi.TUnitName("ElnoLia.Components.BtnGlyphBasics")]
	public partial class TButtonGlyph: IDisposable
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public class TButtonGlyphMeta: __na21253d601aa31a4612b438b
		{
			public static TButtonGlyphMeta Instance;

			public TButtonGlyphMeta()
			{
				// As with TGlyphCacheMeta, no parent is set, and creation goes through the
				// parameterless CreateInstance below.
				this.FInstanceTypeHandle = typeof(ElnoLia.Components.TButtonGlyph).TypeHandle;
			}

			static TButtonGlyphMeta()
			{
				ElnoLia.Components.TButtonGlyph.TButtonGlyphMeta.Instance = new TButtonGlyph.TButtonGlyphMeta();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ElnoLia.Components.TButtonGlyph).TypeHandle);
			}

			public virtual object CreateInstance()
			{
				object __result = default(object);
				// Returns a new TButtonGlyph each time; the type implements IDisposable.
				__result = new TButtonGlyph();
				return __result;
			}
		}
	}
}

#pragma warning restore 1591
