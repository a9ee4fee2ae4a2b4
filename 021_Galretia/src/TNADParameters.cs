/*
 * Holds steel parameters that carry an integer NAD value plus strength ranges stored as TNADItem
 * entries, and loads them from either of two XML node APIs. Both readers let the base class read
 * its share first, then read NAD and append one TNADItem for each child element named RANGE.
 * Assign can also build the ranges from a TNormParameters, turning its upper-limit-only items into
 * lower/upper pairs.
 */
using System;
using Borland.Delphi.Units;
using Borland.Delphi;
using Galretia.Units;
using GalreTia.Units;
using Borland.Vcl;
namespace GalreTia
{
	[Serializable()]
	[TUnitName("GalreTia.MaterialIO")]
	public class TNADParameters : TGalreTiaSteelParameters
	{
		public int NAD;
		
		/// <summary>
		/// Copies base data first, then either takes NAD from another TNADParameters or, for a
		/// TNormParameters source, replaces strengths with a freshly built array of TNADItem
		/// entries; NAD itself is left unchanged in that case.
		/// </summary>
		public override void Assign(TGalreTiaSteelParameters item)
		{
			base.Assign(item);
			if (item is TNADParameters)
			{
				NAD = (item as TNADParameters).NAD;
			}
			else if (item is TNormParameters)
			{
				// A null source array gives an empty result array, and the loop below then runs
				// zero times.
				strengths = new TStrengthItem[item.strengths != null ?item.strengths.Length : 0];
				int size = 0;
                double _lowerLimit = 0;
                size = (item.strengths != null) ?item.strengths.Length : 0;
                for (var i = 0; i <= size - 1; i++)
                {
                    var litem = (item.strengths[i] as TNormItem);
                    strengths[i] = new TNADItem();
                    TNADItem ritem = strengths[i] as TNADItem;
                    // Norm items only have an upper limit, so each lower limit is chained from the
                    // previous item's upper limit, starting at 0: upper limits 16, 40, 63 give
                    // ranges 0–16, 16–40 and 40–63. Only values[0] and values[1] are carried over.
                    ritem.lowerLimit = _lowerLimit;
                    ritem.upperLimit = litem.upperLimit;
                    _lowerLimit = litem.upperLimit;
                    for (var j = 0; j <= 1; j++)
                    {
                        ritem.values[j] = litem.values[j];
                    }
                }
            }
		}
		
		/// <summary>
		/// Both sets must pass the base comparison and have the same Norm. NAD is compared only
		/// when item is a TNADParameters, so any other subclass with equal base data and Norm also
		/// counts as equal.
		/// </summary>
		public override bool Equals(TGalreTiaSteelParameters item)
		{
			bool result = base.Equals(item);
			if (result)
			{
				result = result && Norm == item.Norm;
				if (item is TNADParameters)
				{
					result = result && item is TNADParameters && NAD == (item as TNADParameters).NAD;
				}
			}
			return result;
		}

        /// <summary>
        /// Grows strengths by one slot per RANGE child and appends after whatever it held when the
        /// loop starts. With strengths null and two RANGE children, the first match allocates
        /// length 1 and fills index 0, and the second allocates length 2, copies index 0 and fills
        /// index 1.
        /// </summary>
        public override void ReadFromXMLFile(TXmlNode ParentObject)
        {
            base.ReadFromXMLFile(ParentObject);
            NAD = GeneralTools.ReadIntegerInXML(ParentObject, "NAD", -1, -1);
            int size = 0;
            bool node_found = default(bool);
            for (var i = 0; i <= ParentObject.NodeCount - 1; i++)
            {
                TXmlNode node_drag = GeneralTools.GetXMLChildWithIndex(ParentObject, i, ref node_found);
                // The ordinal comparison is case-sensitive, so only an exact RANGE name matches;
                // all other children are skipped.
                if (node_found && String.CompareOrdinal(node_drag.Name, "RANGE")==0)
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
                    strengths[size] = new TNADItem();
                    strengths[size].ReadFromXMLFile(node_drag);
                }
            }
        }

        /// <summary>
        /// Same steps as the TXmlNode overload. It walks IXMLNode children by index and matches on
        /// each child's local name.
        /// </summary>
        public override void ReadFromXMLFile(Borland.Vcl.IXMLNode ParentObject)
        {
            base.ReadFromXMLFile(ParentObject);
            NAD = GeneralTools.ReadIntegerInXMLFile(ParentObject, "NAD", -1, -1);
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
                    strengths[size] = new TNADItem();
                    strengths[size].ReadFromXMLFile(node_drag);
                }
            }
        }

        /// <summary>
        /// Runs MaterialIO's static constructor before this class is first used.
        /// </summary>
        static TNADParameters()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.MaterialIO).TypeHandle);
		}
	}
}
