/*
 * Maps gateway container items to their overview items. It also declares private view-model types:
 * an empty interface and its empty implementation, a string translation delegate, and a list or
 * grid view-mode enum.
 */
using FenbeBex.Units;

namespace FenbeBex.ViewModel.Units
{
    public sealed class LibrarySelection
    {
        private interface ILibrarySelectionViewModel
        {
        }
        
        private delegate string TTranslationDelegate ( string MsgStr ) ;
        
        private enum EViewMode
        {
            vmList,
            vmGrid
        }
        
        private sealed class TBasicLibrarySelectionViewModel
          : ILibrarySelectionViewModel
        {

        }

        /// <summary>
        /// The type tests run in order: material, then parametric section, then custom section. Any
        /// other value, null included, yields null, because is returns false for null.
        /// </summary>
        internal static global::GalreTia.Gateway.Client.IItem CollectionOverviewItem ( object value )
        {
            return
              ( value is global::GalreTia.Gateway.Client.MaterialDataContainer.Item ) ? ( value as global::GalreTia.Gateway.Client.MaterialDataContainer.Item ).Overview
            : ( value is global::GalreTia.Gateway.Client.ParametricSectionDataContainer.Item ) ? ( value as global::GalreTia.Gateway.Client.ParametricSectionDataContainer.Item ).Overview
            : ( value is global::GalreTia.Gateway.Client.CustomSectionDataContainer.Item ) ? ( value as global::GalreTia.Gateway.Client.CustomSectionDataContainer.Item ).Overview
            : null;
        }
        
    }

}
