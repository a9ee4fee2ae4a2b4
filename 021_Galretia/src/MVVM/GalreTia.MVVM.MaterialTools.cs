/*
 * Exposes one MaterialItem's property groups through the TCommonUBSM overrides, so shared analysis
 * code can read and edit a material by plain indices. AddGroup appends a group for a standard and
 * returns its index, which then serves as the group argument for every other call. Each group
 * keeps four separate lists (values, functions, texts and flags), and every item index counts only
 * within one of those lists. AddItem wraps the given analysis object in a new local wrapper before
 * appending it, and the SetItem overloads choose the list by argument type. No method checks
 * ranges; indices go straight to the collections.
 */
namespace GalreTia.MVVM
{
	using System;
	using System.Collections.Generic;
	using Borland.Delphi;
	using GalreTia.Gateway.Client;
	using GalreTia.MVVM.UBSM.Analysis;
	using GalreTia.UBSM.General;

	[TUnitName("GalreTia.MVVM.Common")]
	public class TUBSMMaterialTools : GalreTia.UBSM.TCommonUBSM
	{
		/// <summary>
		/// The material that every method reads and writes; it is set only by the constructor.
		/// </summary>
		internal MaterialItem data;
		public override int GetNumberOfGroups()
		{
			int Result;
			Result = data.Properties.PropertyGroups.Count;
			return Result;
		}
		
		/// <summary>
		/// Appends the new group, so its index is the count minus one: with two groups present, the
		/// new one gets index 2.
		/// </summary>
		public override int AddGroup(Standards standard)
		{
			int Result;
			MaterialPropertyGroup value;
			
			value = new MaterialPropertyGroup();
			value.Standard = standard;
			data.Properties.PropertyGroups.Add(value);
			Result = data.Properties.PropertyGroups.Count - 1;
			return Result;
		}
		
		public override Standards GetStandard(int index)
		{
			Standards Result;
			
			Result = data.Properties.PropertyGroups[index].Standard;
			return Result;
		}
		
		public TUBSMMaterialTools(MaterialItem data)
        {
			this.data = data;
        }
		
		/// <summary>
		/// Removing an entry shifts later values down one place, so any index held for them drops
		/// by one.
		/// </summary>
		public override void RemoveValue(int group, int value)
		{
			data.Properties.PropertyGroups[group].Values.RemoveAt(value);
		}
		
		/// <summary>
		/// The analysis value is stored in Data of a fresh wrapper, while GetValue and the double
		/// SetItem work on the wrapper's Value instead.
		/// </summary>
		public override void AddItem(int group, GalreTia.UBSM.Analysis.PropertyValue v)
		{
			PropertyValue value;
			
			value = new PropertyValue();
			value.Data = v;
			data.Properties.PropertyGroups[group].Values.Add(value);
		}
		
		/// <summary>
		/// Chosen for a double argument, this overload writes into the group's Values list; a
		/// string goes to Texts and a bool goes to Flags.
		/// </summary>
		public override void SetItem(int group, int index, double value)
		{
			data.Properties.PropertyGroups[group].Values[index].Value = value;
		}
		
		public override double GetValue(int group, int value)
		{
			double Result;
			
			Result = data.Properties.PropertyGroups[group].Values[value].Value;
			return Result;
		}
		
		public override List<GalreTia.UBSM.Analysis.PropertyValue> GetValues(int group)
		{
			List<GalreTia.UBSM.Analysis.PropertyValue> Result;
			
			Result = data.Data.Properties.PropertyGroups[group].Values;
			return Result;
		}
		
		public override void RemoveFunction(int group, int value)
		{
			data.Properties.PropertyGroups[group].Functions.RemoveAt(value);
		}
		
		public override void AddItem(int group, GalreTia.UBSM.Analysis.PropertyFunction f)
		{
			PropertyFunction function;
			
			function = new PropertyFunction();
			function.Data = f;
			data.Properties.PropertyGroups[group].Functions.Add(function);
		}
		
		/// <summary>
		/// Unlike the other SetItem overloads, this one replaces the whole analysis object in Data
		/// rather than setting a Value field.
		/// </summary>
		public override void SetItem(int group, int index, GalreTia.UBSM.Analysis.PropertyFunction value)
		{
			data.Properties.PropertyGroups[group].Functions[index].Data = value;
		}
		
		public override GalreTia.UBSM.Analysis.PropertyFunction GetFunction(int group, int value)
		{
			GalreTia.UBSM.Analysis.PropertyFunction Result;
			
			Result = data.Properties.PropertyGroups[group].Functions[value].Data;
			return Result;
		}
		
		public override List<GalreTia.UBSM.Analysis.PropertyFunction> GetFunctions(int group)
		{
			List<GalreTia.UBSM.Analysis.PropertyFunction> Result;
			
			Result = data.Data.Properties.PropertyGroups[group].Functions;
			return Result;
		}
		
		public override void RemoveText(int group, int value)
		{
			data.Properties.PropertyGroups[group].Texts.RemoveAt(value);
		}
		
		public override void AddItem(int group, GalreTia.UBSM.Analysis.PropertyText f)
		{
			PropertyText text;
			
			text = new PropertyText();
			text.Data = f;
			data.Properties.PropertyGroups[group].Texts.Add(text);
		}
		
		public override void SetItem(int group, int index, string value)
		{
			data.Properties.PropertyGroups[group].Texts[index].Value = value;
		}
		
		public override string GetText(int group, int value)
		{
			string Result;
			
			Result = data.Properties.PropertyGroups[group].Texts[value].Value;
			return Result;
		}
		
		public override List<GalreTia.UBSM.Analysis.PropertyText> GetTexts(int group)
		{
			List<GalreTia.UBSM.Analysis.PropertyText> Result;
			
			Result = data.Data.Properties.PropertyGroups[group].Texts;
			return Result;
		}

		public override void AddItem(int group, GalreTia.UBSM.Analysis.PropertyFlag v)
		{
			PropertyFlag flag;
			
			flag = new PropertyFlag();
			flag.Data = v;
			data.Properties.PropertyGroups[group].Flags.Add(flag);
		}
		
		public override void SetItem(int group, int index, bool value)
		{
			data.Properties.PropertyGroups[group].Flags[index].Value = value;
		}
		
		/// <summary>
		/// Reads through data.Data.Properties, as the list getters do, rather than through
		/// data.Properties like the other single-item getters.
		/// </summary>
		public override bool GetFlag(int group, int value)
		{
			bool Result;
			
			Result = data.Data.Properties.PropertyGroups[group].Flags[value].Value;
			return Result;
		}
		
		public override List<GalreTia.UBSM.Analysis.PropertyFlag> GetFlags(int group)
		{
			List<GalreTia.UBSM.Analysis.PropertyFlag> Result;
			
			Result = data.Data.Properties.PropertyGroups[group].Flags;
			return Result;
		}
	}
}
