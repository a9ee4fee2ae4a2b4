using Borland.Delphi;
using Borland.Vcl;
using Galretia;

namespace FenbeBex
{
    /// <summary>
    /// The unit QuanoNia of the library: the bitmaps that picture a section type, large or small,
    /// enabled or greyed. Its name is also 020's namespace; as a class of FenbeBex it is what the
    /// library's files (all in FenbeBex namespaces) reach by that name. The pictures themselves are
    /// not part of the repository, so each bitmap comes back empty (width 0), which the callers
    /// treat as having no picture.
    /// </summary>
    [TUnitName("QuanoNia")]
    public sealed class QuanoNia
    {
        public enum TBitmapSize { bsSmall, bsLarge }

        /// <summary>The unit's image list, as its class methods receive it.</summary>
        public sealed class TImages { }

        public static readonly TImages myimages = new TImages();

        public static TBitmap GetBitmap(TBitmapSize size, ESectionType sectionType, bool enabled) => new TBitmap();

        public static TBitmap GetBitmap(ESectionType sectionType, bool enabled) => GetBitmap(TBitmapSize.bsLarge, sectionType, enabled);

        public static TBitmap GetSmallBitmap(ESectionType sectionType, bool enabled, bool active) => GetBitmap(TBitmapSize.bsSmall, sectionType, enabled && active);

        public static TBitmap GetSmallBitmap(TImages images, ESectionType sectionType, bool enabled, bool active) => GetSmallBitmap(sectionType, enabled, active);
    }
}
