using System.Collections;
using System.ComponentModel;
using Borland.Vcl;
using Galretia;
using GalreTia.Gateway.Client;

namespace Frm_ConflictResolution
{
    /// <summary>
    /// Lists import conflicts (RConflict records), each with its description and a choice between
    /// the imported item, the existing item or both. A read-only existing item cannot be replaced
    /// by the import, so that choice is disabled for it.
    /// </summary>
    [Borland.Delphi.TUnitName("Frm_ConflictResolution")]
    public class TConflictResolutionFrame : TFrame
    {
        public TScrollBox ScrollBox1;
        internal readonly ArrayList FConflicts = new ArrayList();
        internal readonly ArrayList FChoices = new ArrayList();

        /// <summary>The solutions offered, in the order of a choice's items.</summary>
        internal static readonly ConflictSolution[] Solutions = { ConflictSolution.UseImport, ConflictSolution.UseExisting, ConflictSolution.UseBoth };

        public TConflictResolutionFrame(Component AOwner) : base(AOwner)
        {
        }

        /// <summary>Adds one row per conflict; each choice starts at the conflict's default solution.</summary>
        public void Add(ArrayList conflicts)
        {
            foreach (RConflict conflict in conflicts)
            {
                var label = new TLabel(this);
                label.Parent = ScrollBox1;
                label.Caption = conflict.description.Text;
                var choice = new TRadioGroup(this);
                choice.Parent = ScrollBox1;
                foreach (var solution in Solutions)
                    choice.Items.Add(solution.ToString());
                choice.ItemIndex = System.Array.IndexOf(Solutions, conflict.solution);
                if (conflict.@readonly && choice.ItemIndex == 0)
                    choice.ItemIndex = 1;
                FConflicts.Add(conflict);
                FChoices.Add(choice);
            }
        }

        /// <summary>The conflicts with the solution chosen for each; an import over a read-only item becomes UseExisting.</summary>
        public ArrayList GetSolutions()
        {
            var result = new ArrayList();
            for (int i = 0; i < FConflicts.Count; i++)
            {
                var conflict = (RConflict)FConflicts[i];
                int index = ((TRadioGroup)FChoices[i]).ItemIndex;
                if (index >= 0)
                    conflict.solution = Solutions[index];
                if (conflict.@readonly && conflict.solution == ConflictSolution.UseImport)
                    conflict.solution = ConflictSolution.UseExisting;
                result.Add(conflict);
            }
            return result;
        }
    }
}
