/*
 * Holds four concrete cover distances (top, bottom, left, right) and lets callers copy, compare
 * and store them. A new instance sets every side to DEFAULTCOVER (35). Clone builds a fresh
 * instance and copies the four fields into it. Equals checks the four sides one after another.
 * Read and Write come in two matching pairs, one for IXMLNode and one for TXmlNode, and both pairs
 * use a "ConcreteCover" child node with one value per side under the keys "Top", "Bottom", "Left"
 * and "Right".
 */
using System;
using System.Windows.Forms;
using Borland.Vcl;
using Galretia.Units;

namespace GalreTia
{
	[Serializable]
	public class TConcreteCover : ICloneable
	{
        internal const string TOPCOVER = "Top";
        internal const string BOTTOMCOVER = "Bottom";
        internal const string LEFTCOVER = "Left";
        internal const string RIGHTCOVER = "Right";
        /// <summary>
        /// The constructor starts each side at this value, and every Read call passes it along with
        /// the side's key.
        /// </summary>
        internal const double DEFAULTCOVER = 35;

        /// <summary>
        /// Name of the child node that Read looks up and Write creates, so both overloads of each
        /// must keep using it.
        /// </summary>
        public const string CONCRETECOVER = "ConcreteCover";

        public double top;
        public double bottom;
        public double left;
        public double right;

        public TConcreteCover()
            : base()
        {
            top = DEFAULTCOVER ;
            bottom = DEFAULTCOVER;
            left = DEFAULTCOVER;
            right = DEFAULTCOVER;
        }
        public object Clone()
        {
            TConcreteCover result;
            result = new TConcreteCover();
            result.top = top ;
            result.bottom = bottom ;
            result.left = left ;
            result.right = right ;
            return result;
        }
        /// <summary>
        /// Any value that is not a TConcreteCover gives false, and so does null, because `is` is
        /// false for null. Each side goes to GeneralTools.CompareReal with 1e-06 as the third
        /// argument.
        /// </summary>
        public bool Equals(object Value)
        {
            bool result;
            if (Value is TConcreteCover)
            {
                result = true;
                TConcreteCover vPremier = Value as TConcreteCover;
                // This first test always passes. The chain of `if (result)` checks stops comparing
                // once one side fails, so a top mismatch skips the other three sides.
                if (result)
                    result = GeneralTools.CompareReal(top, vPremier.top, 1e-06);
                if (result)
                    result = GeneralTools.CompareReal(bottom, vPremier.bottom, 1e-06);
                if (result)
                    result = GeneralTools.CompareReal(left, vPremier.left, 1e-06);
                if (result)
                    result = GeneralTools.CompareReal(right, vPremier.right, 1e-06);
            }
            else
                result = false;
            return result;
        }
        /// <summary>
        /// vLocated is set through ref by the lookup. When no "ConcreteCover" child is found, all
        /// four fields keep their current values, so a fresh instance stays at 35 on every side.
        /// </summary>
        public void Read(IXMLNode Objet)
        {
            bool vLocated = false;

            IXMLNode vEnfant;
            vEnfant = GeneralTools.GetXMLChildObject(Objet, CONCRETECOVER, ref vLocated);
            if (vLocated)
            {
                top = GeneralTools.ReadDoubleInXMLFile(vEnfant, TOPCOVER, DEFAULTCOVER, -1);
                bottom = GeneralTools.ReadDoubleInXMLFile(vEnfant, BOTTOMCOVER, DEFAULTCOVER, -1);
                left = GeneralTools.ReadDoubleInXMLFile(vEnfant, LEFTCOVER, DEFAULTCOVER, -1);
                right = GeneralTools.ReadDoubleInXMLFile(vEnfant, RIGHTCOVER, DEFAULTCOVER, -1);
            }
        }
        /// <summary>
        /// Same steps as the IXMLNode overload but uses GetXMLChild and ReadDoubleInXML. Changes to
        /// keys or defaults must be made in both overloads.
        /// </summary>
        public void Read(TXmlNode Objet)
        {
            bool vLocated = false;
            TXmlNode vEnfant;
            vEnfant = GeneralTools.GetXMLChild(Objet, CONCRETECOVER, ref vLocated);
            if (vLocated)
            {
                top = GeneralTools.ReadDoubleInXML(vEnfant, TOPCOVER, DEFAULTCOVER, -1);
                bottom = GeneralTools.ReadDoubleInXML(vEnfant, BOTTOMCOVER, DEFAULTCOVER, -1);
                left = GeneralTools.ReadDoubleInXML(vEnfant, LEFTCOVER, DEFAULTCOVER, -1);
                right = GeneralTools.ReadDoubleInXML(vEnfant, RIGHTCOVER, DEFAULTCOVER, -1);
            }
        }
        /// <summary>
        /// Creates the child node and writes the four sides under the same keys that Read looks up.
        /// </summary>
        public void Write(IXMLNode Objet)
        {
            IXMLNode vNoeud = GeneralTools.SetXMLChildObject(Objet, CONCRETECOVER, -1);
            GeneralTools.WriteDoubleInXMLFile(vNoeud, TOPCOVER, top, -1);
            GeneralTools.WriteDoubleInXMLFile(vNoeud, BOTTOMCOVER, bottom, -1);
            GeneralTools.WriteDoubleInXMLFile(vNoeud, LEFTCOVER, left, -1);
            GeneralTools.WriteDoubleInXMLFile(vNoeud, RIGHTCOVER, right, -1);
        }
        public void Write(TXmlNode Objet)
        {
            TXmlNode vNoeud;
            vNoeud = GeneralTools.SetXMLChild(Objet, CONCRETECOVER, -1);
            GeneralTools.WriteDoubleInXML(vNoeud, TOPCOVER, top, -1);
            GeneralTools.WriteDoubleInXML(vNoeud, BOTTOMCOVER, bottom, -1);
            GeneralTools.WriteDoubleInXML(vNoeud, LEFTCOVER, left, -1);
            GeneralTools.WriteDoubleInXML(vNoeud, RIGHTCOVER, right, -1);
        }
	}
}
