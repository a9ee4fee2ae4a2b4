/*
 * Tests the TTaalbox translation component and the LangUtils file routines against a translation
 * file written for each instance. A line is "form|component", a type, and then tab-separated
 * texts, one per language. Line builds texts that end in their language number, so a translated
 * caption shows which language was read. The file holds two TaalForm lines, one Other line, and a
 * Strings section with s0 and a quoted s1. Dispose deletes the folder, and tests that call
 * KopieerBestand delete the TaalStr.TMP it leaves in the working directory.
 */
using System;
using System.IO;
using System.Linq;
using Borland.Delphi;
using Borland.Vcl;
using static Borland.Vcl.Units.Messages;
using Language;
using LangUtils;
using Xunit;
using LU = LangUtils.Units.LangUtils;

namespace Tests.LangUtils
{
    /// <summary>
    /// The constructor sets only the owner. The test's checks on Name, Button1's parent and
    /// Taalbox1's owner expect the fields to be filled when the form is created.
    /// </summary>
    public class TTaalForm : TForm
    {
        public TLabel Label1, Label2, Label3;
        public TPanel Panel1;
        public TButton Button1;
        public TTaalbox Taalbox1;
        public int Shown, Clicked;
        public TTaalForm() : base(null) { }
        /// <summary>
        /// These counters let the modal test check that the show handler and the button handler
        /// each ran once.
        /// </summary>
        public void FormShow(object Sender) => Shown++;
        public void Button1Click(object Sender) => Clicked++;
    }

