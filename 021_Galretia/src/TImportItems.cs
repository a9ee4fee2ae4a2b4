using System;
using System.Collections;
using System.Linq;
using Galretia;
using GalreTia.Gateway.Client;
using Model = GalreTia.Gateway.Client.Delphi.Model;

namespace GalreTia
{
    /// <summary>
    /// The conflicts an import left in one of the model's library containers, as TImportManager and the
    /// conflict dialog see them. The existing item is the conflict's selected candidate, the conflicting
    /// item the proposed one. The dialog's solutions map onto the container's: the import replaces the
    /// existing item (UpdateExisting), the existing item is kept (ChangeToExisting), or both are kept
    /// (AddAsNew). The material container and the section containers share the member names, not a type.
    /// </summary>
    public abstract class TImportItems : IImportItems
    {
        internal readonly object FContainer;

        protected TImportItems(object container)
        {
            FContainer = container;
        }

        public ArrayList GetAllConflicts() =>
            FContainer == null ? new ArrayList() : new ArrayList(((IEnumerable)((dynamic)FContainer).UnresolvedConflicts).Cast<object>().ToArray());

        public ConflictType GetConflictType(object conflict) => (ConflictType)((dynamic)conflict).Description;

        public object GetExistingItem(object conflict)
        {
            dynamic c = conflict;
            return c.Candidates.Count == 0 ? null : c.Candidates[c.SelectedCandidateIndex].ListItem;
        }

        public object GetConflictingItem(object conflict) => ((dynamic)conflict).ProposedItem;

        public void ResolveConflict(object conflict, ConflictSolution solution)
        {
            switch (solution)
            {
                case ConflictSolution.UseImport: solution = ConflictSolution.UpdateExisting; break;
                case ConflictSolution.UseExisting: solution = ConflictSolution.ChangeToExisting; break;
                case ConflictSolution.UseBoth: solution = ConflictSolution.AddAsNew; break;
            }
            ((dynamic)FContainer).ResolveConflict((dynamic)conflict, solution);
        }

        public ConflictSolution DefaultSolution() => ConflictSolution.UseImport;

        public abstract string GetItemName();

        /// <summary>An item is a container's list item (with its Overview) or an overview item itself.</summary>
        static OverviewItemBase Overview(object item) => item as OverviewItemBase ?? (OverviewItemBase)((dynamic)item).Overview;

        public Guid GetID(object item) => Overview(item).ID;
        public int GetVersion(object item) => Overview(item).Version;
        public string GetName(object item) => Overview(item).Name?.Default ?? "";
        public DateTime GetDateTime(object item) => Overview(item).LastSaved;
        public bool GetIsReadOnly(object item) => item != null && Overview(item).ReadOnly;
    }

    public class TImportMaterialItems : TImportItems
    {
        public TImportMaterialItems() : base(null) { }
        public TImportMaterialItems(Model model) : base(model.MaterialDatabase) { }
        public override string GetItemName() => "Material";
    }

    public class TImportParametricSectionItems : TImportItems
    {
        public TImportParametricSectionItems() : base(null) { }
        public TImportParametricSectionItems(Model model) : base(model.ParametricSectionDatabase) { }
        public override string GetItemName() => "Parametric section";
    }

    public class TImportCustomSectionItems : TImportItems
    {
        public TImportCustomSectionItems() : base(null) { }
        public TImportCustomSectionItems(Model model) : base(model.CustomSectionDatabase) { }
        public override string GetItemName() => "Custom section";
    }

    public class TImportVariableSectionItems : TImportItems
    {
        public TImportVariableSectionItems() : base(null) { }
        public TImportVariableSectionItems(Model model) : base(model.VariableSectionDatabase) { }
        public override string GetItemName() => "Variable section";
    }
}
