/*
 * Stores properties in groups keyed by a Standards value. Each group holds numbers, point-list
 * functions, texts and flags under string keys. Subclasses own the storage and expose it through
 * the abstract index-based members. The concrete methods find a group with IndexOf, find a key
 * with the ValueIndex, FunctionIndex, TextIndex or FlagIndex scans, and then work through those
 * indexes. Getters fall back from a standard to its parent and then to Default, and throw once
 * Default lacks the key. Setters match only the exact standard and add the group when it is
 * missing.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using GalreTia.UBSM.Analysis;
using GalreTia.UBSM.General;
using GalreTia.UBSM.Math;
using Galretia;
using Galretia.Units;
using GalreTia.Units;

namespace GalreTia.UBSM
{
	public abstract partial class TCommonUBSM
	{
		public abstract int GetNumberOfGroups();

		public abstract int AddGroup(Standards standard);

		public abstract Standards GetStandard(int index);
		public abstract double GetValue(int group, int value);

		public abstract List<PropertyValue> GetValues(int group);

		public abstract void RemoveValue(int group, int value);

		public abstract void AddItem(int group, PropertyValue v);

		public abstract void SetItem(int group, int index, double value);

		public abstract PropertyFunction GetFunction(int group, int value);

		public abstract List<PropertyFunction> GetFunctions(int group);

		public abstract void RemoveFunction(int group, int value);

		public abstract void AddItem(int group, PropertyFunction f);
		
		public abstract void SetItem(int group, int index, PropertyFunction value);

		public abstract string GetText(int group, int value);

		public abstract List<PropertyText> GetTexts(int group);

		public abstract void RemoveText(int group, int value);

		public abstract void AddItem(int group, PropertyText f);

		public abstract void SetItem(int group, int index, string value);

		public abstract bool GetFlag(int group, int value);

		public abstract List<PropertyFlag> GetFlags(int group);

		public abstract void AddItem(int group, PropertyFlag v);

		public abstract void SetItem(int group, int index, bool value);

		/// <summary>
		/// Looks up Y for X without interpolation and expects Points sorted by ascending X. A point
		/// within 1E-12 of X gives its own Y. Otherwise, at the first point above X, '&lt;' takes
		/// the previous point and '&gt;' takes that point. With X values 1, 2, 3 and X = 2.5,
		/// '&lt;' gives the Y at 2 and '&gt;' gives the Y at 3.
		/// </summary>
		internal static double GetValue(fq Self, double X, PropertyFunction f, char closest)
		{
			double result = 0.0;
			bool breakFlag = false;
			checked {
				for (int i = 0; i < f.Points.Count && !breakFlag; i++) {
					if (GeneralTools.CompareReal(f.Points[i].X, X, 1E-12)) {
						result = f.Points[i].Y;
						breakFlag = true;
					}
					else if (GeneralTools.IsGreaterThan(f.Points[i].X, X, 1E-12)) {
						if (closest == '<') {
							if (i > 0) {
								result = f.Points[i - 1].Y;
							}
							else {
								// X lies below the first point, so there is no lower neighbour to
								// take.
								throw new Exception(TBDTaalBox.GetString(TBDTaalBox.eq.ra, 122) + Borland.Vcl.Units.SysUtils.FloatToStr(X) + TBDTaalBox.GetString(TBDTaalBox.eq.ra, 123) + f.Key);
							}
						}
						else if (closest == '>') {
							result = f.Points[i].Y;
						}
						else {
							throw new NotImplementedException(TBDTaalBox.GetString(TBDTaalBox.eq.ra, 124) + closest.ToString() + TBDTaalBox.GetString(TBDTaalBox.eq.ra, 125));
						}

						breakFlag = true;
					}
				}

				// No point was equal to or above X, meaning X lies past the last point; this
				// throws for either direction.
				if (!breakFlag) {
					throw new Exception(TBDTaalBox.GetString(TBDTaalBox.eq.ra, 122) + Borland.Vcl.Units.SysUtils.FloatToStr(X) + TBDTaalBox.GetString(TBDTaalBox.eq.ra, 123) + f.Key);
				}

				return result;
			}
		}

		/// <summary>
		/// Returns the first group whose standard equals value. Failing that, useParent searches
		/// the parent standard once, with no further parent or Default step. Then useDefault
		/// returns the Default group. Otherwise the result is -1.
		/// </summary>
		public int IndexOf(Standards value, bool useDefault, bool useParent)
		{
			int ret = -1;
			checked {
				int defIndex = -1;
				int tmp1 = this.GetNumberOfGroups() - 1;
				for (int i = 0; i <= tmp1 && ret == -1; i++) {
					Standards st = this.GetStandard(i);
					if (st == value) {
						ret = i;
					}

					// When value is not found the whole list is scanned, so defIndex ends as the
					// last Default group.
					if (st == Standards.Default) {
						defIndex = i;
					}
				}

				if (ret == -1
				    & useParent) {
					Standards st = NormInformation.GetParent(value);
					if (st != value) {
						ret = this.IndexOf(st, false, false);
					}
				}

				if (ret == -1
				    & useDefault) {
					ret = defIndex;
				}

				return ret;
			}
		}

		/// <summary>
		/// Checks values, then functions, then texts, then flags, so a key of any kind counts. If
		/// the chosen group lacks the key, it retries the parent standard and then Default. If
		/// IndexOf finds no group at all, the result is false with no fallback.
		/// </summary>
		public bool Exists(string key, Standards s, bool useDefault, bool useParent)
		{
			bool Result = false;
			checked {
				int gindex = this.IndexOf(s, useDefault, useParent);
				if (gindex != -1) {
					int vindex = ValueIndex((object)this as fq, key, this.GetValues(gindex));
					int findex = -1;
					int tindex = -1;
					int xindex = -1;
					if (vindex == -1) {
						findex = FunctionIndex((object)this as fq, key, this.GetFunctions(gindex));
						if (findex == -1) {
							tindex = TextIndex((object)this as fq, key, this.GetTexts(gindex));
							if (tindex == -1) {
								xindex = FlagIndex((object)this as fq, key, this.GetFlags(gindex));
							}
						}
					}

					Result = !(vindex == -1 & findex == -1 & tindex == -1 & xindex == -1);
					if (!Result
					    & useParent) {
						Standards st = NormInformation.GetParent(s);
						Result = this.Exists(key, st, useDefault, false);
					}

					if (!Result
					    & useDefault) {
						Result = this.Exists(key, Standards.Default, false, false);
					}
				}

				return Result;
			}
		}

		/// <summary>
		/// Only the first group is checked for a function. The parent and Default steps go through
		/// Exists, so a value, text or flag under the key there also yields true. The parent step
		/// is skipped when s is already Default.
		/// </summary>
		public bool FunctionExists(string key, Standards s, bool useDefault, bool useParent)
		{
			bool Result = false;
			int gindex = this.IndexOf(s, useDefault, useParent);
			if (gindex != -1) {
				checked {
					int findex = FunctionIndex((object)this as fq, key, this.GetFunctions(gindex));
					Result = findex != -1;
				}

				if (!Result
				    & useParent) {
					Standards st = NormInformation.GetParent(s);
					Result = s != Standards.Default
						? this.Exists(key, st, useDefault, false)
						: false;
				}

				if (!Result
				    & useDefault) {
					Result = this.Exists(key, Standards.Default, false, false);
				}
			}

			return Result;
		}

		/// <summary>
		/// Removes only a numeric value, and only from the group of exactly s.
		/// </summary>
		public void Remove(string key, Standards s)
		{
			int gindex = this.IndexOf(s, false, false);
			if (gindex != -1) {
				checked {
					int vindex = ValueIndex((object)this as fq, key, this.GetValues(gindex));
					if (vindex != -1) {
						this.RemoveValue(gindex, vindex);
					}
				}
			}
		}

		public void Remove(string[] keys, Standards s)
		{
			if (keys != null) {
				// Works on a shallow copy of keys. When keys is null it stays null and the loop
				// below runs zero times.
				keys = (string[])keys.Clone();
			}

			int gindex = this.IndexOf(s, false, false);
			if (gindex != -1) {
				checked {
					int tmp1 = checked((keys != null ? keys.Length : 0) - 1);
					for (int i = 0; i <= tmp1; i++) {
						// The index is looked up again for every key, so positions that shift
						// after a removal do not matter, and absent keys are skipped.
						int vindex = ValueIndex((object)this as fq, keys[i], this.GetValues(gindex));
						if (vindex != -1) {
							this.RemoveValue(gindex, vindex);
						}
					}
				}
			}
		}

		/// <summary>
		/// Builds a linearly interpolated function whose points keep the order of values, with no
		/// sorting, though this class's lookups expect ascending X. A null array gives a function
		/// with no points.
		/// </summary>
		public static PropertyFunction CreatePropertyFunction(fq Self, string key, params doublexy[] values)
		{
			if (values != null) {
				values = (doublexy[])values.Clone();
			}

			PropertyFunction Result = new PropertyFunction();
			Result.InterpolationMethod = Math.Interpolation.Linear;
			Result.Key = key;
			checked {
				int tmp1 = checked((values != null ? values.Length : 0) - 1);
				for (int i = 0; i <= tmp1; i++) {
					Vector2 tmp2 = new Vector2();
					tmp2.X = values[i].x;
					tmp2.Y = values[i].y;
					Result.Points.Add(tmp2);
				}

				return Result;
			}
		}

		public static PropertyFunction CreatePropertyFunction(fq Self, string key, System.Collections.ArrayList values)
		{
			PropertyFunction Result = new PropertyFunction();
			Result.InterpolationMethod = Math.Interpolation.Linear;
			Result.Key = key;
			checked {
				int tmp1 = checked(values.Count - 1);
				for (int i = 0; i <= tmp1; i++) {
					// Each element is cast to Vector2, so an element of another type throws
					// InvalidCastException.
					Result.Points.Add((Vector2)values[i]);
				}

				return Result;
			}
		}

		/// <summary>
		/// Updates the value under key in the group at that index, or appends a new PropertyValue
		/// when the key is absent.
		/// </summary>
		public void SetValue(double value, string key, int group)
		{
			int index = ValueIndex((object)this as fq, key, this.GetValues(group));
			PropertyValue f;
			if (index == -1) {
				f = new PropertyValue();
				f.Key = key;
				f.Value = value;
				this.AddItem(group, f);
			}
			else {
				this.SetItem(group, index, value);
			}
		}

		public void SetValue(double value, string key, Standards s)
		{
			// Exact match only, so the value is never written into a parent or Default group.
			int gindex = this.IndexOf(s, false, false);
			if (gindex == -1) {
				gindex = this.AddGroup(s);
			}

			this.SetValue(value, key, gindex);
		}

		/// <summary>
		/// Resolves the group with both fallbacks; if key is absent there, it recurses to the
		/// parent standard, or to Default when s is its own parent. Example: s has no group but its
		/// parent does, so IndexOf returns the parent's group, and when that group lacks the key
		/// the call repeats with the parent. At Default a missing key throws.
		/// </summary>
		public double GetValue(string key, Standards s)
		{
			int gindex = this.IndexOf(s, true, true);
			if (gindex == -1) {
				throw new Exception(TBDTaalBox.GetString(TBDTaalBox.eq.ra, 117));
			}

			checked {
				int vindex = ValueIndex((object)this as fq, key, this.GetValues(gindex));
				if (vindex != -1) {
					return this.GetValue(gindex, vindex);
				}

				Standards st = NormInformation.GetParent(s);
				if (s == Standards.Default) {
					throw new Exception(key + TBDTaalBox.GetString(TBDTaalBox.eq.ra, 118));
				}

				if (s == st) {
					return this.GetValue(key, Standards.Default);
				}

				return this.GetValue(key, st);
			}
		}

		public virtual int GetIntegerValue(string key, Standards s)
		{
			double tmp1 = this.GetValue(key, s);
			// Math.Round rounds halves to even, so 2.5 gives 2 and 3.5 gives 4. The checked cast
			// to long throws OverflowException for NaN or out-of-range values.
			return (int)checked((long)System.Math.Round(tmp1));
		}

		/// <summary>
		/// First value whose Key equals key by ordinal, case-sensitive equality, or -1.
		/// </summary>
		public static int ValueIndex(fq Self, string key, List<PropertyValue> properties)
		{
			checked {
				int ret = -1;
				for (int i = 0; i < properties.Count && ret == -1; i++) {
					if (properties[i].Key.Equals(key)) {
						ret = i;
					}
				}

				return ret;
			}
		}

		/// <summary>
		/// Sets the point at X in the function under key and keeps the points ordered by X. A point
		/// within 1E-06 of X gets the new Y. Otherwise the new point goes before the first point
		/// greater than X, or at the end. With points at X 1 and 3, X = 2 is inserted at index 1. A
		/// missing function is created holding only this point.
		/// </summary>
		public void SetValue(double X, double Y, string key, int group)
		{
			int index = FunctionIndex((object)this as fq, key, this.GetFunctions(group));
			PropertyFunction f;
			Vector2 point;
			if (index == -1) {
				f = new PropertyFunction();
				f.Key = key;
				point = new Vector2();
				point.X = X;
				point.Y = Y;
				f.Points.Add(point);
				this.AddItem(group, f);
			}
			else {
				checked {
					f = this.GetFunctions(group)[index];
					bool breakFlag = false;
					int insertindex = -1;
					int i = 0;
					while (i < f.Points.Count && !breakFlag) {
						if (GeneralTools.IsGreaterThan(f.Points[i].X, X, 1E-06) && insertindex == -1) {
							insertindex = i;
						}

						breakFlag = GeneralTools.CompareReal(f.Points[i].X, X, 1E-06);
						i++;
					}

					if (breakFlag) {
						// i was incremented after the match, so the matching point sits at i - 1.
						f.Points[i - 1].Y = Y;
					}
					else {
						point = new Vector2();
						point.X = X;
						point.Y = Y;
						if (insertindex == -1) {
							f.Points.Add(point);
						}
						else {
							f.Points.Insert(insertindex, point);
						}
					}

					// Writes the changed function back through the subclass storage.
					this.SetItem(group, index, f);
				}
			}
		}

		/// <summary>
		/// Adds f to the group of exactly s, replacing any function with the same key, and creates
		/// the group when missing.
		/// </summary>
		public void AddFunction(PropertyFunction f, Standards s)
		{
			int group = this.IndexOf(s, false, false);
			if (group == -1) {
				group = this.AddGroup(s);
			}

			int index = FunctionIndex((object)this as fq, f.Key, this.GetFunctions(group));
			if (index == -1) {
				this.AddItem(group, f);
			}
			else {
				this.SetItem(group, index, f);
			}
		}

		/// <summary>
		/// Finds the function with GetFunction's fallbacks, then reads the point at X with the
		/// static lookup. If the function has no points or X is out of range, it repeats with the
		/// parent standard, or with Default when s is its own parent. At Default both cases throw.
		/// A null function gives 0.
		/// </summary>
		public double GetValue(double X, string key, Standards s, char closest)
		{
			double Result = 0.0;
			bool mustLookBack = false;
			PropertyFunction f = this.GetFunction(key, s);
			if (f != null) {
				Standards st = NormInformation.GetParent(s);
				checked {
					if (f.Points.Count == 0) {
						mustLookBack = true;
					}
					else if (InRange(X, f)) {
						// InRange allows 1E-06 at both ends, while the point search compares with
						// 1E-12.
						Result = GetValue((object)this as fq, X, f, closest);
					}
					else {
						if (s == Standards.Default) {
							throw new Exception(Borland.Vcl.Units.SysUtils.FloatToStr(X) +
							                    TBDTaalBox.GetString(TBDTaalBox.eq.ra, 120) + key);
						}

						mustLookBack = true;
					}

					if (mustLookBack) {
						if (s == Standards.Default) {
							throw new Exception(TBDTaalBox.GetString(TBDTaalBox.eq.ra, 119) + key +
							                    TBDTaalBox.GetString(TBDTaalBox.eq.ra, 121));
						}

						if (s == st) {
							Result = this.GetValue(X, key, Standards.Default, closest);
						}
						else {
							Result = this.GetValue(X, key, st, closest);
						}
					}

					return Result;
				}
			}

			return Result;
		}

		/// <summary>
		/// Uses the same fallback order as GetValue(key, s): the group from IndexOf, then the
		/// parent standard, then Default, which throws when the key is missing.
		/// </summary>
		public PropertyFunction GetFunction(string key, Standards s)
		{
			PropertyFunction Result = null;
			checked {
				int gindex = this.IndexOf(s, true, true);
				if (gindex == -1) {
					throw new Exception(TBDTaalBox.GetString(TBDTaalBox.eq.ra, 117));
				}

				int findex = FunctionIndex((object)this as fq, key, this.GetFunctions(gindex));
				if (findex == -1) {
					Standards st = NormInformation.GetParent(s);
					if (s == Standards.Default) {
						throw new Exception(key + TBDTaalBox.GetString(TBDTaalBox.eq.ra, 118));
					}

					if (s == st) {
						Result = this.GetFunction(key, Standards.Default);
					}
					else {
						Result = this.GetFunction(key, st);
					}
				}
				else {
					Result = this.GetFunction(gindex, findex);
				}

				return Result;
			}
		}

		/// <summary>
		/// Compares x with the first and last points within 1E-06, which assumes ascending X. A
		/// function with no points is never in range.
		/// </summary>
		public bool InRange(double x, PropertyFunction f)
		{
			bool Result = false;
			checked {
				if (f.Points.Count > 0) {
					Result = !(
						GeneralTools.IsGreaterThan(f.Points[0].X, x, 1E-06) ||
						GeneralTools.IsGreaterThan(x, f.Points[f.Points.Count - 1].X, 1E-06));
				}

				return Result;
			}
		}

		/// <summary>
		/// Ordinal comparison, so keys match case-sensitively. The first match wins and -1 means
		/// absent.
		/// </summary>
		public static int FunctionIndex(fq Self, string key, List<PropertyFunction> properties)
		{
			checked {
				int ret = -1;
				for (int i = 0; i < properties.Count && ret == -1; i++) {
					if (string.CompareOrdinal(properties[i].Key, key) == 0) {
						ret = i;
					}
				}

				return ret;
			}
		}

		/// <summary>
		/// Replaces the text under key in that group, or appends a new PropertyText.
		/// </summary>
		public void SetValue(string value, string key, int group)
		{
			int index = TextIndex((object)this as fq, key, this.GetTexts(group));
			PropertyText f;
			if (index == -1) {
				f = new PropertyText();
				f.Key = key;
				f.Value = value;
				this.AddItem(group, f);
			}
			else {
				this.SetItem(group, index, value);
			}
		}

		public void SetValue(string value, string key, Standards s)
		{
			int gindex = this.IndexOf(s, false, false);
			if (gindex == -1) {
				gindex = this.AddGroup(s);
			}

			this.SetValue(value, key, gindex);
		}

		/// <summary>
		/// Text counterpart of GetValue(key, s), with the same parent and Default fallback.
		/// </summary>
		public string GetTextValue(string key, Standards s)
		{
			int gindex = this.IndexOf(s, true, true);
			if (gindex == -1) {
				throw new Exception(TBDTaalBox.GetString(TBDTaalBox.eq.ra, 117));
			}

			string result;
			checked {
				int vindex = TextIndex((object)this as fq, key, this.GetTexts(gindex));
				if (vindex != -1) {
					result = this.GetText(gindex, vindex);
				}
				else {
					Standards st = NormInformation.GetParent(s);
					if (s == Standards.Default) {
						throw new Exception(key + TBDTaalBox.GetString(TBDTaalBox.eq.ra, 118));
					}

					if (s == st) {
						result = this.GetTextValue(key, Standards.Default);
					}
					else {
						result = this.GetTextValue(key, st);
					}
				}
			}

			return result;
		}

		public static int TextIndex(fq Self, string key, List<PropertyText> properties)
		{
			checked {
				int ret = -1;
				for (int i = 0; i < properties.Count && ret == -1; i++) {
					if (properties[i].Key.Equals(key)) {
						ret = i;
					}
				}

				return ret;
			}
		}

		/// <summary>
		/// Flag counterpart of GetValue(key, s), with the same parent and Default fallback.
		/// </summary>
		public bool GetFlag(string key, Standards s)
		{
			int gindex = this.IndexOf(s, true, true);
			if (gindex == -1) {
				throw new Exception(TBDTaalBox.GetString(TBDTaalBox.eq.ra, 117));
			}

			bool result;
			checked {
				int vindex = FlagIndex((object)this as fq, key, this.GetFlags(gindex));
				if (vindex != -1) {
					result = this.GetFlag(gindex, vindex);
				}
				else {
					Standards st = NormInformation.GetParent(s);
					if (s == Standards.Default) {
						throw new Exception(key + TBDTaalBox.GetString(TBDTaalBox.eq.ra, 118));
					}

					if (s == st) {
						result = this.GetFlag(key, Standards.Default);
					}
					else {
						result = this.GetFlag(key, st);
					}
				}
			}

			return result;
		}

		public void SetValue(bool value, string key, int group)
		{
			int index = FlagIndex((object)this as fq, key, this.GetFlags(group));
			PropertyFlag f;
			if (index == -1) {
				f = new PropertyFlag();
				f.Key = key;
				f.Value = value;
				this.AddItem(group, f);
			}
			else {
				this.SetItem(group, index, value);
			}
		}

		public void SetValue(bool value, string key, Standards s)
		{
			int gindex = this.IndexOf(s, false, false);
			if (gindex == -1) {
				gindex = this.AddGroup(s);
			}

			this.SetValue(value, key, gindex);
		}

		public static int FlagIndex(fq Self, string key, List<PropertyFlag> properties)
		{
			checked {
				int ret = -1;
				for (int i = 0; i < properties.Count && ret == -1; i++) {
					if (string.CompareOrdinal(properties[i].Key, key) == 0) {
						ret = i;
					}
				}

				return ret;
			}
		}

		/// <summary>
		/// Returns name.Default whatever culture is passed.
		/// </summary>
		public static string GetName(fq Self, string culture, AliasedString name)
		{
			return name.Default;
		}

		/// <summary>
		/// Writes name.Default whatever culture is passed.
		/// </summary>
		public static void SetName(fq Self, string value, string culture, AliasedString name)
		{
			name.Default = value;
		}

		/// <summary>
		/// Index of the alias whose Key equals culture by ordinal comparison, or -1.
		/// </summary>
		public static int CultureIndex(fq Self, string culture, AliasedString name)
		{
			checked {
				int ret = -1;
				for (int i = 0; i < name.Aliases.Count && ret == -1; i++) {
					if (string.CompareOrdinal(name.Aliases[i].Key, culture) == 0) {
						ret = i;
					}
				}

				return ret;
			}
		}

		/// <summary>
		/// Makes sure the Units.Common type initializer has run before this class is used.
		/// </summary>
		static TCommonUBSM()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Units.Common).TypeHandle);
		}
	}
}
