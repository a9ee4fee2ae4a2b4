/*
 * Arranges a parametric section's measurement names in a grid made of columns, each a TStringList
 * padded with empty strings to the requested row count. UnequalI and SolidZ sections get a fixed
 * two-column layout. Every other type has its measurements filled column by column in the order
 * GetMeasurements returns them. Rows and Columns are recomputed from the content on every read, so
 * they count only up to the last non-empty entries rather than the requested size.
 */
using System;
using System.Collections;
using Borland.Vcl;
using GalreTia;
using Galretia;
using Borland.Delphi;

namespace FenbeBex
{
	using ComponentModel = System.ComponentModel;
	
	#region TMeasurementMatrix
	
	public partial class TMeasurementMatrix
	{
		internal TParametricSection FSection;
		
		/// <summary>
		/// List of columns built once in the constructor; each entry is a TStringList.
		/// </summary>
		internal ArrayList FMeasurements;

		/// <summary>
		/// Returns an empty list when there is no section or either size is below 1. A fixed layout
		/// applies only if the size is big enough for it (UnequalI 6x2, SolidZ 4x2); otherwise the
		/// general fill is used. For example, 10 measurements in 8 rows and 2 columns give column 0
		/// the first 8 and column 1 the last 2 plus 6 blanks. Measurements beyond rows times
		/// columns are dropped.
		/// </summary>
		internal ArrayList GetMeasurementMatrix(int rows, int columns)
		{
			TStringList column;
			int j = default(int);
			int i = default(int);
			int i_2 = default(int);
			ArrayList getMeasurementMatrix = default(ArrayList);
			
			 getMeasurementMatrix = new ArrayList();
			
			if ((FSection!= null) && rows> 0 && columns> 0)
			{
				bool validSection = default(bool);
				
				int k = default(int);
				
				TStringList currMeasurements = FSection.GetMeasurements();
				
				validSection = false;
				
				switch (((Galretia.TSection)FSection).SectionType)
				{
					case Galretia.ESectionType.UnequalI:
					{
						if (rows >= 6 && columns >= 2)
						{
							validSection = true;
							
							column = new TStringList();
							column.Add("tw");
							column.Add("H");
							column.Add("atl");
							column.Add("btl");
							column.Add("abl");
							column.Add("bbl");
							getMeasurementMatrix.Add(column);
							
							column = new TStringList();
							column.Add("");
							column.Add("");
							column.Add("atr");
							column.Add("btr");
							column.Add("abr");
							column.Add("bbr");
							getMeasurementMatrix.Add(column);
						}
						
						break;
					}
					
					case Galretia.ESectionType.SolidZ:
					{
						if (rows >= 4 && columns >= 2)
						{
							validSection = true;
							
							column = new TStringList();
							column.Add("tw");
							column.Add("H");
							column.Add("at");
							column.Add("bt");
							getMeasurementMatrix.Add(column);
							
							column = new TStringList();
							column.Add("");
							column.Add("");
							column.Add("bb");
							column.Add("ab");
							getMeasurementMatrix.Add(column);
						}
						
						break;
					}
				}
				
				// Pads the fixed layout: extra columns are added empty and every column is
				// extended with blanks to the row count.
				if (validSection)
				{
					
					for (j = 0; j <= columns - 1; j++)
					{
						if (j < getMeasurementMatrix.Count)
						{
							column = (TStringList)getMeasurementMatrix[j];
						}
						else
						{
							column = new TStringList();
							getMeasurementMatrix.Add(column);
						}
						
						
						for (i = 0; i <= rows - 1; i++)
						{
							if (i >= column.Count)
							{
								column.Add("");
							}
							
							
						}
						
						getMeasurementMatrix[j] = column;
					}
				}
				else
				{
					k = 0;
					
					for (i_2 = 0; i_2 <= columns - 1; i_2++)
					{
						column = new TStringList();
						
						
						for (j = 0; j <= rows - 1; j++)
						{
							if (k< currMeasurements.Count)
							{
								column.Add(currMeasurements.get_Strings(k));
								k++;
							}
							else
							{
								column.Add("");
							}
						}
						
						getMeasurementMatrix.Add(column);
					}
				}
			}
			
			return getMeasurementMatrix;
		}
		