    public class LangUtilsTests : IDisposable
    {
        /// <summary>
        /// Ends with a separator because the tests join file names by plain concatenation, as in
        /// Dir + "taal.txt".
        /// </summary>
        readonly string Dir = Path.Combine(Path.GetTempPath(), "taal" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;

        /// <summary>A compatible line: form|component, type and the fifteen languages "text-1" .. "text-15".</summary>
        static string Line(string Form, string Comp, string Text) =>
            Form + "|" + Comp + "\tCaption\t" + string.Join("\t", Enumerable.Range(1, 15).Select(i => Text + "-" + i)) + "\r\n";

        public LangUtilsTests()
        {
            Directory.CreateDirectory(Dir);
            // The s1 line has type String. Its first text is quoted with doubled inner quotes, and
            // its other fourteen texts are "*".
            File.WriteAllText(Dir + "taal.txt", Line("TaalForm", "Button1", "Close") + Line("TaalForm", "Label1", "Name")
                + Line("Other", "Edit1", "Other") + Line("Strings", "s0", "zero")
                + "Strings|s1\tString\t\"say \"\"hi\"\"\"\t" + string.Join("\t", Enumerable.Repeat("*", 14)) + "\r\n");
        }

        public void Dispose() => Directory.Delete(Dir, true);

        TTaalbox Box()
        {
            // The file name and its folder are set separately.
            var t = new TTaalbox(null) { TranslationFile = "taal.txt" };
            t.SetPathTaalBestand(Dir);
            return t;
        }

        [Fact]
        public void GetStringReadsTheStringsSectionInTheChosenLanguage()
        {
            var t = Box();
            // After this, GetString(0) reads language 3, and a second argument overrides the
            // language for one call.
            t.SetLanguageNumber(3);
            Assert.Equal("zero-3", t.GetString(0));
            Assert.Equal("zero-7", t.GetString(0, 7));
            Assert.Equal(3, t.GetLanguageNumber());
            // 16 is past the fifteen languages, so the number falls back to 1.
            t.SetLanguageNumber(16);
            Assert.Equal(1, t.GetLanguageNumber());
        }

        [Fact]
        public void ContainedStringsAreUnquotedAndPassedToOnFindString()
        {
            var t = Box();
            t.ContainStrings = true;
            // The handler gets the string number and the unquoted text and replaces the text, so
            // the result is prefixed with "1:".
            t.OnFindString += (object s, int n, ref string text) => text = n + ":" + text;
            Assert.Equal("1:say \"hi\"", t.GetString(1));
            // A number with no line in the Strings section gives an empty string.
            Assert.Equal("", t.GetString(5));
        }

        [Fact]
        public void ExecuteTranslatesTheOwnerFormBuiltFromItsLayout()
        {
            var f = new TTaalForm();
            Assert.Equal("TaalForm", f.Name);
            Assert.Same(f.Panel1, f.Button1.Parent);
            Assert.Same(f, TComponentHelper.get_Owner(f.Taalbox1));
            string translated = null;
            f.Taalbox1.OnFormTranslated += (s, name) => translated = name;
            // Translates into language 2 from the folder holding taal.txt.
            f.Taalbox1.Execute(2, false, Dir);
            Assert.Equal("TaalForm", translated);
            Assert.Equal("Close-2", f.Button1.Caption);
            Assert.Equal("Name-2", f.Label1.Caption);
            // Without a line of its own a caption takes the global translation of its text; a negative Tag is left alone.
            Assert.Equal(("Other-2", "Other-1"), (f.Label2.Caption, f.Label3.Caption));
            // A click posted to the button is delivered by ShowModal and closes the form with its ModalResult.
            MessageQueue.Post(f.Button1.Handle, WM_LBUTTONDOWN, IntPtr.Zero, (IntPtr)0x00050005);
            // 514 is the left-button-up message, so the press and release are both queued before
            // ShowModal runs its loop. The lParam puts x 5 in the low word and y 5 in the high
            // word.
            MessageQueue.Post(f.Button1.Handle, 514, IntPtr.Zero, (IntPtr)0x00050005);
            // The expected result 1 is the ModalResult the button click closes the form with.
            Assert.Equal(1, f.ShowModal());
            Assert.Equal((1, 1), (f.Shown, f.Clicked));
        }

        [Fact]
        public void IndexAndSectionSearchFindEachFormsFirstLine()
        {
            LU.IndexeerBestand(Dir + "taal.txt");
            // The index lists each form with the 1-based line of its first entry: TaalForm 1,
            // Other 3, Strings 4.
            Assert.Equal(new[] { "TaalForm", "1", "Other", "3", "Strings", "4" }, File.ReadAllLines(Dir + "taal.ind"));
            TList index = new TList();
            LU.IndexeerBestandAdvList(Dir + "taal.txt", ref index);
            Text f = null;
            Borland.Delphi.Units.System.AssignFile(ref f, Dir + "taal.txt");
            // With the index, the search stops at Other's first line, so the next line read is its
            // Edit1 entry.
            Assert.True(LU.ZoekSectieAdvList(ref f, -1, "Other", index));
            Assert.Equal("Edit1", LU.LeesVertaling(ref f).NaamComponent);
            // A form absent from the index gives false.
            Assert.False(LU.ZoekSectieAdvList(ref f, -1, "Missing", index));
            Borland.Delphi.Units.System.CloseFile(f);
        }

        [Fact]
        public void KopieerBestandLeavesOutTheFormAndSchrijfVertalingRoundTrips()
        {
            var list = new TList();
            string[] copy;
            // The copy lives in the working directory, so any earlier file is removed first.
            File.Delete("TaalStr.TMP");
            // TaalForm's lines go into list, and the other three lines are copied to TaalStr.TMP.
            try { LU.KopieerBestand(Dir + "taal.txt", list, "TaalForm"); copy = File.ReadAllLines("TaalStr.TMP"); }
            finally { File.Delete("TaalStr.TMP"); }
            Assert.Equal(new[] { "Button1", "Label1" }, list.Cast<TVertaling>().Select(v => v.NaamComponent));
            Assert.Equal(3, copy.Length);
            // The copy may start with a byte order mark, so it is trimmed before comparing.
            Assert.StartsWith("Other|Edit1\tCaption\tOther-1\t", copy[0].TrimStart('\uFEFF'));

            var v = new TVertaling { NaamForm = "F", NaamComponent = "C", TypeVertaling = "Hint" };
            v.Vertalingen[1] = "twee";
            Text t = null;
            Borland.Delphi.Units.System.AssignFile(ref t, Dir + "one.txt");
            Borland.Delphi.Units.System.Rewrite(t);
            LU.SchrijfVertaling(ref t, v, true);
            // Reset reopens the same Text from its start, so the line just written is read back.
            Borland.Delphi.Units.System.Reset(t);
            bool compatible = false;
            var back = LU.LeesVertaling(ref t, ref compatible);
            Borland.Delphi.Units.System.CloseFile(t);
            Assert.True(compatible);
            // Language 0 was never set and reads back empty, while language 1 reads "twee".
            Assert.Equal(("F", "C", "Hint", "", "twee"), (back.NaamForm, back.NaamComponent, back.TypeVertaling, back.Vertalingen[0], back.Vertalingen[1]));
        }

        [Fact]
        public void KopieerBestandReplacesAnOlderLongerCopy()
        {
            // Five old lines, more than the three the copy will have, show the file is replaced
            // and not overwritten in place.
            File.WriteAllText("TaalStr.TMP", string.Concat(Enumerable.Repeat(Line("Old", "Edit9", "Old"), 5)));
            string[] copy;
            try { LU.KopieerBestand(Dir + "taal.txt", new TList(), "TaalForm"); copy = File.ReadAllLines("TaalStr.TMP"); }
            finally { File.Delete("TaalStr.TMP"); }
            Assert.Equal(3, copy.Length);
            Assert.StartsWith("Other|Edit1\t", copy[0].TrimStart('\uFEFF'));
        }
    }
}
