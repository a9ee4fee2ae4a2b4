/*
 * Holds steel parameters whose strength ranges are TNormItem entries and loads them from either of
 * two XML node APIs. Each reader lets the base class read first, then appends one TNormItem per
 * child element named RANGE. TNADParameters.Assign can turn these items into lower/upper ranges.
 */
using System;
using Borland.Delphi;
using Borland.Delphi.Units;
using Galretia.Units;
using GalreTia.Units;
using Borland.Vcl;
namespace GalreTia
{
	[Serializable()]
	[TUnitName("GalreTia.MaterialIO")]
	public class TNormParameters : TGalreTiaSteelParameters
	{
		/// <summary>
		/// Grows strengths by one slot per matching child, copying existing entries, so ranges keep
		/// document order. They are appended after whatever strengths held when the loop began. The
		/// name test is ordinal and case-sensitive.
		/// </summary>
		public override void ReadFromXMLFile(TXmlNode ParentObject)
		{
			base.ReadFromXMLFile(ParentObject);
			int size = 0;
			bool node_found = default(bool);
			for (var i = 0; i <= ParentObject.NodeCount - 1; i++)
			{
				TXmlNode node_drag = GeneralTools.GetXMLChildWithIndex(ParentObject, i, ref node_found);
				if (node_found && System.String.CompareOrdinal(node_drag.Name, "RANGE")==0)
				{
					size = ((strengths != null) ?strengths.Length : 0);
					
					TStrengthItem[] newStrengths = new TStrengthItem[((size + 1) < 0 ? 0 : size + 1)];
					if (size + 1 > 0 && strengths!=null)
					{
						int copyLength = strengths.Length;
						if (copyLength > size + 1)
						{
							copyLength = size + 1;
						}
						if (copyLength > 0)
						{
							Array.Copy(strengths, 0, newStrengths, 0, copyLength);
						}
					}
					strengths = newStrengths;
					strengths[size] = new TNormItem();
					strengths[size].ReadFromXMLFile(node_drag);
				}
			}
		}
		
		/// <summary>
		/// Same steps as the TXmlNode overload, using the IXMLNode child count and each child's
		/// local name.
		/// </summary>
		public override void ReadFromXMLFile(Borland.Vcl.IXMLNode ParentObject)
		{
			base.ReadFromXMLFile(ParentObject);
			int size = 0;
			int lastIndex = ParentObject.GetChildNodes().GetCount() - 1;
			int Counter = 0;
			bool node_found = default(bool);
			for (var i = Counter; i <= lastIndex; i++)
			{
				Borland.Vcl.IXMLNode node_drag = GeneralTools.GetXMLChildObjectWithIndex(ParentObject, i, ref node_found);
				if (node_found && System.String.CompareOrdinal(node_drag.GetLocalName(), "RANGE")==0)
				{
					size = ((strengths != null) ?strengths.Length : 0);
					
					TStrengthItem[] newStrengths = new TStrengthItem[((size + 1) < 0 ? 0 : size + 1)];
					if (size + 1 > 0 && strengths!=null)
					{
						int copyLength = strengths.Length;
						if (copyLength > size + 1)
						{
							copyLength = size + 1;
						}
						if (copyLength > 0)
						{
							Array.Copy(strengths, 0, newStrengths, 0, copyLength);
						}
					}
					strengths = newStrengths;
					strengths[size] = new TNormItem();
					strengths[size].ReadFromXMLFile(node_drag);
				}
			}
		}

        
        /// <summary>
        /// Makes sure MaterialIO is statically initialised before this class is used.
        /// </summary>
        static TNormParameters()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.MaterialIO).TypeHandle);
		}
	}
}
