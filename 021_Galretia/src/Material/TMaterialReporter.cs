/*
 * Turns a material's range zones for one standard into a three-row string table and works out
 * column widths for drawing that table on a canvas. GetMaterialSteelInformation builds the table.
 * GetMaterialSteelInformationAdaptedWidth measures the widest cell of each column with
 * GetMaterialSteelInformationColumnWidth. It then shrinks those widths with
 * AdaptColumnWidthToAvailableWidth when they exceed the available width. The methods share no
 * state, and the table from the first is the input to the measuring methods.
 */
using System;
using System.Runtime.InteropServices;
using Galretia;
using Borland.Delphi;
using GalreTia.UBSM.General;
using Borland.Vcl;

namespace GalreTia.Material
{
	using Math = System.Math;

    [TUnitName("GalreTia.Material.Report")]
	public partial class TMaterialReporter
	{
		/// <summary>
		/// Scales every width by the same factor, availableWidth / total, and only when the total
		/// exceeds availableWidth. For widths 100 and 300 with 200 available, the total of 400
		/// gives 50 and 150. A null array gives last = -1, so both loops are skipped.
		/// </summary>
		[TMethodAttribute(4)]
		internal static void AdaptColumnWidthToAvailableWidth(TMaterialReporter.ip Self, double availableWidth, ref int[] columnWidths)
		{
			int i;
			int totalWidth = 0;
			int last = (columnWidths != null ? columnWidths.Length : 0) - 1;
			for (i = 0; i <= last; ++i)
			{
				totalWidth = totalWidth + columnWidths[i];
			}
			if (totalWidth > availableWidth)
			{
				for (i = 0; i <= last; ++i)
				{
					columnWidths[i] = (int)Math.Round(columnWidths[i] * availableWidth / totalWidth);
				}
			}
		}

		/// <summary>
		/// Column 0 holds the row labels and each further column holds one zone. Row 0 shows the
		/// zone bounds, and rows 1 and 2 show the values for strength types 0 and 1.
		/// </summary>
		[TMethodAttribute(4)]
		public static string[][] GetMaterialSteelInformation(TMaterialReporter.ip Self, TMaterial material, GalreTia.UBSM.General.Standards standard, TGalretiaParameters Units, [DefaultParameterValue(false)] bool RTF)
		{
			TAdvListDouble zones = material.GetRangeZones(standard, TSteelParameterType.sptFy);
			// The zones come as a flat list of lower and upper bounds, two entries per zone, so a
			// list of 4 values gives 2 zones and a table of 3 columns.
			int zoneCount = (int)Math.Round(zones.Count / 2d);
			string[][] table = new string[3][];
			for (int row = 0; row < table.Length; row++)
			{
				table[row] = new string[zoneCount + 1];
			}
			table[0][0] = TBDTaalBox.GetString(TBDTaalBox.eq.ra, 12) + " (" + Units.BDGetUnits(15, RTF) + ")";
			for (int strength = 0; strength < 2; strength++)
			{
				table[strength + 1][0] = Galretia.Units.Material.GetStrengthTypeName((Galretia.TSteelParameterType)strength, TBDTaalBox.Language) + " (" + Units.BDGetUnits(28, RTF) + ")";
			}
			for (int zone = 0; zone < zoneCount; zone++)
			{
				// Each header cell joins zones[2*zone] and zones[2*zone+1] as "lower - upper".
				table[0][zone + 1] = Units.BDGetUserUnit(15, zones[2 * zone], false) + " - " + Units.BDGetUserUnit(15, zones[2 * zone + 1], false);
				for (int strength = 0; strength < 2; strength++)
				{
					table[strength + 1][zone + 1] = Units.BDGetUserUnit(28, material.GetRangeValue(standard, zone, strength), false);
				}
			}
			return table;
		}

		/// <summary>
		/// Each width is the widest text measured on the canvas among that column's cells, plus
		/// offset. The header row and first column are measured in bold and the other cells in the
		/// regular style.
		/// </summary>
		[TMethodAttribute(4)]
		public static int[] GetMaterialSteelInformationColumnWidth(TMaterialReporter.ip Self, string[][] data, TCanvas aCanvas, [DefaultParameterValue(0)] int offset)
		{
			TFontStyles Style = aCanvas.Font.Style;
			int[] widths = new int[0];
			try
			{
				int rowCount = data != null ? data.Length : 0;
				for (int row = 0; row < rowCount; row++)
				{
					int columnCount = data[row] != null ? data[row].Length : 0;
					if (row == 0)
					{
						// Row 0 sets the number of columns, and null or empty data gives an empty
						// array.
						widths = new int[columnCount];
					}
					for (int column = 0; column < columnCount; column++)
					{
						if (row == 0 || column == 0)
						{
							aCanvas.Font.Style = TFontStyles.fsBold;
						}
						else
						{
							aCanvas.Font.Style = default(TFontStyles);
						}
						widths[column] = Math.Max(widths[column], aCanvas.TextWidth(data[row][column]) + offset);
					}
				}
			}
			finally
			{
				// Restores the caller's font style even when measuring throws, because the loop
				// changes it for every cell.
				aCanvas.Font.Style = Style;
			}
			return widths;
		}

		[TMethodAttribute(4)]
		public static int[] GetMaterialSteelInformationAdaptedWidth(TMaterialReporter.ip Self, string[][] data, TCanvas aCanvas, double availableWidth, [DefaultParameterValue(0)] int offset)
		{
			int[] anArray = GetMaterialSteelInformationColumnWidth(Self, data, aCanvas, offset);
			// The measured array is rescaled in place through ref.
			AdaptColumnWidthToAvailableWidth(Self, availableWidth, ref anArray);
			return anArray;
		}

		/// <summary>
		/// This member and the ones after it, up to the static constructor, forward to
		/// TObjectHelper with this instance or Self.
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		[return: Borland.Delphi.TAliasTypeAttribute(typeof(Borland.Delphi.__na21253d601aa31a4612b438b))]
		public Borland.Delphi.__na21253d601aa31a4612b438b ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		[TMethodAttribute(4)]
		public static string ClassName(TMaterialReporter.ip Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		[TMethodAttribute(4)]
		public static bool ClassNameIs(TMaterialReporter.ip Self, [System.Runtime.InteropServices.InAttribute()] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		[TMethodAttribute(4)]
		[return: Borland.Delphi.TAliasTypeAttribute(typeof(Borland.Delphi.__na21253d601aa31a4612b438b))]
		public static Borland.Delphi.__na21253d601aa31a4612b438b ClassParent(TMaterialReporter.ip Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		[TMethodAttribute(4)]
		public static Type ClassInfo(TMaterialReporter.ip Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		[TMethodAttribute(4)]
		public static bool InheritsFrom(TMaterialReporter.ip Self, Borland.Delphi.__na21253d601aa31a4612b438b AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		[TMethodAttribute(4)]
		public static System.Reflection.MemberInfo MethodAddress(TMaterialReporter.ip Self, [System.Runtime.InteropServices.InAttribute()] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		[TMethodAttribute(4)]
		public static string MethodName(TMaterialReporter.ip Self, System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		public object FieldAddress([System.Runtime.InteropServices.InAttribute()] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		/// <summary>
		/// Forces the static initialization of GalreTia.Material.Units.Report to run before this
		/// class is first used.
		/// </summary>
		static TMaterialReporter()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Material.Units.Report).TypeHandle);
		}
	}

}
