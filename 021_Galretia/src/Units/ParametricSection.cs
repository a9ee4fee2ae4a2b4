/*
 * Holds one fixed table per kind of parametric cross-section, listing the values that describe a
 * section of that kind. Each entry has an internal name, a unit category and an alias. Most
 * entries use the category uSectionDimension, and the entries whose names start with s use uAngle.
 * Every table is built once in the static constructor and then read through internal static
 * fields. Nothing here computes or checks values, so the order, names and aliases in each list are
 * the whole contract for the code that reads them.
 */
using Borland.Delphi;
using Galretia;
namespace GalreTia.Units
{
	/// <summary>
	/// The class has no instance members, and every table is static. Callers use the fields
	/// directly instead of creating objects.
	/// </summary>
	public sealed class ParametricSection
	{
		/// <summary>
		/// Each field's array order is the order written in the static constructor. Code that reads
		/// entries by index depends on that order, and several shapes list the same names in a
		/// different order.
		/// </summary>
		internal static readonly RMeasurement[] M_SOLIDRECTANGULAR;
		internal static readonly RMeasurement[] M_T;
		internal static readonly RMeasurement[] M_SYMMETRICI;
		internal static readonly RMeasurement[] M_UNEQUALI;
		internal static readonly RMeasurement[] M_L;
		internal static readonly RMeasurement[] M_SOLIDZ;
		internal static readonly RMeasurement[] M_CHANNEL;
		internal static readonly RMeasurement[] M_RECTANGULARHOLLOW;
		internal static readonly RMeasurement[] M_SOLIDCIRCULAR;
		internal static readonly RMeasurement[] M_CIRCULARHOLLOW;
		internal static readonly RMeasurement[] M_TRIANGULARHOLLOW;
		internal static readonly RMeasurement[] M_ROUNDEDRECTANGULARHOLLOW;
		internal static readonly RMeasurement[] M_S;
		internal static readonly RMeasurement[] M_SIGMA;
		internal static readonly RMeasurement[] M_ASSYMETRICI;
		internal static readonly RMeasurement[] M_LIPPEDZ;
		internal static readonly RMeasurement[] M_C;
		internal static readonly RMeasurement[] M_SOLIDSYMMETRICQUADRILATERAL;
		internal static readonly RMeasurement[] M_SLOPEDT;
		internal static readonly RMeasurement[] M_OCTAGONALHOLLOW;
		internal static readonly RMeasurement[] M_LIPPEDC;
		internal static readonly RMeasurement[] M_DOUBLELIPPEDC;
		internal static readonly RMeasurement[] M_U;
		internal static readonly RMeasurement[] M_LIPPEDSIGMA;
		internal static readonly RMeasurement[] M_DELTA;
		internal static readonly RMeasurement[] M_RAIL;
		/// <summary>
		/// The three user-defined tables share a common start: each shorter list is an exact prefix
		/// of the next longer one.
		/// </summary>
		internal static readonly RMeasurement[] M_USERDEFINED_1;
		internal static readonly RMeasurement[] M_USERDEFINED_6;
		internal static readonly RMeasurement[] M_USERDEFINED_2_5;
		/// <summary>
		/// C# runs a static constructor once, before the first access to any of these fields, so
		/// every table exists before anything can read it. Readonly only stops the fields from
		/// being reassigned after this block. Writing into an element still changes the shared
		/// table for every later reader.
		/// </summary>
		static ParametricSection()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ParametricSection).TypeHandle);
			// Two entries, width and height, both dimensions. Each name is also its alias.
			M_SOLIDRECTANGULAR = new RMeasurement[]
			{
				new RMeasurement() { name = "B", unitType = Galretia.EUnitType.uSectionDimension, alias = "B"},
				new RMeasurement() { name = "H", unitType = Galretia.EUnitType.uSectionDimension, alias = "H"},
			};
			// Three of the four entries have an alias that differs from the name: tw shows as B, B
			// shows as bf, tf shows as hf, and only H stays the same. So name and alias cannot be
			// swapped when searching. Matching "B" against names gives the entry at index 2, while
			// matching "B" against aliases gives the entry at index 0.
			M_T = new RMeasurement[]
			{
				new RMeasurement() { name = "tw", unitType = Galretia.EUnitType.uSectionDimension, alias = "B"},
				new RMeasurement() { name = "H", unitType = Galretia.EUnitType.uSectionDimension, alias = "H"},
				new RMeasurement() { name = "B", unitType = Galretia.EUnitType.uSectionDimension, alias = "bf"},
				new RMeasurement() { name = "tf", unitType = Galretia.EUnitType.uSectionDimension, alias = "hf"},
			};
			// Five dimensions, with name equal to alias in every entry. M_CHANNEL below holds the
			// same five in the same order but is a separate array.
			M_SYMMETRICI = new RMeasurement[]
			{
				new RMeasurement() { name = "B", unitType = Galretia.EUnitType.uSectionDimension, alias = "B"},
				new RMeasurement() { name = "H", unitType = Galretia.EUnitType.uSectionDimension, alias = "H"},
				new RMeasurement() { name = "tw", unitType = Galretia.EUnitType.uSectionDimension, alias = "tw"},
				new RMeasurement() { name = "tf", unitType = Galretia.EUnitType.uSectionDimension, alias = "tf"},
				new RMeasurement() { name = "r", unitType = Galretia.EUnitType.uSectionDimension, alias = "r"},
			};
			// Ten dimensions: tw (alias B) and H, then four top-flange entries and four
			// bottom-flange entries. Each flange name is a or b, then t or b, then l or r. Its
			// alias replaces a with bf and b with hf and keeps the rest. For example, atl becomes
			// bftl and bbr becomes hfbr.
			M_UNEQUALI = new RMeasurement[]
			{
				new RMeasurement() { name = "tw", unitType = Galretia.EUnitType.uSectionDimension, alias = "B"},
				new RMeasurement() { name = "H", unitType = Galretia.EUnitType.uSectionDimension, alias = "H"},
				new RMeasurement() { name = "atl", unitType = Galretia.EUnitType.uSectionDimension, alias = "bftl"},
				new RMeasurement() { name = "atr", unitType = Galretia.EUnitType.uSectionDimension, alias = "bftr"},
				new RMeasurement() { name = "btl", unitType = Galretia.EUnitType.uSectionDimension, alias = "hftl"},
				new RMeasurement() { name = "btr", unitType = Galretia.EUnitType.uSectionDimension, alias = "hftr"},
				new RMeasurement() { name = "abl", unitType = Galretia.EUnitType.uSectionDimension, alias = "bfbl"},
				new RMeasurement() { name = "abr", unitType = Galretia.EUnitType.uSectionDimension, alias = "bfbr"},
				new RMeasurement() { name = "bbl", unitType = Galretia.EUnitType.uSectionDimension, alias = "hfbl"},
				new RMeasurement() { name = "bbr", unitType = Galretia.EUnitType.uSectionDimension, alias = "hfbr"},
			};
			// Five dimensions, including two separate radii r1 and r2. Name equals alias in each
			// entry.
			M_L = new RMeasurement[]
			{
				new RMeasurement() { name = "B", unitType = Galretia.EUnitType.uSectionDimension, alias = "B"},
				new RMeasurement() { name = "H", unitType = Galretia.EUnitType.uSectionDimension, alias = "H"},
				new RMeasurement() { name = "t", unitType = Galretia.EUnitType.uSectionDimension, alias = "t"},
				new RMeasurement() { name = "r1", unitType = Galretia.EUnitType.uSectionDimension, alias = "r1"},
				new RMeasurement() { name = "r2", unitType = Galretia.EUnitType.uSectionDimension, alias = "r2"},
			};
			// Six dimensions. The top pair is listed a-first (at, bt), but the bottom pair is
			// listed b-first (bb, ab), so index 4 is bb and index 5 is ab. Top aliases end in tl
			// and bottom aliases end in br, so at becomes bftl and bb becomes hfbr. As in M_T, tw
			// carries alias B.
			M_SOLIDZ = new RMeasurement[]
			{
				new RMeasurement() { name = "tw", unitType = Galretia.EUnitType.uSectionDimension, alias = "B"},
				new RMeasurement() { name = "H", unitType = Galretia.EUnitType.uSectionDimension, alias = "H"},
				new RMeasurement() { name = "at", unitType = Galretia.EUnitType.uSectionDimension, alias = "bftl"},
				new RMeasurement() { name = "bt", unitType = Galretia.EUnitType.uSectionDimension, alias = "hftl"},
				new RMeasurement() { name = "bb", unitType = Galretia.EUnitType.uSectionDimension, alias = "hfbr"},
				new RMeasurement() { name = "ab", unitType = Galretia.EUnitType.uSectionDimension, alias = "bfbr"},
			};
			// Same names, aliases and order as M_SYMMETRICI, held in a separate array.
			M_CHANNEL = new RMeasurement[]
			{
				new RMeasurement() { name = "B", unitType = Galretia.EUnitType.uSectionDimension, alias = "B"},
				new RMeasurement() { name = "H", unitType = Galretia.EUnitType.uSectionDimension, alias = "H"},
				new RMeasurement() { name = "tw", unitType = Galretia.EUnitType.uSectionDimension, alias = "tw"},
				new RMeasurement() { name = "tf", unitType = Galretia.EUnitType.uSectionDimension, alias = "tf"},
				new RMeasurement() { name = "r", unitType = Galretia.EUnitType.uSectionDimension, alias = "r"},
			};
			// Four dimensions, with tw at index 2 and tf at index 3.
			M_RECTANGULARHOLLOW = new RMeasurement[]
			{
				new RMeasurement() { name = "B", unitType = Galretia.EUnitType.uSectionDimension, alias = "B"},
				new RMeasurement() { name = "H", unitType = Galretia.EUnitType.uSectionDimension, alias = "H"},
				new RMeasurement() { name = "tw", unitType = Galretia.EUnitType.uSectionDimension, alias = "tw"},
				new RMeasurement() { name = "tf", unitType = Galretia.EUnitType.uSectionDimension, alias = "tf"},
			};
			// The only single-entry table: just H.
			M_SOLIDCIRCULAR = new RMeasurement[]
			{
				new RMeasurement() { name = "H", unitType = Galretia.EUnitType.uSectionDimension, alias = "H"},
			};
			// Two dimensions, H and tw. M_OCTAGONALHOLLOW has the same list.
			M_CIRCULARHOLLOW = new RMeasurement[]
			{
				new RMeasurement() { name = "H", unitType = Galretia.EUnitType.uSectionDimension, alias = "H"},
				new RMeasurement() { name = "tw", unitType = Galretia.EUnitType.uSectionDimension, alias = "tw"},
			};
			// Three dimensions. The first entry is named H but its alias is B, so a search by
			// alias finds no "H" in this table.
			M_TRIANGULARHOLLOW = new RMeasurement[]
			{
				new RMeasurement() { name = "H", unitType = Galretia.EUnitType.uSectionDimension, alias = "B"},
				new RMeasurement() { name = "tw", unitType = Galretia.EUnitType.uSectionDimension, alias = "tw"},
				new RMeasurement() { name = "r", unitType = Galretia.EUnitType.uSectionDimension, alias = "r"},
			};
			// Six dimensions. Unlike M_RECTANGULARHOLLOW, tf comes before tw here, so the two
			// tables do not share positions for those values. The radii are named ir and or, but
			// their aliases reverse the letters to ri and ro.
			M_ROUNDEDRECTANGULARHOLLOW = new RMeasurement[]
			{
				new RMeasurement() { name = "B", unitType = Galretia.EUnitType.uSectionDimension, alias = "B"},
				new RMeasurement() { name = "H", unitType = Galretia.EUnitType.uSectionDimension, alias = "H"},
				new RMeasurement() { name = "tf", unitType = Galretia.EUnitType.uSectionDimension, alias = "tf"},
				new RMeasurement() { name = "tw", unitType = Galretia.EUnitType.uSectionDimension, alias = "tw"},
				new RMeasurement() { name = "ir", unitType = Galretia.EUnitType.uSectionDimension, alias = "ri"},
				new RMeasurement() { name = "or", unitType = Galretia.EUnitType.uSectionDimension, alias = "ro"},
			};
			// Nine entries, all dimensions, with each name matching its alias.
			M_S = new RMeasurement[]
			{
				new RMeasurement() { name = "B", unitType = Galretia.EUnitType.uSectionDimension, alias = "B"},
				new RMeasurement() { name = "H", unitType = Galretia.EUnitType.uSectionDimension, alias = "H"},
				new RMeasurement() { name = "t", unitType = Galretia.EUnitType.uSectionDimension, alias = "t"},
				new RMeasurement() { name = "r", unitType = Galretia.EUnitType.uSectionDimension, alias = "r"},
				new RMeasurement() { name = "Ht", unitType = Galretia.EUnitType.uSectionDimension, alias = "Ht"},
				new RMeasurement() { name = "Hb", unitType = Galretia.EUnitType.uSectionDimension, alias = "Hb"},
				new RMeasurement() { name = "c", unitType = Galretia.EUnitType.uSectionDimension, alias = "c"},
				new RMeasurement() { name = "r", unitType = Galretia.EUnitType.uSectionDimension, alias = "r"},
				new RMeasurement() { name = "rw", unitType = Galretia.EUnitType.uSectionDimension, alias = "rw"},
			};
			// Sixteen entries. Five are angles: sct, scb, sft, sfb and sfw at the end. The other
			// eleven are dimensions. The last six entries (Ht, Hb, r, rw, wd, sfw) match
			// M_LIPPEDSIGMA entry for entry.
			M_SIGMA = new RMeasurement[]
			{
				new RMeasurement() { name = "H", unitType = Galretia.EUnitType.uSectionDimension, alias = "H"},
				new RMeasurement() { name = "t", unitType = Galretia.EUnitType.uSectionDimension, alias = "t"},
				new RMeasurement() { name = "Bt", unitType = Galretia.EUnitType.uSectionDimension, alias = "Bt"},
				new RMeasurement() { name = "Bb", unitType = Galretia.EUnitType.uSectionDimension, alias = "Bb"},
				new RMeasurement() { name = "ct", unitType = Galretia.EUnitType.uSectionDimension, alias = "ct"},
				new RMeasurement() { name = "cb", unitType = Galretia.EUnitType.uSectionDimension, alias = "cb"},
				new RMeasurement() { name = "sct", unitType = Galretia.EUnitType.uAngle, alias = "sct"},
				new RMeasurement() { name = "scb", unitType = Galretia.EUnitType.uAngle, alias = "scb"},
				new RMeasurement() { name = "sft", unitType = Galretia.EUnitType.uAngle, alias = "sft"},
				new RMeasurement() { name = "sfb", unitType = Galretia.EUnitType.uAngle, alias = "sfb"},
				new RMeasurement() { name = "Ht", unitType = Galretia.EUnitType.uSectionDimension, alias = "Ht"},
				new RMeasurement() { name = "Hb", unitType = Galretia.EUnitType.uSectionDimension, alias = "Hb"},
				new RMeasurement() { name = "r", unitType = Galretia.EUnitType.uSectionDimension, alias = "r"},
				new RMeasurement() { name = "rw", unitType = Galretia.EUnitType.uSectionDimension, alias = "rw"},
				new RMeasurement() { name = "wd", unitType = Galretia.EUnitType.uSectionDimension, alias = "wd"},
				new RMeasurement() { name = "sfw", unitType = Galretia.EUnitType.uAngle, alias = "sfw"},
			};
			// Eight dimensions, split into top and bottom pairs: widths Bt/Bb, flange thicknesses
			// tft/tfb and radii rt/rb. The single values H and tw sit between the widths and the
			// thicknesses.
			M_ASSYMETRICI = new RMeasurement[]
			{
				new RMeasurement() { name = "Bt", unitType = Galretia.EUnitType.uSectionDimension, alias = "Bt"},
				new RMeasurement() { name = "Bb", unitType = Galretia.EUnitType.uSectionDimension, alias = "Bb"},
				new RMeasurement() { name = "H", unitType = Galretia.EUnitType.uSectionDimension, alias = "H"},
				new RMeasurement() { name = "tw", unitType = Galretia.EUnitType.uSectionDimension, alias = "tw"},
				new RMeasurement() { name = "tft", unitType = Galretia.EUnitType.uSectionDimension, alias = "tft"},
				new RMeasurement() { name = "tfb", unitType = Galretia.EUnitType.uSectionDimension, alias = "tfb"},
				new RMeasurement() { name = "rt", unitType = Galretia.EUnitType.uSectionDimension, alias = "rt"},
				new RMeasurement() { name = "rb", unitType = Galretia.EUnitType.uSectionDimension, alias = "rb"},
			};
			// Eleven entries, four of them angles (sct, scb, sft, sfb). It uses the same names as
			// M_LIPPEDC, but starts H, t, Bb, Bt, while M_LIPPEDC starts Bt, Bb, H, t. From index
			// 4 onward the two lists agree.
			M_LIPPEDZ = new RMeasurement[]
			{
				new RMeasurement() { name = "H", unitType = Galretia.EUnitType.uSectionDimension, alias = "H"},
				new RMeasurement() { name = "t", unitType = Galretia.EUnitType.uSectionDimension, alias = "t"},
				new RMeasurement() { name = "Bb", unitType = Galretia.EUnitType.uSectionDimension, alias = "Bb"},
				new RMeasurement() { name = "Bt", unitType = Galretia.EUnitType.uSectionDimension, alias = "Bt"},
				new RMeasurement() { name = "ct", unitType = Galretia.EUnitType.uSectionDimension, alias = "ct"},
				new RMeasurement() { name = "cb", unitType = Galretia.EUnitType.uSectionDimension, alias = "cb"},
				new RMeasurement() { name = "sct", unitType = Galretia.EUnitType.uAngle, alias = "sct"},
				new RMeasurement() { name = "scb", unitType = Galretia.EUnitType.uAngle, alias = "scb"},
				new RMeasurement() { name = "sft", unitType = Galretia.EUnitType.uAngle, alias = "sft"},
				new RMeasurement() { name = "sfb", unitType = Galretia.EUnitType.uAngle, alias = "sfb"},
				new RMeasurement() { name = "r", unitType = Galretia.EUnitType.uSectionDimension, alias = "r"},
			};
			// Five dimensions: B, H, t, c and r.
			M_C = new RMeasurement[]
			{
				new RMeasurement() { name = "B", unitType = Galretia.EUnitType.uSectionDimension, alias = "B"},
				new RMeasurement() { name = "H", unitType = Galretia.EUnitType.uSectionDimension, alias = "H"},
				new RMeasurement() { name = "t", unitType = Galretia.EUnitType.uSectionDimension, alias = "t"},
				new RMeasurement() { name = "c", unitType = Galretia.EUnitType.uSectionDimension, alias = "c"},
				new RMeasurement() { name = "r", unitType = Galretia.EUnitType.uSectionDimension, alias = "r"},
			};
			// Three dimensions: two widths, Bt and Bb, and the height H.
			M_SOLIDSYMMETRICQUADRILATERAL = new RMeasurement[]
			{
				new RMeasurement() { name = "Bt", unitType = Galretia.EUnitType.uSectionDimension, alias = "Bt"},
				new RMeasurement() { name = "Bb", unitType = Galretia.EUnitType.uSectionDimension, alias = "Bb"},
				new RMeasurement() { name = "H", unitType = Galretia.EUnitType.uSectionDimension, alias = "H"},
			};
			// Five dimensions that follow M_T, except that the single web entry is split in two:
			// twt (alias Bt) and twb (alias Bb). B and tf keep the same aliases as in M_T, bf and
			// hf.
			M_SLOPEDT = new RMeasurement[]
			{
				new RMeasurement() { name = "twt", unitType = Galretia.EUnitType.uSectionDimension, alias = "Bt"},
				new RMeasurement() { name = "twb", unitType = Galretia.EUnitType.uSectionDimension, alias = "Bb"},
				new RMeasurement() { name = "H", unitType = Galretia.EUnitType.uSectionDimension, alias = "H"},
				new RMeasurement() { name = "B", unitType = Galretia.EUnitType.uSectionDimension, alias = "bf"},
				new RMeasurement() { name = "tf", unitType = Galretia.EUnitType.uSectionDimension, alias = "hf"},
			};
			// Same two entries, H and tw, as M_CIRCULARHOLLOW, in a separate array.
			M_OCTAGONALHOLLOW = new RMeasurement[]
			{
				new RMeasurement() { name = "H", unitType = Galretia.EUnitType.uSectionDimension, alias = "H"},
				new RMeasurement() { name = "tw", unitType = Galretia.EUnitType.uSectionDimension, alias = "tw"},
			};
			// Eleven entries. Bt, Bb, H and t come first, then the lip values ct and cb. The four
			// angles sct, scb, sft and sfb come next, and r is last.
			M_LIPPEDC = new RMeasurement[]
			{
				new RMeasurement() { name = "Bt", unitType = Galretia.EUnitType.uSectionDimension, alias = "Bt"},
				new RMeasurement() { name = "Bb", unitType = Galretia.EUnitType.uSectionDimension, alias = "Bb"},
				new RMeasurement() { name = "H", unitType = Galretia.EUnitType.uSectionDimension, alias = "H"},
				new RMeasurement() { name = "t", unitType = Galretia.EUnitType.uSectionDimension, alias = "t"},
				new RMeasurement() { name = "ct", unitType = Galretia.EUnitType.uSectionDimension, alias = "ct"},
				new RMeasurement() { name = "cb", unitType = Galretia.EUnitType.uSectionDimension, alias = "cb"},
				new RMeasurement() { name = "sct", unitType = Galretia.EUnitType.uAngle, alias = "sct"},
				new RMeasurement() { name = "scb", unitType = Galretia.EUnitType.uAngle, alias = "scb"},
				new RMeasurement() { name = "sft", unitType = Galretia.EUnitType.uAngle, alias = "sft"},
				new RMeasurement() { name = "sfb", unitType = Galretia.EUnitType.uAngle, alias = "sfb"},
				new RMeasurement() { name = "r", unitType = Galretia.EUnitType.uSectionDimension, alias = "r"},
			};
			// Eleven entries. It matches M_LIPPEDC except at indexes 6 and 7, where cct and ccb
			// are dimensions instead of the angles sct and scb. So only sft and sfb are angles
			// here.
			M_DOUBLELIPPEDC = new RMeasurement[]
			{
				new RMeasurement() { name = "Bt", unitType = Galretia.EUnitType.uSectionDimension, alias = "Bt"},
				new RMeasurement() { name = "Bb", unitType = Galretia.EUnitType.uSectionDimension, alias = "Bb"},
				new RMeasurement() { name = "H", unitType = Galretia.EUnitType.uSectionDimension, alias = "H"},
				new RMeasurement() { name = "t", unitType = Galretia.EUnitType.uSectionDimension, alias = "t"},
				new RMeasurement() { name = "ct", unitType = Galretia.EUnitType.uSectionDimension, alias = "ct"},
				new RMeasurement() { name = "cb", unitType = Galretia.EUnitType.uSectionDimension, alias = "cb"},
				new RMeasurement() { name = "cct", unitType = Galretia.EUnitType.uSectionDimension, alias = "cct"},
				new RMeasurement() { name = "ccb", unitType = Galretia.EUnitType.uSectionDimension, alias = "ccb"},
				new RMeasurement() { name = "sft", unitType = Galretia.EUnitType.uAngle, alias = "sft"},
				new RMeasurement() { name = "sfb", unitType = Galretia.EUnitType.uAngle, alias = "sfb"},
				new RMeasurement() { name = "r", unitType = Galretia.EUnitType.uSectionDimension, alias = "r"},
			};
			// Five dimensions: two widths Bt and Bb, then H, t and r.
			M_U = new RMeasurement[]
			{
				new RMeasurement() { name = "Bt", unitType = Galretia.EUnitType.uSectionDimension, alias = "Bt"},
				new RMeasurement() { name = "Bb", unitType = Galretia.EUnitType.uSectionDimension, alias = "Bb"},
				new RMeasurement() { name = "H", unitType = Galretia.EUnitType.uSectionDimension, alias = "H"},
				new RMeasurement() { name = "t", unitType = Galretia.EUnitType.uSectionDimension, alias = "t"},
				new RMeasurement() { name = "r", unitType = Galretia.EUnitType.uSectionDimension, alias = "r"},
			};
			// Sixteen entries, the same count as M_SIGMA. Index 0 is Bb rather than H. Indexes 6
			// and 7 are the dimensions cct and ccb where M_SIGMA has angles. So only sft, sfb and
			// sfw are angles here.
			M_LIPPEDSIGMA = new RMeasurement[]
			{
				new RMeasurement() { name = "Bb", unitType = Galretia.EUnitType.uSectionDimension, alias = "Bb"},
				new RMeasurement() { name = "Bt", unitType = Galretia.EUnitType.uSectionDimension, alias = "Bt"},
				new RMeasurement() { name = "H", unitType = Galretia.EUnitType.uSectionDimension, alias = "H"},
				new RMeasurement() { name = "t", unitType = Galretia.EUnitType.uSectionDimension, alias = "t"},
				new RMeasurement() { name = "ct", unitType = Galretia.EUnitType.uSectionDimension, alias = "ct"},
				new RMeasurement() { name = "cb", unitType = Galretia.EUnitType.uSectionDimension, alias = "cb"},
				new RMeasurement() { name = "cct", unitType = Galretia.EUnitType.uSectionDimension, alias = "cct"},
				new RMeasurement() { name = "ccb", unitType = Galretia.EUnitType.uSectionDimension, alias = "ccb"},
				new RMeasurement() { name = "sft", unitType = Galretia.EUnitType.uAngle, alias = "sft"},
				new RMeasurement() { name = "sfb", unitType = Galretia.EUnitType.uAngle, alias = "sfb"},
				new RMeasurement() { name = "Ht", unitType = Galretia.EUnitType.uSectionDimension, alias = "Ht"},
				new RMeasurement() { name = "Hb", unitType = Galretia.EUnitType.uSectionDimension, alias = "Hb"},
				new RMeasurement() { name = "r", unitType = Galretia.EUnitType.uSectionDimension, alias = "r"},
				new RMeasurement() { name = "rw", unitType = Galretia.EUnitType.uSectionDimension, alias = "rw"},
				new RMeasurement() { name = "wd", unitType = Galretia.EUnitType.uSectionDimension, alias = "wd"},
				new RMeasurement() { name = "sfw", unitType = Galretia.EUnitType.uAngle, alias = "sfw"},
			};
			// Seven dimensions: H, the widths Bt and Bb, then t, r, a and c.
			M_DELTA = new RMeasurement[]
			{
				new RMeasurement() { name = "H", unitType = Galretia.EUnitType.uSectionDimension, alias = "H"},
				new RMeasurement() { name = "Bt", unitType = Galretia.EUnitType.uSectionDimension, alias = "Bt"},
				new RMeasurement() { name = "Bb", unitType = Galretia.EUnitType.uSectionDimension, alias = "Bb"},
				new RMeasurement() { name = "t", unitType = Galretia.EUnitType.uSectionDimension, alias = "t"},
				new RMeasurement() { name = "r", unitType = Galretia.EUnitType.uSectionDimension, alias = "r"},
				new RMeasurement() { name = "a", unitType = Galretia.EUnitType.uSectionDimension, alias = "a"},
				new RMeasurement() { name = "c", unitType = Galretia.EUnitType.uSectionDimension, alias = "c"},
			};
			// Eight entries. Six are dimensions, and the last two, s1 and s2, are angles.
			M_RAIL = new RMeasurement[]
			{
				new RMeasurement() { name = "H", unitType = Galretia.EUnitType.uSectionDimension, alias = "H"},
				new RMeasurement() { name = "B", unitType = Galretia.EUnitType.uSectionDimension, alias = "B"},
				new RMeasurement() { name = "t", unitType = Galretia.EUnitType.uSectionDimension, alias = "t"},
				new RMeasurement() { name = "r", unitType = Galretia.EUnitType.uSectionDimension, alias = "r"},
				new RMeasurement() { name = "c1", unitType = Galretia.EUnitType.uSectionDimension, alias = "c1"},
				new RMeasurement() { name = "c2", unitType = Galretia.EUnitType.uSectionDimension, alias = "c2"},
				new RMeasurement() { name = "s1", unitType = Galretia.EUnitType.uAngle, alias = "s1"},
				new RMeasurement() { name = "s2", unitType = Galretia.EUnitType.uAngle, alias = "s2"},
			};
			// Three entries. The angle named s has the alias α, the only alias in these tables
			// that is not plain ASCII. Text compared against aliases must carry that character
			// exactly.
			M_USERDEFINED_1 = new RMeasurement[]
			{
				new RMeasurement() { name = "H", unitType = Galretia.EUnitType.uSectionDimension, alias = "H"},
				new RMeasurement() { name = "tw", unitType = Galretia.EUnitType.uSectionDimension, alias = "tw"},
				new RMeasurement() { name = "s", unitType = Galretia.EUnitType.uAngle, alias = "α"},
			};
			// The three entries of M_USERDEFINED_1 in the same order, followed by the dimension t.
			M_USERDEFINED_6 = new RMeasurement[]
			{
				new RMeasurement() { name = "H", unitType = Galretia.EUnitType.uSectionDimension, alias = "H"},
				new RMeasurement() { name = "tw", unitType = Galretia.EUnitType.uSectionDimension, alias = "tw"},
				new RMeasurement() { name = "s", unitType = Galretia.EUnitType.uAngle, alias = "α"},
				new RMeasurement() { name = "t", unitType = Galretia.EUnitType.uSectionDimension, alias = "t"},
			};
			// The four entries of M_USERDEFINED_6 in the same order, followed by the dimension d.
			// The first three values therefore sit at the same index in all three user-defined
			// tables.
			M_USERDEFINED_2_5 = new RMeasurement[]
			{
				new RMeasurement() { name = "H", unitType = Galretia.EUnitType.uSectionDimension, alias = "H"},
				new RMeasurement() { name = "tw", unitType = Galretia.EUnitType.uSectionDimension, alias = "tw"},
				new RMeasurement() { name = "s", unitType = Galretia.EUnitType.uAngle, alias = "α"},
				new RMeasurement() { name = "t", unitType = Galretia.EUnitType.uSectionDimension, alias = "t"},
				new RMeasurement() { name = "d", unitType = Galretia.EUnitType.uSectionDimension, alias = "d"},
			};
		}
	}
}
