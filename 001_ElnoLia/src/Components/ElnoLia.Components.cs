/*
 * Keeps a cache of glyph image lists, one per width and height pair, and lets each list reuse
 * freed image slots. TGlyphCache.GetList hands out a matching list or creates one, and ReturnList
 * frees a list only once it holds no glyphs. TGlyphList tracks occupied slots in a bit set, so
 * AddMasked fills the first free slot before growing, and Delete just marks a slot free. The
 * cache's emptiness check therefore depends on TGlyphList.Count, which counts occupied slots
 * rather than stored images.
 */
namespace ElnoLia.Components {
  [Borland.Delphi.TUnitName("ElnoLia.Components.BtnGlyphBasics")]
  public partial class TGlyphCache: System.IDisposable {
    /// <summary>
    /// Lists created by GetList, with no two holding the same width and height.
    /// </summary>
    internal Borland.Vcl.TList GlyphLists;
    protected internal bool Disposed_;
    public TGlyphCache() {
      GlyphLists = new Borland.Vcl.TList();
    }
    
    public virtual void Dispose() {
      // The flag makes repeated Dispose calls free the list container only once.
      if (!Disposed_) {
        GlyphLists.Free();
        Disposed_ = true;
      }
    }
    
    public TGlyphList GetList(int AWidth, int AHeight) {
      TGlyphList p;
      // Scans from the last list to the first and returns the first one whose width and height
      // both match, e.g. asking for 24x24 when 16x16 and 24x24 are cached returns the existing
      // 24x24 list.
      int r = GlyphLists.Count - 1;
      while (r >= 0) {
        p =(TGlyphList) GlyphLists[r];
        if (AWidth == p.Width && AHeight == p.Height) {
          return p;
        }
        r = r - 1;
      }
      // With no match, a new list is appended, so the next request for the same size finds it.
      p = new TGlyphList(AWidth, AHeight, TGlyphList.ac.bu);
      GlyphLists.Add(p);
      return p;
    }
    
    public void ReturnList(TGlyphList List) {
      // A null list, or one still holding glyphs, is left alone; only an empty list is removed
      // from the cache and freed.
      if (List != null && List.Count == 0) {
        GlyphLists.Remove(List);
        List.Free();
      }
    }
    
    public bool Empty() {
      bool p = GlyphLists.Count == 0;
      return p;
    }
    
    public void Free( ) {
      Borland.Delphi.TObjectHelper.Free(this);
    }
    
    [return: Borland.Delphi.TAliasType(typeof(Borland.Delphi.__na21253d601aa31a4612b438b))]
    public Borland.Delphi.__na21253d601aa31a4612b438b ClassType( ) {
      return Borland.Delphi.TObjectHelper.ClassType(this);
    }
    
    [Borland.Delphi.TMethod(Borland.Delphi.Methodkind.Class | Borland.Delphi.Methodkind.Static)]
    public static string ClassName(TGlyphCache.m Self) {
      return Borland.Delphi.TObjectHelper.ClassName(Self);
    }
    
    [Borland.Delphi.TMethod(Borland.Delphi.Methodkind.Class | Borland.Delphi.Methodkind.Static)]
    public static bool ClassNameIs(TGlyphCache.m Self,[System.Runtime.InteropServices.In] string Name) {
      return Borland.Delphi.TObjectHelper.ClassNameIs(Self, Name);
    }
    
    [Borland.Delphi.TMethod(Borland.Delphi.Methodkind.Class | Borland.Delphi.Methodkind.Static)]
    [return: Borland.Delphi.TAliasType(typeof(Borland.Delphi.__na21253d601aa31a4612b438b))]
    public static Borland.Delphi.__na21253d601aa31a4612b438b ClassParent(TGlyphCache.m Self) {
      return Borland.Delphi.TObjectHelper.ClassParent(Self);
    }
    
    [Borland.Delphi.TMethod(Borland.Delphi.Methodkind.Class | Borland.Delphi.Methodkind.Static)]
    public static System.Type ClassInfo(TGlyphCache.m Self) {
      return Borland.Delphi.TObjectHelper.ClassInfo(Self);
    }
    