		/// <summary>
		/// Walks back from the end and returns the start of the trailing run of entries equal to
		/// value, or -1 if the last entry differs or the list is empty. For example,
		/// ["a","b","",""] with "" gives 2.
		/// </summary>
		internal static int LastIndexOf(string value, TStringList list)
		{
			int i;
			int lastIndexOf;
			bool notFound = default(bool);
			
			 lastIndexOf= -1; 
			
			notFound = true;
			
			for (i = list.Count - 1; i >= 0 && notFound; i--)
				if (list.get_Strings(i) == value) lastIndexOf= i; else notFound = false;
			
			return lastIndexOf;
		}
		
		public TMeasurementMatrix(TParametricSection section, int rows, int columns)
		{
			FSection = section;
			FMeasurements = GetMeasurementMatrix(rows, columns);
		}

		/// <summary>
		/// Finds the first match column by column, top to bottom, and leaves -1 in both outputs
		/// when nothing matches. Searching for "" matches padding.
		/// </summary>
		public void GetMatrixPosition(string value, ref int row, ref int column)
		{
			TStringList subList;
			int j = default(int);
			bool foundValue = default(bool);
			
			 row= -1; column= -1; 
			  foundValue = false;
			
			for (int subListIdx = 0; subListIdx < FMeasurements.Count && !foundValue; subListIdx++)
			 {
				 subList = (TStringList)FMeasurements[subListIdx];
				
				for (j = 0; j <= subList.Count - 1 && !foundValue; j++) {
					foundValue = subList.get_Strings(j) == value;
					
					if (foundValue) {
						row= j;
						column= subListIdx;
					}
				}
			 }
		}

		/// <summary>
		/// Scans columns from the last one backward and stops at the first that has any non-empty
		/// entry, returning its index plus one; if every column is blank the result is 0.
		/// </summary>
		public int GetColumns()
		{
			int i = default(int);
			int i_2 = default(int);
			int getColumns = default(int);
			bool colNotEmpty = default(bool);
			
			 getColumns = 0;
			
			colNotEmpty = default(bool);
			
			for (i_2 = FMeasurements.Count - 1; i_2 >= 0 && !colNotEmpty; i_2--)
			{
				 colNotEmpty = false;
				
				for (i = 0; i <= (FMeasurements[i_2] as TStringList).Count - 1 && !colNotEmpty; colNotEmpty = !string.IsNullOrEmpty((FMeasurements[i_2] as TStringList).get_Strings(i)), i++) {
					
				}
				
				if (colNotEmpty) getColumns = i_2 + 1;
			}
			
			return getColumns;
		}

		/// <summary>
		/// Each column's used length is where its trailing blanks begin, or its full count if it
		/// has none, and the result is the largest of these. Leading blanks, as in the fixed
		/// layouts' second column, still count. For example, an UnequalI matrix of 8 rows gives 6.
		/// </summary>
		public int GetRows()
		{
			int i = default(int);
			int lastIndex = default(int);
			int getRows = default(int);
			
			 getRows = 0;
			
			for (i = FMeasurements.Count - 1; i >= 0; i--)
			{
				lastIndex = TMeasurementMatrix.LastIndexOf("", FMeasurements[i] as TStringList);
				
				if (lastIndex == -1) lastIndex = (FMeasurements[i] as TStringList).Count;
				
				getRows = System.Math.Max(getRows, lastIndex);
			}
			
			return getRows;
		}
		
		[ComponentModel::Browsable(false)]
		public ArrayList Matrix
		{
			get
			{
				return FMeasurements;
			}
		}
		
		[ComponentModel::Browsable(false)]
		public int Rows
		{
			get
			{
				return GetRows();
			}
		}
		
		[ComponentModel::Browsable(false)]
		public int Columns
		{
			get
			{
				return GetColumns();
			}
		}

		public void Free()
		{
			TObjectHelper.Free(this);
		}
	}

	#endregion
}
