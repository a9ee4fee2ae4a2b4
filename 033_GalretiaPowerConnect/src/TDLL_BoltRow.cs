/*
 * Models a row of either bolts or anchorages: one list holds the elements and a parallel array
 * holds each element's horizontal distance, while a flag chooses which element kind the row
 * carries. Elements are added through AddBolt or AddAnchorage, which grow the distance array in
 * step with the list. They are read back through 1-based accessors that return null or 0 when the
 * number is out of range. Assign deep-copies another row and IsTheSame compares two rows within
 * tolerances. Two pairs of XML methods write and read the same element names through two different
 * XML node APIs, reporting failures in a message box instead of throwing.
 */
using System;
using System.Runtime.InteropServices;
using GalreTia;
using GalreTia.Math;
using Borland.Vcl;
using System.Reflection;
using System.ComponentModel;
using Borland.Delphi;

	namespace Galretia.PowerConnect
{
    public partial class TDLL_BoltRow : IDisposable
    {
        /// <summary>
        /// Holds only TDLL_Bolt or only TDLL_Anchorage objects, as chosen by WithAnchorage; the
        /// accessors cast items to the kind the flag names, so items must be added while the flag
        /// matches.
        /// </summary>
        internal Galretia.TAdvList BoltList;
        internal double Distance;
        /// <summary>
        /// Horizontal distance of each element, 0-based and parallel to BoltList: entry k belongs
        /// to element k+1. GetBolt and GetAnchorage take their upper bound from this array's
        /// length, so it has to stay as long as BoltList.
        /// </summary>
        internal double[] HorDistance;
        internal Galretia.doublexyz FOrigin;
        internal Galretia.doublexyz FRowDirection;
        /// <summary>
        /// True means BoltList holds anchorages, false means bolts; the count, get and add methods
        /// of each kind check it before touching the list.
        /// </summary>
        internal bool WithAnchorage;
        /// <summary>
        /// Set once Dispose has freed BoltList, so a second Dispose does nothing.
        /// </summary>
        protected internal bool Disposed_;