    [Borland.Delphi.TMethod(Borland.Delphi.Methodkind.Class | Borland.Delphi.Methodkind.Static)]
    public static bool InheritsFrom(TGlyphCache.m Self,Borland.Delphi.__na21253d601aa31a4612b438b AClass) {
      return Borland.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
    }
    
    [Borland.Delphi.TMethod(Borland.Delphi.Methodkind.Class | Borland.Delphi.Methodkind.Static)]
    public static System.Reflection.MemberInfo MethodAddress(TGlyphCache.m Self,[System.Runtime.InteropServices.In] string AName) {
      return Borland.Delphi.TObjectHelper.MethodAddress(Self, AName);
    }
    
    [Borland.Delphi.TMethod(Borland.Delphi.Methodkind.Class | Borland.Delphi.Methodkind.Static)]
    public static string MethodName(TGlyphCache.m Self,System.Reflection.MemberInfo ACode) {
      return Borland.Delphi.TObjectHelper.MethodName(Self, ACode);
    }
    
    public object FieldAddress([System.Runtime.InteropServices.In] string AName) {
      return Borland.Delphi.TObjectHelper.FieldAddress(this, AName);
    }
    
    public void Dispatch(ref object Message) {
      Borland.Delphi.TObjectHelper.Dispatch(this, ref Message);
    }
    
    static TGlyphCache() {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.BtnGlyphBasics).TypeHandle);
    }
  }
  
  [Borland.Delphi.TUnitName("ElnoLia.Components.BtnGlyphBasics")]
  public partial class TGlyphList: Borland.Vcl.TImageList {
    internal Borland.Vcl.TBits Used;
    internal int FCount;
    /// <summary>
    /// Reuses the first cleared bit; when OpenBit reports a position at or past Size, every slot is
    /// taken, so a blank image is appended and the bit set grows to cover its index.
    /// </summary>
    internal int AllocateIndex() {
      int p = Used.OpenBit();
      if (p >= Used.Size) {
        p = base.Add(null, null);
        Used.Size = p + 1;
      }
      Used.set_Bits(p, true);
      return p;
    }
    
    [Borland.Delphi.TIdentifier("CreateSize")]
    public TGlyphList(int AWidth, int AHeight,[System.Runtime.InteropServices.In, System.Runtime.InteropServices.DefaultParameterValue(TGlyphList.ac.bu)] TGlyphList.ac p) : base(AWidth, AHeight, default(Borland.Vcl.TCustomImageList.__nd949bbf04837c28ed2eea5b7)) {
      Used = new Borland.Vcl.TBits();
    }
    
    public override void Destroy() {
      if (!Disposed_) {
        Used.Free();
        base.Destroy();
        Disposed_ = true;
      }
    }
    
    public int AddMasked(Borland.Vcl.TBitmap Image,Borland.Vcl.TColor MaskColor) {
      int p = AllocateIndex();
      // Writes the bitmap into the chosen slot, whether it was reused or just appended.
      base.ReplaceMasked(p, Image, MaskColor);
      FCount = FCount + 1;
      return p;
    }
    
    public void Delete(int Index) {
      // Only an occupied slot changes the count, so deleting the same index twice decrements
      // FCount once; the image stays in place until AllocateIndex reuses the slot.
      if (Used.get_Bits(Index)) {
        FCount = FCount - 1;
        Used.set_Bits(Index, false);
      }
    }
    
    /// <summary>
    /// Number of occupied slots, not the number of images in the underlying list; ReturnList frees
    /// a list when this reaches zero.
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    public int Count {
      get {
        int p = FCount;
        return p;
      }
    }
    
    static TGlyphList() {
      // Forces the unit's class initializer to run before this type is first used.
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.BtnGlyphBasics).TypeHandle);
    }

    public TGlyphList(System.ComponentModel.Component AOwner) : base(AOwner) {}
    
    public enum ac: byte {
      bu,
    }
  }
}
