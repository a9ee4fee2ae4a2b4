/*
 * Checks the conflict resolution dialog: its frame shows an entry for each import conflict and
 * returns each conflict with the solution picked for it, and the dialog itself returns nothing
 * when it is not confirmed.
 */
using System.Collections;
using Borland.Vcl;
using Dlg_ConflictResolution;
using Galretia;
using GalreTia.Gateway.Client;
using Xunit;
using Dialog = Dlg_ConflictResolution.Units.Dlg_ConflictResolution;

namespace Tests.Galretia
{
    public class ConflictResolutionTests
    {
        /// <summary>
        /// Builds a conflict whose description is a one-line string list holding the same text as
        /// the conflict itself.
        /// </summary>
        static RConflict Conflict(string text, ConflictSolution solution, bool readOnly)
        {
            var description = new TStringList();
            description.Add(text);
            return new RConflict { description = description, conflict = text, solution = solution, @readonly = readOnly };
        }

        [Fact]
        public void FrameListsTheConflictsAndReturnsTheChosenSolutions()
        {
            var form = new TConflictResolutionForm(null);
            var frame = form.ConflictResolutionFrame1;
            Assert.NotNull(frame.ScrollBox1);
            frame.Add(new ArrayList { Conflict("a", ConflictSolution.UseImport, false), Conflict("b", ConflictSolution.UseImport, true), Conflict("c", ConflictSolution.UseBoth, false) });
            // Three conflicts produce six controls in the scroll box; the radio groups at
            // positions 1 and 3 belong to the first and second conflicts.
            Assert.Equal(6, frame.ScrollBox1.ControlCount);
            ((TRadioGroup)frame.ScrollBox1.get_Controls(1)).ItemIndex = 1;
            ((TRadioGroup)frame.ScrollBox1.get_Controls(3)).ItemIndex = 0;
            var solutions = frame.GetSolutions();
            Assert.Equal(ConflictSolution.UseExisting, ((RConflict)solutions[0]).solution);
            // A read-only existing item is never replaced by the import.
            Assert.Equal(ConflictSolution.UseExisting, ((RConflict)solutions[1]).solution);
            // The third conflict's group was left untouched, so its initial solution comes back
            // unchanged.
            Assert.Equal(ConflictSolution.UseBoth, ((RConflict)solutions[2]).solution);
            Assert.Equal("c", ((RConflict)solutions[2]).conflict);
        }

        [Fact]
        public void DialogClosedWithoutOkSettlesNothing()
        {
            // Nobody presses OK in the test, so the dialog settles no conflict and returns an
            // empty list.
            Assert.Empty(Dialog.ShowConflictResolutionForm(new ArrayList { Conflict("a", ConflictSolution.UseImport, false) }));
        }
    }
}
