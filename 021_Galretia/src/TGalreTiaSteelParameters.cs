/*
 * Holds steel material settings (a norm code, an ordered list of strength items and eight gamma
 * values) and moves them between XML, other instances and a TMaterial. Reading XML sets Norm
 * first, because the norm picks the standard whose table in GetStandardGamma supplies the default
 * for any missing GM0..GM7 entry. Strengths are not read from XML. They come in through
 * SetStrengths or Assign, which give this instance its own clones. AddTo is the output path: it
 * writes the eight gammas and turns the strength items into two point lists on the material.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Galretia;
using GalreTia.UBSM.General;
using Galretia.Units;
using GalreTia.UBSM.Math;
#pragma warning disable 1591

namespace GalreTia
{
	[TUnitNameAttribute("GalreTia.MaterialIO")]
	[Serializable]
	public partial class TGalreTiaSteelParameters
	{
		
		/// <summary>
		/// Norm code. NormInformation.GetStandard turns it into a standard when the gamma defaults
		/// are needed.
		/// </summary>
		public int Norm;
		
		/// <summary>
		/// Ordered strength items; may be null, which every reader in this class treats as zero
		/// items.
		/// </summary>
		public TStrengthItem[] strengths;
		
		/// <summary>
		/// Eight entries indexed 0..7 by every loop here and by GetStandardGamma; this class only
		/// overwrites elements and never replaces the array.
		/// </summary>
		public double[] Steel_GammaM = new double[8]{0, 0, 0, 0, 0, 0, 0, 0};
		
		public virtual void Assign(TGalreTiaSteelParameters item)
		{
			Norm = item.Norm;
			// Clones each source item, so later edits to the source's items do not reach this
			// instance.
			SetStrengths(item.strengths);
			// Copies element by element into this instance's own array; item.Steel_GammaM must
			// hold at least eight values.
			for(int k = 0; k != 8; k++)
			{
				Steel_GammaM[k] = item.Steel_GammaM[k];
			}
		}
		
		public virtual bool Equals(TGalreTiaSteelParameters item)
		{
			// Instances are equal only when their runtime class names match exactly, so a subclass
			// instance never equals a base instance with the same data.
			bool result = string.CompareOrdinal(ClassName(Borland.Delphi.Units.System.GetMetaFromObject(this) as TGalreTiaSteelParameters.Meta), ClassName(Borland.Delphi.Units.System.GetMetaFromObject(item) as TGalreTiaSteelParameters.Meta)) == 0;
			if(result)
			{
				// A null array counts as zero items, so null and an empty array compare equal.
				int count = strengths == null ? 0 : strengths.Length;
				int itemCount = item.strengths == null ? 0 : item.strengths.Length;
				result = count == itemCount && Norm == item.Norm;
				if(result)
				{
					for(int i = 0; result && i < count; i++)
					{
						// Items are compared pairwise by position, so the same items in a
						// different order are unequal.
						result = strengths[i].Equals(item.strengths[i]);
					}

					for(int i = 0; result && i < 8; i++)
					{
						// Gammas match within a tolerance of 0.01, so 1.10 and 1.105 count as
						// equal.
						result = Galretia.Units.GeneralTools.CompareReal(Steel_GammaM[i], item.Steel_GammaM[i], 0.01);
					}
				}
			}

			return result;
		}

		public virtual void ReadFromXMLFile(TXmlNode ParentObject)
		{
			// Norm must be read before the gammas, because each gamma's default depends on the
			// standard derived from it.
			Norm = Galretia.Units.GeneralTools.ReadIntegerInXML(ParentObject, "Norm", 0, -1);
			for(int k = 0; k != 8; k++)
			{
				// Reads GM0..GM7. A missing entry takes the standard's default; for Spain, GM2
				// falls back to 1.25.
				Steel_GammaM[k] = Galretia.Units.GeneralTools.ReadDoubleInXML(ParentObject, "GM" + (Borland.Vcl.Units.SysUtils.IntToStr(k)), GetStandardGamma(Borland.Delphi.Units.System.GetMetaFromObject(this) as TGalreTiaSteelParameters.Meta, k, Galretia.Units.NormInformation.GetStandard(Norm, 0, GalreTia.UBSM.Physical.MaterialType.Steel)), -1);
			}
		}

		public virtual void ReadFromXMLFile(IXMLNode ParentObject)
		{
			// Same reading order as the TXmlNode overload, through the IXMLNode readers.
			Norm = Galretia.Units.GeneralTools.ReadIntegerInXMLFile(ParentObject, "Norm", 0, -1);
			for(int k = 0; k != 8; k++)
			{
				Steel_GammaM[k] = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(ParentObject, "GM" + (Borland.Vcl.Units.SysUtils.IntToStr(k)), GetStandardGamma(Borland.Delphi.Units.System.GetMetaFromObject(this) as TGalreTiaSteelParameters.Meta, k, Galretia.Units.NormInformation.GetStandard(Norm, 0, GalreTia.UBSM.Physical.MaterialType.Steel)), -1);
			}
		}

		public void SetStrengths(TStrengthItem[] strengths)
		{
			TGalreTiaSteelParameters gl = this;
			TStrengthItem[] array = this.strengths;
			int num;
			int num2;
			// A null source gives an empty array, not null.
			num = strengths == null ? 0 : strengths.Length;
			TStrengthItem[] array2 = array;
			int num3 = num;
			if(num < 0)
			{
				num3 = 0;
			}

			// The new array has the source length; the loop below then fills every slot with a
			// clone.
			TStrengthItem[] array3 = new TStrengthItem[num3];
			TStrengthItem[] array4 = array3;
			if(num > 0 && array2 != null)
			{
				int i = array2.Length;
				if(i > num)
				{
					i = num;
				}

				if(i > 0)
				{
					Array.Copy(array2, 0, array4, 0, i);
				}
			}

			// The field is replaced before cloning, but the parameter still refers to the source
			// array, so passing this instance's own strengths also works.
			gl.strengths = array3;
			num2 = 0;
			num = strengths == null ? 0 : strengths.Length;
			int num4 = num2;
			while(true)
			{
				if(num4 == num)
				{
					break;
				}

				// A null item in the source throws here, partway through the copy.
				this.strengths[num4] = strengths[num4].Clone();
				num4++;
			}
		}

		/// <summary>
		/// No range check; an index outside 0..7 throws IndexOutOfRangeException.
		/// </summary>
		public double GetSteel_GammaM(int index)
		{
			double result = Steel_GammaM[index];
			return result;
		}

		public void SetSteel_GammaM(int index, double Value)
		{
			Steel_GammaM[index] = Value;
		}
		
		/// <summary>
		/// Writes each gamma under the given standard, then builds one point list for each of the
		/// two value slots of the strength items.
		/// </summary>
		public void AddTo(GalreTia.UBSM.General.Standards standard, ref TMaterial material)
		{
			
			for(int k = 0; k != 8; k++)
			{
				material.SetSteel_Gamma(k, standard, Steel_GammaM[k]);
			}

			// Pass i reads values[i] of every item and sends the list as TSteelParameterType i.
			for(int i = 0; i != 2; i++)
			{
				ArrayList arrayList = new ArrayList();
				// X of the next TNormItem point; starts at 0 and becomes the scaled upper limit of
				// the previous accepted TNormItem or TNADItem.
				double rangeStart = 0;
				for(int j = 0; j != (strengths == null ? 0 : strengths.Length); j++)
				{
					if(strengths[j] is TNormItem)
					{
						TNormItem tNormItem = (TNormItem)strengths[j];
						// A TNormItem whose upperLimit is about zero (within 1E-06) adds no point
						// and leaves rangeStart unchanged.
						if(Galretia.Units.GeneralTools.CompareReal(tNormItem.upperLimit, 0, 1E-06) == false)
						{
							Vector2 vector = new Vector2();
							vector.X = rangeStart;
							// Limits are scaled by 0.001 and values by 1E+06. With upperLimit 16
							// and values[0] 235, pass 0 adds (0, 2.35E+08) and moves rangeStart to
							// 0.016.
							double value = tNormItem.values[i] * 1E+06;
							if(double.IsNaN(value) || double.IsInfinity(value))
							{
								throw new OverflowException();
							}

							vector.Y = value;
							arrayList.Add(vector);
							// After the last item only, a closing point (upper limit, 0) ends the
							// list. If the last item is a skipped TNormItem, no closing point is
							// added.
							if(j == ((strengths == null ? 0 : strengths.Length) - 1))
							{
								Vector2 vector2 = new Vector2();
								value = tNormItem.upperLimit * 0.001;
								if(double.IsNaN(value) || double.IsInfinity(value))
								{
									throw new OverflowException();
								}

								vector2.X = value;
								vector2.Y = 0;
								arrayList.Add(vector2);
							}

							value = tNormItem.upperLimit * 0.001;
							if(double.IsNaN(value) || double.IsInfinity(value))
							{
								throw new OverflowException();
							}

							rangeStart = value;
						}
					}
					else if(strengths[j] is TNADItem)
					{
						TNADItem tNADItem = (TNADItem)strengths[j];
						Vector2 vector3 = new Vector2();
						// A TNADItem supplies its own lowerLimit as X and ignores rangeStart.
						double value = tNADItem.lowerLimit * 0.001;
						if(double.IsNaN(value) || double.IsInfinity(value))
						{
							throw new OverflowException();
						}

						vector3.X = value;
						value = tNADItem.values[i] * 1E+06;
						if(double.IsNaN(value) || double.IsInfinity(value))
						{
							throw new OverflowException();
						}

						vector3.Y = value;
						arrayList.Add(vector3);
						if(j == ((strengths == null ? 0 : strengths.Length) - 1))
						{
							Vector2 vector4 = new Vector2();
							value = tNADItem.upperLimit * 0.001;
							if(double.IsNaN(value) || double.IsInfinity(value))
							{
								throw new OverflowException();
							}

							vector4.X = value;
							vector4.Y = 0;
							arrayList.Add(vector4);
						}

						// Updates rangeStart so that a following TNormItem starts where this item
						// ends.
						value = tNADItem.upperLimit * 0.001;
						if(double.IsNaN(value) || double.IsInfinity(value))
						{
							throw new OverflowException();
						}

						rangeStart = value;
					}
				}

				// The loop counter is cast through byte to pick the parameter type.
				material.SetSteelStrengthFunction(arrayList, (Galretia.TSteelParameterType)(byte)i, standard);
			}
		}
		
		/// <summary>
		/// Returns the built-in default for one of the eight gamma slots under a standard. A
		/// standard with no case of its own uses the default column, and an index outside 0..7
		/// returns 1.
		/// </summary>
		[TMethodAttribute(TMethodAttributeKind.ClassMethod)]
		public static double GetStandardGamma(TGalreTiaSteelParameters.Meta Self, int gammaIndex, GalreTia.UBSM.General.Standards standard)
		{
			double result = 1;
			switch(standard)
			{
				case GalreTia.UBSM.General.Standards.Spain:
				{
					switch(gammaIndex)
					{
						case 0:
						{
							result = 1.1;
							break;
						}

						case 1:
						{
							result = 1.1;
							break;
						}

						case 2:
						{
							result = 1.25;
							break;
						}

						case 3:
						{
							result = 1.25;
							break;
						}

						case 4:
						{
							result = 1;
							break;
						}

						case 5:
						{
							result = 1;
							break;
						}

						case 6:
						{
							result = 1;
							break;
						}

						case 7:
						{
							result = 1.1;
							break;
						}
					}

					break;
				}

				// Both Belgian standards share one table.
				case GalreTia.UBSM.General.Standards.BelgiumNBN:
				case GalreTia.UBSM.General.Standards.BelgiumBNB:
				{
					switch(gammaIndex)
					{
						case 0:
						{
							result = 1;
							break;
						}

						case 1:
						{
							result = 1;
							break;
						}

						case 2:
						{
							result = 1.25;
							break;
						}

						case 3:
						{
							result = 1.25;
							break;
						}

						case 4:
						{
							result = 1;
							break;
						}

						case 5:
						{
							result = 1;
							break;
						}

						case 6:
						{
							result = 1;
							break;
						}

						case 7:
						{
							result = 1.1;
							break;
						}
					}

					break;
				}

				case GalreTia.UBSM.General.Standards.Netherlands:
				{
					switch(gammaIndex)
					{
						case 0:
						{
							result = 1.1;
							break;
						}

						case 1:
						{
							result = 1.25;
							break;
						}

						case 2:
						{
							result = 1.25;
							break;
						}

						case 3:
						{
							result = 1.25;
							break;
						}

						case 4:
						{
							result = 1.25;
							break;
						}

						case 5:
						{
							result = 0;
							break;
						}

						case 6:
						{
							result = 0;
							break;
						}

						case 7:
						{
							result = 0;
							break;
						}
					}

					break;
				}

				case GalreTia.UBSM.General.Standards.France:
				{
					switch(gammaIndex)
					{
						case 0:
						{
							result = 1.05;
							break;
						}

						case 1:
						{
							result = 1.05;
							break;
						}

						case 2:
						{
							result = 1.25;
							break;
						}

						case 3:
						{
							result = 1.25;
							break;
						}

						case 4:
						{
							result = 1;
							break;
						}

						case 5:
						{
							result = 1;
							break;
						}

						case 6:
						{
							result = 1;
							break;
						}

						case 7:
						{
							result = 1.1;
							break;
						}
					}

					break;
				}

				case GalreTia.UBSM.General.Standards.Portugal:
				{
					switch(gammaIndex)
					{
						case 0:
						{
							result = 1;
							break;
						}

						case 1:
						{
							result = 1;
							break;
						}

						case 2:
						{
							result = 0;
							break;
						}

						case 3:
						{
							result = 0;
							break;
						}

						case 4:
						{
							result = 0;
							break;
						}

						case 5:
						{
							result = 0;
							break;
						}

						case 6:
						{
							result = 0;
							break;
						}

						case 7:
						{
							result = 0;
							break;
						}
					}

					break;
				}

				// A user-defined standard defaults every slot to 0.
				case GalreTia.UBSM.General.Standards.UserDefined:
				{
					switch(gammaIndex)
					{
						case 0:
						{
							result = 0;
							break;
						}

						case 1:
						{
							result = 0;
							break;
						}

						case 2:
						{
							result = 0;
							break;
						}

						case 3:
						{
							result = 0;
							break;
						}

						case 4:
						{
							result = 0;
							break;
						}

						case 5:
						{
							result = 0;
							break;
						}

						case 6:
						{
							result = 0;
							break;
						}

						case 7:
						{
							result = 0;
							break;
						}
					}

					break;
				}

				// Both UK standards share one table.
				case GalreTia.UBSM.General.Standards.UK:
				case GalreTia.UBSM.General.Standards.UKNA:
				{
					switch(gammaIndex)
					{
						case 0:
						{
							result = 1.05;
							break;
						}

						case 1:
						{
							result = 1.05;
							break;
						}

						case 2:
						{
							result = 1.25;
							break;
						}

						case 3:
						{
							result = 1.25;
							break;
						}

						case 4:
						{
							result = 1;
							break;
						}

						case 5:
						{
							result = 1;
							break;
						}

						case 6:
						{
							result = 1;
							break;
						}

						case 7:
						{
							result = 1.1;
							break;
						}
					}

					break;
				}

				// Covers every standard without its own case. Example: index 1 gives 1.25 here,
				// against 1.1 for Spain.
				default:
				{
					switch(gammaIndex)
					{
						case 0:
						{
							result = 1.1;
							break;
						}

						case 1:
						{
							result = 1.25;
							break;
						}

						case 2:
						{
							result = 1.25;
							break;
						}

						case 3:
						{
							result = 1.25;
							break;
						}

						case 4:
						{
							result = 1.25;
							break;
						}

						case 5:
						{
							result = 0;
							break;
						}

						case 6:
						{
							result = 0;
							break;
						}

						case 7:
						{
							result = 0;
							break;
						}
					}

					break;
				}
			}

			return result;
		}
		
		/// <summary>
		/// Exposes the gamma array as an indexer named GammaM, hidden from property browsers; same
		/// range rule as GetSteel_GammaM.
		/// </summary>
		[IndexerName("GammaM")]
		[Browsable(false)]
		public double this[int index]
		{
			
			get
			{
				double steel_GammaM = GetSteel_GammaM(index);
				return steel_GammaM;
			}
			
			set
			{
				SetSteel_GammaM(index, value);
			}
		}
		
		/// <summary>
		/// Class-level helpers from here on forward this instance or its meta-class to
		/// TObjectHelper.
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		
		[return: TAliasTypeAttribute(typeof(_TClass))]
		public _TClass ClassType()
		{
			return TObjectHelper.ClassType(this) as _TClass;
		}
		
		/// <summary>
		/// Equals compares the names returned here.
		/// </summary>
		[TMethodAttribute(TMethodAttributeKind.ClassMethod)]
		public static string ClassName(TGalreTiaSteelParameters.Meta Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		
		[TMethodAttribute(TMethodAttributeKind.ClassMethod)]
		public static bool ClassNameIs(TGalreTiaSteelParameters.Meta Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[return: TAliasTypeAttribute(typeof(_TClass))]
		[TMethodAttribute(TMethodAttributeKind.ClassMethod)]
		public static _TClass ClassParent(TGalreTiaSteelParameters.Meta Self)
		{
			return TObjectHelper.ClassParent(Self) as _TClass;
		}
		
		[TMethodAttribute(TMethodAttributeKind.ClassMethod)]
		public static Type ClassInfo(TGalreTiaSteelParameters.Meta Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		
		[TMethodAttribute(TMethodAttributeKind.ClassMethod)]
		public static bool InheritsFrom(TGalreTiaSteelParameters.Meta Self, _TClass AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		[TMethodAttribute(TMethodAttributeKind.ClassMethod)]
		public static System.Reflection.MemberInfo MethodAddress(TGalreTiaSteelParameters.Meta Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		
		[TMethodAttribute(TMethodAttributeKind.ClassMethod)]
		public static string MethodName(TGalreTiaSteelParameters.Meta Self, System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		
		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		
		/// <summary>
		/// Runs the MaterialIO class constructor before this type is first used.
		/// </summary>
		static TGalreTiaSteelParameters()
		{
			RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.MaterialIO).TypeHandle);
		}
	}
	#pragma warning restore 1591
}