        /// <summary>
        /// Starts as an empty bolt row: empty list, zero-length distance array and a row distance
        /// of 0.
        /// </summary>
        public TDLL_BoltRow()
        {
            BoltList = new TAdvList();
            Distance = 0.0d;
            HorDistance = new double[(0)];
            WithAnchorage = false;
        }
        /// <summary>
        /// Frees BoltList at most once; no other field is released here.
        /// </summary>
        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                TObjectHelper.Free(BoltList);
                Disposed_ = true;
            }
        }

        /// <summary>
        /// Makes this row a deep copy of BoltRow. Scalar values are copied first, then the old list
        /// is freed and refilled with new elements, each filled by its own Assign, so the two rows
        /// share no element objects. The distance array is sized from the source's element count
        /// before the loop fills index Num-1 for element Num.
        /// </summary>
        public void Assign(TDLL_BoltRow BoltRow)
        {
            WithAnchorage = BoltRow.Get_WithAnchorage();
            Distance = BoltRow.Get_Distance();
            Origin = BoltRow.Origin;
            RowDirection = BoltRow.RowDirection;
            int Num;
            int MaxVal;
            TDLL_Anchorage Anchorage;
            TDLL_Bolt Bolt;
            if (BoltRow.Get_WithAnchorage())
            {
                HorDistance = new double[BoltRow.GetNumberOfAnchorages()];
                // Frees the previous list before refilling; without it the copied elements would
                // be appended after this row's old ones.
                IniBoltAndAnchorageList();
                MaxVal = BoltRow.GetNumberOfAnchorages();
                for (Num = 1; Num <= MaxVal; Num++)
                {
                    Anchorage = new Galretia.PowerConnect.TDLL_Anchorage();
                    Anchorage.Assign(BoltRow.GetAnchorage(Num));
                    BoltList.Add(Anchorage);
                    HorDistance[Num - 1] = BoltRow.GetHorizontalDistance(Num);
                }
            }
            else
            {
                HorDistance = new double[BoltRow.GetNumberOfBolts()];
                IniBoltAndAnchorageList();
                MaxVal = BoltRow.GetNumberOfBolts();
                for (Num = 1; Num <= MaxVal; Num++)
                {
                    Bolt = new Galretia.PowerConnect.TDLL_Bolt();
                    Bolt.Assign(BoltRow.GetBolt(Num));
                    BoltList.Add(Bolt);
                    HorDistance[Num - 1] = BoltRow.GetHorizontalDistance(Num);
                }
            }
        }

        /// <summary>
        /// Returns true only when both rows have the same flag, row distance, origin and direction
        /// (each compared with tolerance 0.0001), the same element count, matching horizontal
        /// distances (tolerance 0.001) and every pair of elements equal by their own IsTheSame.
        /// Once Result is false it stays false and later loops stop at once; for example a row with
        /// 3 bolts against one with 2 fails the count check and no element is compared.
        /// </summary>
        public bool IsTheSame(TDLL_BoltRow BoltRow)
        {
            bool Result = true;
            if (Result
                && WithAnchorage == BoltRow.Get_WithAnchorage())
                Result = true;
            else
                Result = false;
            if (Result
                && Galretia.Units.GeneralTools.CompareReal(Distance,BoltRow.Get_Distance(),0.0001) )
                Result = true;
            else
                Result = false;
            if (Result
                && Galretia.Units.GeneralTools.CompareDoubleXYZ(Origin, BoltRow.Origin, 0.0001))
                Result = true;
            else
                Result = false;
            if (Result
                && Galretia.Units.GeneralTools.CompareDoubleXYZ(RowDirection, BoltRow.RowDirection, 0.0001))
                Result = true;
            else
                Result = false;
            if (Result)
            {
                int i;
                if (WithAnchorage)
                {
                    // This row's count comes from HorDistance's length while the other row's comes
                    // from its list; only after they match do the loops below index HorDistance up
                    // to the other row's count.
                    if (Result
                        && (HorDistance != null ? HorDistance.Length : 0) == BoltRow.GetNumberOfAnchorages())
                        Result = true;
                    else
                        Result = false;
                    for (i = 0; i < BoltRow.GetNumberOfAnchorages() && Result; i++)
                    {
                        if (Result
                            && Galretia.Units.GeneralTools.CompareReal(HorDistance[i], BoltRow.GetHorizontalDistance(i+1), 0.001))
                            Result = true;
                        else
                            Result = false;
                    }
                    // Elements are compared only after all distances matched, in element order,
                    // stopping at the first difference.
                    for (i = 0; i < BoltRow.GetNumberOfAnchorages() && Result; i++)
                    {
                        if (Result
                            && GetAnchorage(i + 1).IsTheSame(BoltRow.GetAnchorage(i + 1)))
                            Result = true;
                        else
                            Result = false;
                    }
                }else
                {
                    if (Result
                        && (HorDistance != null ? HorDistance.Length : 0) == BoltRow.GetNumberOfBolts())
                        Result = true;
                    else
                        Result = false;
                    for (i = 0; i < BoltRow.GetNumberOfBolts() && Result; i++)
                    {
                        if (Result
                            && Galretia.Units.GeneralTools.CompareReal(HorDistance[i], BoltRow.GetHorizontalDistance(i + 1), 0.001))
                            Result = true;
                        else
                            Result = false;
                    }
                    // Same element-by-element comparison for bolt rows, again through 1-based
                    // numbers.
                    for (i = 0; i < BoltRow.GetNumberOfBolts() && Result; i++)
                    {
                        if (Result
                            && GetBolt(i + 1).IsTheSame(BoltRow.GetBolt(i + 1)))
                            Result = true;
                        else
                            Result = false;
                    }
                }
            }
            return Result;
        }

        /// <summary>
        /// Writes the flag, row distance, origin and direction as values of Objet, then a list
        /// child holding one indexed Anchorage or Bolt node per element, filled by that element's
        /// own writer, then a ListWithHorizontalDistance child with one indexed D value per
        /// element.
        /// </summary>
        public void WriteToXMLDoc(GalreTia.TXmlNode Objet)
        {
            int i;
            GalreTia.TXmlNode X1;
            GalreTia.TXmlNode X2;
            try
            {
                Galretia.Units.GeneralTools.WriteBooleanInXML(Objet, "WithAnchorages", WithAnchorage);
                Galretia.Units.GeneralTools.WriteDoubleInXML(Objet, "Distance", Distance);
                Galretia.Units.GeneralTools.WriteDoublexyzInXML(Objet, "Origin", Origin);
                Galretia.Units.GeneralTools.WriteDoublexyzInXML(Objet, "RowDirection", RowDirection);
                // The flag decides which element list is written; the list of the other kind is
                // not written at all.
                if (WithAnchorage)
                {
                    X1 = Galretia.Units.GeneralTools.SetXMLChild(Objet, "ListWithAnchorages");
                    for(i=0;i< GetNumberOfAnchorages();i++)
                    {
                        X2 = Galretia.Units.GeneralTools.SetXMLChild(X1, "Anchorage", i);
                        GetAnchorage(i + 1).WriteToXMLDoc(X2);
                    }
                    X1 = Galretia.Units.GeneralTools.SetXMLChild(Objet, "ListWithHorizontalDistance");
                    for(i = 0; i < GetNumberOfAnchorages(); i++)
                        Galretia.Units.GeneralTools.WriteDoubleInXML(X1, "D", HorDistance[i], i);
                }else
                {
                    X1 = Galretia.Units.GeneralTools.SetXMLChild(Objet, "ListWithBolts");
                    for (i = 0; i < GetNumberOfBolts(); i++)
                    {
                        X2 = Galretia.Units.GeneralTools.SetXMLChild(X1, "Bolt", i);
                        GetBolt(i + 1).WriteToXMLDoc(X2);
                    }
                    X1 = Galretia.Units.GeneralTools.SetXMLChild(Objet, "ListWithHorizontalDistance");
                    for (i = 0; i < GetNumberOfBolts(); i++)
                        Galretia.Units.GeneralTools.WriteDoubleInXML(X1, "D", HorDistance[i], i);
                }
            }
            catch (Exception)
            {
                // Any exception from the writes lands here; nodes already written stay in Objet
                // and the caller gets a message box instead of an exception.
                Borland.Vcl.Units.Dialogs.ShowMessage("Problem to write " 
                    + TObjectHelper.ClassName(ClassType())
                        + " in XML document");
            }
        }

        /// <summary>
        /// Rebuilds the row from a node laid out as WriteToXMLDoc writes it. Missing values fall
        /// back to defaults: bolt mode, distance 0, origin (0,0,0) and row direction (0,1,0). The
        /// list is cleared first, so reading into a used row replaces its elements instead of
        /// adding to them.
        /// </summary>
        public void ReadFromXMLDoc(GalreTia.TXmlNode Objet)
        {
            int i;
            GalreTia.TXmlNode X1;
            GalreTia.TXmlNode X2;
            bool Existe = false;
            try
            {
                WithAnchorage = Galretia.Units.GeneralTools.ReadBooleanInXML(Objet, "WithAnchorages", false);
                Distance = Galretia.Units.GeneralTools.ReadDoubleInXML(Objet, "Distance",0.0);
                Origin = Galretia.Units.GeneralTools.ReadDoublexyzInXML(Objet, "Origin",0.0,0.0,0.0);
                RowDirection = Galretia.Units.GeneralTools.ReadDoublexyzInXML(Objet, "RowDirection", 0.0, 1.0, 0.0);
                IniBoltAndAnchorageList();
                if (WithAnchorage)
                {
                    X1 = Galretia.Units.GeneralTools.GetXMLChild(Objet, "ListWithAnchorages", ref Existe);
                    // A missing list child leaves the row empty; each child is fetched by index
                    // and one the lookup reports absent is skipped, so no element is created for
                    // it.
                    if (Existe)
                    {
                        for (i = 0; i < X1.NodeCount; i++)
                        {
                            X2 = Galretia.Units.GeneralTools.GetXMLChildWithIndex(X1, i, ref Existe);
                            if (Existe)
                            {
                                Galretia.PowerConnect.TDLL_Anchorage Anchorage = new Galretia.PowerConnect.TDLL_Anchorage();
                                Anchorage.ReadFromXMLDoc(X2);
                                BoltList.Add(Anchorage);
                            }
                        }
                    }
                    // Without a distance list the array gets one zero entry per element read,
                    // keeping it as long as BoltList.
                    X1 = Galretia.Units.GeneralTools.GetXMLChild(Objet, "ListWithHorizontalDistance", ref Existe);
                    if (Existe)
                    {
                        // Sized from the number of D nodes, not from the number of elements read,
                        // so the two counts agree only when the node holds one D per element.
                        HorDistance = new double[X1.NodeCount]; ;
                        for (i = 0; i < X1.NodeCount; i++)
                            HorDistance[i] = Galretia.Units.GeneralTools.ReadDoubleInXML(X1, "D", 0.0, i);
                    }else
                        HorDistance = new double[BoltList.Count];
                }else
                {
                    X1 = Galretia.Units.GeneralTools.GetXMLChild(Objet, "ListWithBolts", ref Existe);
                    if (Existe)
                    {
                        for (i = 0; i < X1.NodeCount; i++)
                        {
                            X2 = Galretia.Units.GeneralTools.GetXMLChildWithIndex(X1, i, ref Existe);
                            if(Existe)
                            {
                                Galretia.PowerConnect.TDLL_Bolt Bolt = new Galretia.PowerConnect.TDLL_Bolt();
                                Bolt.ReadFromXMLDoc(X2);
                                BoltList.Add(Bolt);
                            }
                        }
                    }
                    X1 = Galretia.Units.GeneralTools.GetXMLChild(Objet, "ListWithHorizontalDistance",ref Existe);
                    if (Existe)
                    {
                        HorDistance = new double[X1.NodeCount]; ;
                        for (i = 0; i < X1.NodeCount; i++)
                            HorDistance[i] = Galretia.Units.GeneralTools.ReadDoubleInXML(X1, "D", 0.0, i);
                    }
                    else
                        HorDistance = new double[BoltList.Count];
                }
            }
            catch (Exception)
            {
                // A failure partway through leaves the values and elements already read in place
                // and shows a message instead of throwing.
                Borland.Vcl.Units.Dialogs.ShowMessage("Problem to read "
                    + TObjectHelper.ClassName(ClassType())
                        + " in XML document");
            }
        }

        /// <summary>
        /// Uses the same element names and order as WriteToXMLDoc, but goes through the IXMLNode
        /// helpers instead of the TXmlNode ones.
        /// </summary>
        public void WriteToXMLDocument(Borland.Vcl.IXMLNode Objet)
        {
            int i;
            Borland.Vcl.IXMLNode X1;
            Borland.Vcl.IXMLNode X2;
            try
            {
                Galretia.Units.GeneralTools.WriteBooleanInXMLFile(Objet, "WithAnchorages", WithAnchorage);
                Galretia.Units.GeneralTools.WriteDoubleInXMLFile(Objet, "Distance", Distance);
                Galretia.Units.GeneralTools.WriteDoublexyzInXMLFile(Objet, "Origin", Origin);
                Galretia.Units.GeneralTools.WriteDoublexyzInXMLFile(Objet, "RowDirection", RowDirection);
                if (WithAnchorage)
                {
                    X1 = Galretia.Units.GeneralTools.SetXMLChildObject(Objet, "ListWithAnchorages");
                    for (i = 0; i < GetNumberOfAnchorages(); i++)
                    {
                        X2 = Galretia.Units.GeneralTools.SetXMLChildObject(X1, "Anchorage", i);
                        GetAnchorage(i + 1).WriteToXMLDocument(X2);
                    }
                    X1 = Galretia.Units.GeneralTools.SetXMLChildObject(Objet, "ListWithHorizontalDistance");
                    for (i = 0; i < GetNumberOfAnchorages(); i++)
                        Galretia.Units.GeneralTools.WriteDoubleInXMLFile(X1, "D", HorDistance[i], i);
                }
                else
                {
                    X1 = Galretia.Units.GeneralTools.SetXMLChildObject(Objet, "ListWithBolts");
                    for (i = 0; i < GetNumberOfBolts(); i++)
                    {
                        X2 = Galretia.Units.GeneralTools.SetXMLChildObject(X1, "Bolt", i);
                        GetBolt(i + 1).WriteToXMLDocument(X2);
                    }
                    X1 = Galretia.Units.GeneralTools.SetXMLChildObject(Objet, "ListWithHorizontalDistance");
                    for (i = 0; i < GetNumberOfBolts(); i++)
                        Galretia.Units.GeneralTools.WriteDoubleInXMLFile(X1, "D", HorDistance[i], i);
                }
            }
            catch (Exception)
            {
                Borland.Vcl.Units.Dialogs.ShowMessage("Problem to write "
                    + TObjectHelper.ClassName(ClassType())
                        + " in XML document");
            }
        }

        /// <summary>
        /// Mirror of ReadFromXMLDoc for IXMLNode: same defaults, same clearing of the list and same
        /// fallbacks, with child counts taken from GetChildNodes().GetCount().
        /// </summary>
        public void ReadFromXMLDocument(Borland.Vcl.IXMLNode Objet)
        {
            int i;
            Borland.Vcl.IXMLNode X1;
            Borland.Vcl.IXMLNode X2;
            bool Existe = false;
            try
            {
                WithAnchorage = Galretia.Units.GeneralTools.ReadBooleanInXMLFile(Objet, "WithAnchorages", false);
                Distance = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(Objet, "Distance", 0.0);
                Origin = Galretia.Units.GeneralTools.ReadDoublexyzInXMLFile(Objet, "Origin", 0.0, 0.0, 0.0);
                RowDirection = Galretia.Units.GeneralTools.ReadDoublexyzInXMLFile(Objet, "RowDirection", 0.0, 1.0, 0.0);
                IniBoltAndAnchorageList();
                if (WithAnchorage)
                {
                    X1 = Galretia.Units.GeneralTools.GetXMLChildObject(Objet, "ListWithAnchorages", ref Existe);
                    if (Existe)
                    {
                        for (i = 0; i < X1.GetChildNodes().GetCount(); i++)
                        {
                            X2 = Galretia.Units.GeneralTools.GetXMLChildObjectWithIndex(X1, i, ref Existe);
                            if (Existe)
                            {
                                Galretia.PowerConnect.TDLL_Anchorage Anchorage = new Galretia.PowerConnect.TDLL_Anchorage();
                                Anchorage.ReadFromXMLDocument(X2);
                                BoltList.Add(Anchorage);
                            }
                        }
                    }
                    X1 = Galretia.Units.GeneralTools.GetXMLChildObject(Objet, "ListWithHorizontalDistance", ref Existe);
                    if (Existe)
                    {
                        // A node with 4 D children gives a 4-entry array regardless of how many
                        // elements were read above.
                        HorDistance = new double[X1.GetChildNodes().GetCount()]; ;
                        for (i = 0; i < X1.GetChildNodes().GetCount(); i++)
                            HorDistance[i] = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(X1, "D", 0.0, i);
                    }
                    else
                        HorDistance = new double[BoltList.Count];
                }
                else
                {
                    X1 = Galretia.Units.GeneralTools.GetXMLChildObject(Objet, "ListWithBolts", ref Existe);
                    if (Existe)
                    {
                        for (i = 0; i < X1.GetChildNodes().GetCount(); i++)
                        {
                            X2 = Galretia.Units.GeneralTools.GetXMLChildObjectWithIndex(X1, i, ref Existe);
                            if (Existe)
                            {
                                Galretia.PowerConnect.TDLL_Bolt Bolt = new Galretia.PowerConnect.TDLL_Bolt();
                                Bolt.ReadFromXMLDocument(X2);
                                BoltList.Add(Bolt);
                            }
                        }
                    }
                    X1 = Galretia.Units.GeneralTools.GetXMLChildObject(Objet, "ListWithHorizontalDistance", ref Existe);
                    if (Existe)
                    {
                        HorDistance = new double[X1.GetChildNodes().GetCount()]; ;
                        for (i = 0; i < X1.GetChildNodes().GetCount(); i++)
                            HorDistance[i] = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(X1, "D", 0.0, i);
                    }
                    else
                        HorDistance = new double[BoltList.Count];
                }
            }
            catch (Exception)
            {
                Borland.Vcl.Units.Dialogs.ShowMessage("Problem to read "
                    + TObjectHelper.ClassName(ClassType())
                        + " in XML document");
            }
        }

        /// <summary>
        /// Browsable(false) keeps this property out of property-grid editing; it only reads and
        /// writes FOrigin.
        /// </summary>
        [Browsable(false)]
        public doublexyz Origin
        {
            get
            {
                doublexyz Result = FOrigin;
                return Result;
            }
            set
            {
                FOrigin = value;
            }
        }
        /// <summary>
        /// Also hidden from property grids; only reads and writes FRowDirection.
        /// </summary>
        [Browsable(false)]
        public doublexyz RowDirection
        {
            get
            {
                doublexyz Result = FRowDirection;
                return Result;
            }
            set
            {
                FRowDirection = value;
            }
        }

        /// <summary>
        /// Getters and setters for WithAnchorage and Distance; setting the flag does not touch
        /// BoltList or HorDistance.
        /// </summary>
        public bool Get_WithAnchorage()
        {
            bool Result = WithAnchorage;
            return Result;
        }

        public double Get_Distance()
        {
            double Result = Distance;
            return Result;
        }

        public void Set_WithAnchorage(bool NewValue)
        {
            WithAnchorage = NewValue;
        }
        public void Set_Distance(double NewValue)
        {
            Distance = NewValue;
        }

        /// <summary>
        /// Frees the current list and replaces it with a new empty one. HorDistance is left as it
        /// is, so callers resize or replace it themselves, as Assign and the readers do.
        /// </summary>
        public void IniBoltAndAnchorageList()
        {
            TObjectHelper.Free(BoltList);
            BoltList = new TAdvList();
        }

        /// <summary>
        /// Appends a bolt and its horizontal distance; does nothing in anchorage mode. With 2 bolts
        /// the array grows to length 3, the new distance goes to index 2, and the bolt becomes list
        /// position 2, i.e. number 3.
        /// </summary>
        public void AddBolt(TDLL_Bolt NewBolt, double HorizontalDistance)
        {
            if (!WithAnchorage)
            {
                Array.Resize(ref HorDistance, ((HorDistance != null ? HorDistance.Length : 0) + 1));
                HorDistance[(HorDistance != null ? HorDistance.Length : 0) - 1] = HorizontalDistance;
                BoltList.Add(NewBolt);
            }
        }

        /// <summary>
        /// List count in bolt mode, 0 in anchorage mode, so a loop over 1..GetNumberOfBolts does
        /// nothing on an anchorage row.
        /// </summary>
        public int GetNumberOfBolts()
        {
            int Result;
            if (!WithAnchorage)
                Result = BoltList.Count;
            else
                Result = 0;
            return Result;
        }

        /// <summary>
        /// Returns element number (1-based) cast as a bolt, or null when number is below 1, above
        /// HorDistance's length, or the row is in anchorage mode.
        /// </summary>
        public TDLL_Bolt GetBolt(int number)
        {
            TDLL_Bolt Result;
            if (number > 0 && number <= (HorDistance != null ? HorDistance.Length : 0) 
                && !WithAnchorage)
                Result = (Galretia.PowerConnect.TDLL_Bolt)BoltList[number - 1];
            else
                Result = null;
            return Result;
        }

        /// <summary>
        /// Counterpart of AddBolt for anchorage rows; ignored when WithAnchorage is false.
        /// </summary>
        public void AddAnchorage(TDLL_Anchorage NewAnchorage, double HorizontalDistance)
        {
            if (WithAnchorage)
            {
                Array.Resize(ref HorDistance, ((HorDistance != null ? HorDistance.Length : 0) + 1));
                HorDistance[(HorDistance != null ? HorDistance.Length : 0) - 1] = HorizontalDistance;
                BoltList.Add(NewAnchorage);
            }
        }

        /// <summary>
        /// List count in anchorage mode, 0 in bolt mode.
        /// </summary>
        public int GetNumberOfAnchorages()
        {
            int Result;
            if (WithAnchorage)
                Result = BoltList.Count;
            else
                Result = 0;
            return Result;
        }

        /// <summary>
        /// Same 1-based lookup as GetBolt, returning null in bolt mode or when number is out of
        /// range.
        /// </summary>
        public TDLL_Anchorage GetAnchorage(int number)
        {
            TDLL_Anchorage Result;
            if (number > 0 && number <= (HorDistance != null ? HorDistance.Length : 0) 
                && WithAnchorage)
                Result = (Galretia.PowerConnect.TDLL_Anchorage)BoltList[number - 1];
            else
                Result = null;
            return Result;
        }

        /// <summary>
        /// 1-based lookup into HorDistance for either kind; out-of-range numbers give 0.0 instead
        /// of an exception, e.g. number 0 or number 5 on a 4-element row.
        /// </summary>
        public double GetHorizontalDistance(int number)
        {
            double Result;
            if (number > 0 && number <= (HorDistance != null ? HorDistance.Length : 0))
                Result = HorDistance[number - 1];
            else
                Result = 0.0d;
            return Result;
        }
        /// <summary>
        /// Hands this object to TObjectHelper.Free; the members below forward class queries and
        /// message dispatch to TObjectHelper, casting the IClassReference argument to TClass.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }

        public TClass ClassType()
        {
            return (TClass)TObjectHelper.ClassType(this);
        }

        public static string ClassName(IClassReference Self) { return TObjectHelper.ClassName((TClass)Self); }

        public static bool ClassNameIs(IClassReference Self, [In] string Name) { return TObjectHelper.ClassNameIs((TClass)Self, Name); }

        public static TClass ClassParent(IClassReference Self) { return TObjectHelper.ClassParent((TClass)Self).InstanceType; }

        public static Type ClassInfo(IClassReference Self) { return TObjectHelper.ClassInfo((TClass)Self); }

        public static bool InheritsFrom(IClassReference Self, TClass AClass) { return TObjectHelper.InheritsFrom((TClass)Self, AClass); }

        public static MemberInfo MethodAddress(IClassReference Self, [In] string AName) { return TObjectHelper.MethodAddress((TClass)Self, AName); }

        public static string MethodName(IClassReference Self, MemberInfo ACode) { return TObjectHelper.MethodName((TClass)Self, ACode); }

        public Object FieldAddress([In] string AName) { return TObjectHelper.FieldAddress(this, AName); }

        public void Dispatch(ref object Message) { TObjectHelper.Dispatch(this, ref Message); }

        #region Nested classes / interfaces

        /// <summary>
        /// Empty interface used as the parameter type of the static class helpers above.
        /// </summary>
        public interface IClassReference
        {
        }

        #endregion Nested classes / interfaces
    }

   

}
