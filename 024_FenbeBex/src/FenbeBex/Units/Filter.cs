/*
 * Helpers for filter nodes: the level that counts for a node, whether a change on one node makes
 * another reset, and list membership and equality checks.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Borland.Vcl;
using Borland.Vcl.Units;
using Galretia;
using GalreTia.Units;
namespace FenbeBex.Units
{
	public static class Filter
	{
		public static TStringList filterlog;
		
		internal static readonly string
		    DEBUGITEM = "C (MRP)",
		    DEBUGPARENT = "Group";
		
		internal static void DebugWriteLine(string value)
		{
		    if (System.Diagnostics.Debugger.IsAttached){
		    }
		}
		internal static void DebugWriteLine(string value, int index, int level)
		{
		    DebugWriteLine("["+SysUtils.IntToStr(index)+"]["+TypInfo.GetEnumName(typeof(EFilterLevels), level)+"]"+value);
		}
		
		/// <summary>
		/// A leaf under a non-root parent takes its parent's level. Leaves under the root or
		/// without a parent, and nodes with children, keep their own level.
		/// </summary>
		internal static int SignificantLevel(TFilterNode node)
		{
		    if (node.Children.Count == 0){
		        if (node.Parent == node.Root)
		            return node.Level;
		        else if (node.Parent == null)
		            return node.Level;
		        else
		            return node.Parent.Level;
		    }
		    else
		        return node.Level;
		}
		
		/// <summary>
		/// A node never resets for itself. Otherwise Self is spared when its level is at most
		/// Sender's, or strictly below if Self filters. For example, equal levels with a filtering
		/// Self give a reset.
		/// </summary>
		internal static bool ResetNeeded(object Self, object Sender)
		{
		    if (!Object.Equals(Self, Sender)){
		        if (SignificantLevel(Self as TFilterNode) <= SignificantLevel(Sender as TFilterNode) && !((Self as TFilterNode).Action == EFilterAction.faFilter)
		           ||
		           SignificantLevel(Self as TFilterNode) < SignificantLevel(Sender as TFilterNode) && (Self as TFilterNode).Action == EFilterAction.faFilter)
		            return false;
		        else
		            return true;
		    }
		    else
		        return false;
		}
		
		/// <summary>
		/// A null list gives false.
		/// </summary>
		internal static bool InList(TFilterNode value, params TFilterNode[] list)
		{
		    bool result = false;
		    if (list != null)
		        foreach(TFilterNode item in list)
		            if (!result)
		                result = Object.Equals(item, value);
		    return result;
		}
		
		/// <summary>
		/// Order is ignored and duplicates are not counted, so [a,a,b] equals [a,b,b]. Either list
		/// null gives false.
		/// </summary>
		internal static bool EqualList(ArrayList value1, ArrayList value2)
		{
		    bool result = false;
		    if (value1 != null && value2 != null){
		        result = value1.Count == value2.Count;
		        if (result){
		            for(int i = 0; i < value2.Count && result; i++)
		                result = value1.Contains(value2[i]);
		        }
		    }
		    return result;
		}
	}
}
