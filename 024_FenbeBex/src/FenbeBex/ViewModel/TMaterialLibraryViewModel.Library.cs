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

        /// <summary>
        /// Adds a writable material of the type to the database, a copy of template (with its name when
        /// copyName is set) or an empty one, under a new ID, and selects it. The conflict the new item
        /// may raise is settled in its favour.
        /// </summary>
        public void AddMaterial(GalreTia.UBSM.Physical.MaterialType value, GalreTia.Gateway.Client.Data.MaterialItem template, bool copyName)
        {
            var def = template == null ? new Galretia.TMaterial().MaterialItem : (GalreTia.Gateway.Client.Data.MaterialItem)template.Clone();
            if (template == null || !copyName) def.Definition.Name = new GalreTia.UBSM.General.AliasedString { Default = value.ToString() };
            def.Definition.ID = Guid.NewGuid();
            def.Properties.MaterialID = def.Definition.ID;
            def.Definition.Version = 0;
            def.Definition.ReadOnly = false;
            def.Definition.MaterialType = value;
            def.Definition.LastChanged = DateTime.UtcNow;
            selected = def.Definition.ID;
            model.MaterialDatabase.AddItem(def, true, GalreTia.Gateway.Client.ItemLocation.Database);
            foreach (var conflict in new System.Collections.Generic.List<GalreTia.Gateway.Client.MaterialDataContainer.ContainerConflict>(model.MaterialDatabase.UnresolvedConflicts))
                if (conflict.ProposedItem.ID == def.ID)
                    model.MaterialDatabase.ResolveConflict(conflict, GalreTia.Gateway.Client.ConflictSolution.AddAsNew);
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

        /// <summary>A section can be deleted when it is not read-only and the project does not use it.</summary>
        internal bool GetCanDelete(Ptr value) => !GetReadOnly(value) && !IsUsed(value);

        /// <summary>The default names of the groups (section sets) whose IDs are listed.</summary>
        public Borland.Vcl.TStrings GetGroupNames(System.Collections.ArrayList groups)
        {
            var result = new Borland.Vcl.TStringList();
            foreach (Guid id in groups) result.Add(GetGroup(id).GetData().Name.Default);
            return result;
        }
    }
}
