using System;
using Ptr = System.Object;

namespace FenbeBex.ViewModel
{
    public partial class TMaterialLibraryViewModel
    {
        /// <summary>
        /// The ID of the first material in the database of the type value gives (a MaterialType,
        /// or the type of the item), Guid.Empty when there is none or the type cannot be resolved.
        /// </summary>
        public Guid GetFirst(Ptr value)
        {
            bool valid = false;
            GalreTia.UBSM.Physical.MaterialType type = GetMaterialType(value, ref valid);
            if (valid)
                for (int i = 0; i < model.MaterialDatabase.Items.Count; i++)
                    if (model.MaterialDatabase.Items[i].Overview.MaterialType == type)
                        return model.MaterialDatabase.Items[i].Overview.ID;
            return Guid.Empty;
        }

        /// <summary>A material can be deleted when it is not read-only and the project does not use it.</summary>
        public bool CanDelete(Ptr value) => !GetReadOnly(value) && !IsUsed(value);
    }
}

namespace FenbeBex.ViewModel
{
    public partial class TMaterialLibraryViewModel
    {
        public bool ItemHasChanged { get => GetItemHasChanged(); set => SetItemHasChanged(value); }
    }

    public partial class TSectionLibraryViewModel
    {
        public bool ItemHasChanged { get => GetItemHasChanged(); set => SetItemHasChanged(value); }
    }
}
