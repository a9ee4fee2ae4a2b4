/*
 * Wraps a custom cross-section definition (FDefinition) and a list of nested TSection parts
 * (FParts), and exposes them through the TSection base API. The definition holds surface polygons,
 * section parts and line regions. Most getters and setters read or write FDefinition directly.
 * Geometry edits such as AddPolygon and RemovePolygons, and edits made through the wrappers from
 * GetSection or GetSurface, go through DefinitionPropertyChanged, so the mesh and boundary are
 * flagged for reload. Reinforcement lines are stored as tagged line regions in metres:
 * SetReinforcementLine divides input by 1000 and GetReinforcementLine multiplies by 1000, unless
 * the base class holds a non-empty override for that location, which is returned as it is.
 * Constructing with initObjects false leaves FDefinition null until SetSection or Assign supplies
 * one, which is how Clone builds its copy.
 */
#pragma warning disable CS0108 // Member hides inherited member; missing new keyword
#pragma warning disable CS0109 // The member does not hide an inherited member; new keyword is not required
#pragma warning disable CS0162 // Unreachable code detected
#pragma warning disable CS0219 // The variable is assigned but its value is never used
#pragma warning disable CS0429 // Unreachable expression code detected
#pragma warning disable CS0649 // Field is never assigned to, and will always have its default value.
#pragma warning disable CS0105 // Using directive appeared previously in this namespace

namespace  GalreTia
{

using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Galretia;
using GalreTia.UBSM;

public partial class TCustomSection : Galretia.TSection
{
    /// <summary>
    /// Property name carried in the PropertyChangedEventArgs that RemovePolygons and AddPolygon
    /// pass to DefinitionPropertyChanged.
    /// </summary>
    internal const string SURFACESPROP = "Surfaces";
    internal const string SECTIONSPROP = "Sections";

    /// <summary>
    /// Underlying definition that nearly every getter and setter reads. It is null after
    /// construction with initObjects false until SetSection or Assign sets it, so members that
    /// touch it must not run before then.
    /// </summary>
    internal GalreTia.UBSM.Physical.CustomSection FDefinition;
    /// <summary>
    /// Nested TSection parts; this member hides the base one. It is read and written through the
    /// Parts indexer and Count, and the default-material and production-method logic falls back to
    /// it.
    /// </summary>
    internal  new ArrayList FParts;
    /// <summary>
    /// Flag exposed through MeshRefinement; the constructor always starts it at true.
    /// </summary>
    internal bool FMeshRefinement;

    /// <summary>
    /// Handler attached to the MVVM wrappers returned by GetSection and GetSurface, and also called
    /// directly after surface edits. It ignores the sender and the property name and always flags
    /// both mesh and boundary for reload.
    /// </summary>
    internal void DefinitionPropertyChanged(object Sender, PropertyChangedEventArgs e)
    {
        SetReloadMesh();
        SetReloadBoundary();
    }
    // * 
    // * Section specific value getters and setters
    // * When the Standard parameter is set to TNullGetSetStandard.Standard, other parameters are ignored and the value
    // * for the default standard is returned.
    // * When no material is specified, the value for the default material is returned.
    // * The section bool parameter specifies if deduction for holes should be taken into account.
    // * When the calculated bool parameter is set to True a recalculation of the value is forced.
    // * 
    internal double GetWeight(GalreTia.UBSM.General.Standards standard, Guid materialID)
    {
        // Delegates to the shared GetValue lookup under the key "weight" and casts the boxed
        // result to double. Both true arguments are passed, so holes are deducted and a
        // recalculation is requested on every call.
        double Result = (double)GetValue(standard, materialID, "weight", true, true);
        return Result;
    }

    internal void SetWeight(GalreTia.UBSM.General.Standards standard, Guid materialID, [In] double Value)
    {
        // Stores the value under the same "weight" key that GetWeight reads, for the given
        // standard and material.
        SetValue(Value, standard, materialID, "weight");
    }

    // * 
    // * Property getters and setters
    // * 
    protected internal override Guid GetID()
    {
        Guid Result = FDefinition.ID;
        return Result;
    }

    protected internal override void SetID([In] Guid value)
    {
        Guid TempID;
        TempID = value;
        // The new ID goes to both the definition and FProperties.SectionID so the two stay equal.
        // The constructor and SetSection keep the same pairing.
        FDefinition.ID = TempID;
        FProperties.SectionID = TempID;
    }

    protected internal override int GetVersion()
    {
        int Result = FDefinition.Version;
        return Result;
    }

    protected internal override void SetVersion([In] int value)
    {
        int TempVersion;
        TempVersion = value;
        FDefinition.Version = TempVersion;
    }

    protected internal override string GetDefaultItemName()
    {
        string Result = FDefinition.Name.Default;
        return Result;
    }

    protected internal override void SetDefaultName([In] string Value)
    {
        FDefinition.Name.Default = Value;
    }

    protected internal override string GetItemName(string culture)
    {
        // Culture-specific lookup is delegated to TCommonUBSM over the definition's name set.
        // GetDefaultItemName reads only the default entry.
        string Result = TCommonUBSM.GetName(TCommonUBSM.fq.sb, culture, FDefinition.Name);
        return Result;
    }

    protected internal override void SetName(string culture, [In] string Value)
    {
        TCommonUBSM.SetName(TCommonUBSM.fq.sb, Value, culture, FDefinition.Name);
    }

    protected internal override bool GetIsReadOnly()
    {
        bool Result = FDefinition.ReadOnly;
        return Result;
    }

    protected internal override void SetIsReadOnly([In] bool Value)
    {
        FDefinition.ReadOnly = false;
    }

    protected internal override bool GetIsVisible()
    {
        // Only the Visible status counts as visible; any other DatabaseStatus value reads as
        // false.
        bool Result = FDefinition.Status == GalreTia.UBSM.General.DatabaseStatus.Visible;
        return Result;
    }

    protected internal override void SetIsVisible([In] bool Value)
    {
        // True maps to Visible and false to Invisible, so either call replaces any other status
        // the definition held.
        if (Value)
        {
            FDefinition.Status = GalreTia.UBSM.General.DatabaseStatus.Visible;
        }
        else
        {
            FDefinition.Status = GalreTia.UBSM.General.DatabaseStatus.Invisible;
        }
    }

    protected internal override void SetSectionType([In] Galretia.ESectionType Value)
    {
    }

    protected internal override void SetProductionMethod([In] GalreTia.UBSM.Physical.ProductionMethodType Value)
    {
        FDefinition.ProductionMethod = Value;
    }

    protected internal override void SetDefaultMaterial([In] Guid value)
    {
        int TempI;
        Guid TempMat;
        TempMat = value;
        {
            // The if/do-while pattern used throughout runs TempI from 0 to ForEndI inclusive. It
            // skips the body when the list is empty, because ForEndI is then -1.
            var ForEndI = FDefinition.Surfaces.Count - 1;
            TempI = 0;
            if (TempI <= ForEndI)
                do
                {
                    // Every surface gets the same material, replacing whatever each one had.
                    FDefinition.Surfaces[TempI].MaterialID = TempMat;
                }
                while (TempI++ != ForEndI);
        }
        // The material is passed down only when there are no surfaces and exactly one nested part;
        // with two or more parts none is changed. Material overrides in Sections are not touched
        // here, and GetDefaultMaterial reads those first.
        if (FDefinition.Surfaces.Count == 0 && FParts.Count == 1)
        {
            (FParts[0] as Galretia.TSection).DefaultMaterial = TempMat;
        }
    }

    protected internal override Galretia.ESectionType GetSectionType()
    {
        Galretia.ESectionType Result = Galretia.ESectionType.Custom;
        return Result;
    }

    protected internal override Guid GetDefaultMaterial()
    {
        int TempI, TempZ;
        // Search order for the first non-empty material ID: the BaseID of each section's material
        // overrides, then each surface's MaterialID, then each nested part's DefaultMaterial.
        // Entries equal to Guid.Empty are skipped, and Guid.Empty is returned when all are empty.
        Guid Result = Guid.Empty;
        TempI = 0;
        while (TempI < FDefinition.Sections.Count && Result == Guid.Empty)
        {
            TempZ = 0;
            while (TempZ < FDefinition.Sections[TempI].MaterialOverrides.Count && Result == Guid.Empty)
            {
                {
                    // The index is taken and advanced in one step, so the inner loop ends either
                    // past the last override or on the first non-empty BaseID.
                    var TempOverride = TempZ++;
                    Result = FDefinition.Sections[TempI].MaterialOverrides[TempOverride].BaseID;
                }
            }
            TempI++;
        }
        TempI = 0;
        while (TempI < FDefinition.Surfaces.Count && Result == Guid.Empty)
        {
            Result = FDefinition.Surfaces[TempI].MaterialID;
            TempI++;
        }
        if (Result == Guid.Empty)
        {
            TempI = 0;
            while (TempI < FParts.Count && Result == Guid.Empty)
            {
                Result = (FParts[TempI] as Galretia.TSection).DefaultMaterial;
                TempI++;
            }
        }
        return Result;
    }

    // 
    // * the overriden property uses region definitions for reinforcement
    // * when the default SingleOffset is used.
    // * 
    protected internal override GalreTia.UBSM.Physical.ProductionMethodType GetProductionMethod()
    {
        // The stored method is returned unless three things hold: it is SingleOffset, the
        // definition has no surfaces, and there is at least one nested part. In that case the
        // parts decide.
        GalreTia.UBSM.Physical.ProductionMethodType Result = FDefinition.ProductionMethod;
        if (FDefinition.ProductionMethod == GalreTia.UBSM.Physical.ProductionMethodType.SingleOffset && FDefinition.Surfaces.Count == 0 && Count > 0)
        {
            // Starts from the first part's method and compares the others against it. The loop
            // stops at the first part that differs, and the result becomes SingleOffset. Example:
            // parts with methods A, A, A give A; parts A, B, A give SingleOffset after the second
            // part.
            Result = this[0].ProductionMethod;
            int TempI;
            GalreTia.UBSM.Physical.ProductionMethodType TempType;
            TempType = this[0].ProductionMethod;
            for (TempI = 1; TempI <= Count - 1 && Result == TempType; TempI++)
            {
                TempType = this[TempI].ProductionMethod;
                if (TempType != Result)
                {
                    Result = GalreTia.UBSM.Physical.ProductionMethodType.SingleOffset;
                }
            }
        }
        return Result;
    }

    protected internal override bool KeepReloadingGeometry()
    {
        bool Result = false;
        return Result;
    }

    // * 
    // * Methods specific to the TCustomSection class
    // * 
    protected internal  new  Galretia.TSection GetSectionPart(  int index)
    {
        Galretia.TSection Result;
        // Out-of-range indexes, whether negative or at least Count, yield null instead of
        // throwing.
        if (index >= 0 && index < FParts.Count)
        {
            Result = (Galretia.TSection)FParts[index];
        }
        else
            Result = null;
        return Result;
    }

    protected internal  new  void SetSectionPart(  int index, [In]  Galretia.TSection Value)
    {
        // An index inside the list replaces that part, and an index equal to Count appends, so
        // parts grow one position at a time. Any other index is ignored without error.
        if (index >= 0 && index < FParts.Count)
        {
            FParts[index] = Value;
        }
        else
        if (index == FParts.Count)
        {
            FParts.Add(Value);
        }
    }

    protected internal  new  int GetNumberOfParts()
    {
        int Result = FParts.Count;
        return Result;
    }

    protected internal Guid GetLineRegionMaterial(Guid tag)
    {
        int TempI, TempK;
        // Returns the MaterialID of the first line region that carries a tag with the given ID.
        // The loops continue while the result is still Guid.Empty, so a matching line with an
        // empty MaterialID does not stop the search and later lines are tried. Guid.Empty is
        // returned when nothing matches.
        Guid Result = Guid.Empty;
        TempI = 0;
        while (TempI < FDefinition.Lines.Count && Result == Guid.Empty)
        {
            TempK = 0;
            while (TempK < FDefinition.Lines[TempI].Tags.Count && Result == Guid.Empty)
            {
                if (FDefinition.Lines[TempI].Tags[TempK].ID == tag)
                {
                    Result = FDefinition.Lines[TempI].MaterialID;
                }
                TempK++;
            }
            TempI++;
        }
        return Result;
    }

    protected internal bool LineRegionExist(GalreTia.UBSM.Physical.LineRegion hLineRegion)
    {
        GalreTia.UBSM.Physical.LineRegion TempLIN;
        bool IsSame;
        int TempI;
        // Two line regions match when their first tags agree and both begin and end points agree
        // within 0.00001 in X and Y. The tag test is skipped when either region has no tags.
        // Direction counts: a line from B to A does not match one from A to B, and control points
        // are not compared.
        bool Result = false;
        {
            var ForEndI = FDefinition.Lines.Count - 1;
            TempI = 0;
            if (TempI <= ForEndI)
                do
                {
                    TempLIN = FDefinition.Lines[TempI];
                    IsSame = true;
                    if (hLineRegion.Tags.Count > 0 && TempLIN.Tags.Count > 0 && hLineRegion.Tags[0].ID != TempLIN.Tags[0].ID)
                    {
                        IsSame = false;
                    }
                    if (IsSame)
                    {
                        if (System.Math.Abs(hLineRegion.Curve.BeginPoint.X - TempLIN.Curve.BeginPoint.X) < 0.00001 && System.Math.Abs(hLineRegion.Curve.BeginPoint.Y - TempLIN.Curve.BeginPoint.Y) < 0.00001 && System.Math.Abs(hLineRegion.Curve.EndPoint.X - TempLIN.Curve.EndPoint.X) < 0.00001 && System.Math.Abs(hLineRegion.Curve.EndPoint.Y - TempLIN.Curve.EndPoint.Y) < 0.00001)
                        {
                            IsSame = true;
                        }
                        else
                        {
                            IsSame = false;
                        }
                    }
                    if (IsSame)
                    {
                        // The loop visits every stored line even after a match; the result only
                        // ever changes from false to true.
                        Result = true;
                    }
                }
                while (TempI++ != ForEndI);
        }
        return Result;
    }

    public void RemovePolygons()
    {
        // Clears every surface region, then raises the change so the mesh and boundary are flagged
        // for reload.
        FDefinition.Surfaces.Clear();
        DefinitionPropertyChanged(this, new PropertyChangedEventArgs(SURFACESPROP));
    }

    // * //SECTION TOOLS
    public void AddPolygon(Galretia.doublexy[] PolygoonToAdd, bool isOpening = false)
    {
        GalreTia.UBSM.Math.BezierCurve2D TempCurv;
        int TempI;
        Galretia.doublexy TempPol1;
        Galretia.doublexy TempPol2;
        GalreTia.UBSM.Physical.SurfaceRegion TempRegion;
        if (PolygoonToAdd != null)
        {
            // The caller's array is copied before use.
            PolygoonToAdd = (Galretia.doublexy[])PolygoonToAdd.Clone();
        }
        // Fewer than two points, including a null array, adds nothing and raises no change.
        if ((PolygoonToAdd != null ? PolygoonToAdd.Length : 0) > 1)
        {
            TempRegion = new GalreTia.UBSM.Physical.SurfaceRegion();
            {
                var ForEndI = (PolygoonToAdd != null ? PolygoonToAdd.Length : 0) - 1;
                TempI = 0;
                if (TempI <= ForEndI)
                    do
                    {
                        TempPol1 = PolygoonToAdd[TempI];
                        // Each point is joined to the next and the last back to the first, so n
                        // points give n straight edges forming a closed contour. Example: the
                        // square (0,0),(1,0),(1,1),(0,1) yields four curves, the last running from
                        // (0,1) to (0,0).
                        if (TempI == (PolygoonToAdd != null ? PolygoonToAdd.Length : 0) - 1)
                        {
                            TempPol2 = PolygoonToAdd[0];
                        }
                        else
                        {
                            TempPol2 = PolygoonToAdd[TempI + 1];
                        }
                        TempCurv = new GalreTia.UBSM.Math.BezierCurve2D();
                        TempCurv.BeginPoint.X = TempPol1.x;
                        TempCurv.BeginPoint.Y = TempPol1.y;
                        TempCurv.EndPoint.X = TempPol2.x;
                        TempCurv.EndPoint.Y = TempPol2.y;
                        // Control points are set to the opposite ends of the segment, so all four
                        // Bezier points lie on the straight line between the end points.
                        TempCurv.BeginControlPoint = TempCurv.EndPoint;
                        TempCurv.EndControlPoint = TempCurv.BeginPoint;
                        TempRegion.Contour.Add(TempCurv);
                        // Set inside the loop, but the value is the same for every edge; it marks
                        // the whole region as an opening or as a solid surface.
                        TempRegion.IsOpening = isOpening;
                    }
                    while (TempI++ != ForEndI);
            }
            // The region is appended after all earlier surfaces; no merging or overlap check
            // happens here.
            FDefinition.Surfaces.Add(TempRegion);
            DefinitionPropertyChanged(this, new PropertyChangedEventArgs(SURFACESPROP));
        }
    }

    public void AddPolygon(GalreTia.Math.Geometry.Polygon<GalreTia.Math.LinAlg.Vector2> p, bool isOpening = false)
    {
        int TempI;
        Galretia.doublexy[] TempPol = default;
        int TempC;
        Galretia.doublexy[] TempPolTarget;
        {
            // Allocates an array of PointsCount elements; TempPol starts out null, so there is
            // nothing to carry over into it.
            TempC = p.PointsCount;
            Galretia.doublexy[] TempPolSource = TempPol;

            TempPol = new Galretia.doublexy[TempC >= 0 ? TempC : 0];
            TempPolTarget = TempPol;
            if (TempC > 0 && TempPolSource != null)
            {
                var tempLength = TempPolSource.Length;
                if (tempLength > TempC)
                {
                    tempLength = TempC;
                }
                if (tempLength > 0)
                {
                    System.Array.Copy(TempPolSource, TempPolTarget, tempLength);
                }
            }
        }
        {
            var ForEndI = p.PointsCount - 1;
            TempI = 0;
            if (TempI <= ForEndI)
                do
                {
                    // Each vertex is copied as an X/Y pair, and the array overload then builds the
                    // closed contour. A polygon with fewer than two points therefore adds nothing.
                    TempPol[TempI] = new Galretia.doublexy(p.GetPoint(TempI).X, p.GetPoint(TempI).Y);
                }
                while (TempI++ != ForEndI);
        }
        AddPolygon(TempPol, isOpening);
    }

    // *** 
    public override Galretia.doublexy[] GetReinforcementLine(Galretia.EReinforcement ReinforcementLocation)
    {
        Galretia.doublexy[] Result;
        int TempRegion;
        int TempI;
        int TempK;
        int TempC;
        bool IsReinforcement;
        ArrayList TempPpnts;
        System.Guid TempID;
        // The tag that marks the line regions belonging to this reinforcement location; see
        // GetReinforcementTag.
        TempID = GetReinforcementTag(null, ReinforcementLocation);
        // Maps the location to a 1-based override slot: upper 1, lower 2, left 3. Every other
        // value, right and trans included, maps to 4.
        switch (ReinforcementLocation)
        {
        case Galretia.EReinforcement.reinfUpper:
            {
                TempRegion = 1;
                break;
            }
        case Galretia.EReinforcement.reinfLower:
            {
                TempRegion = 2;
                break;
            }
        case Galretia.EReinforcement.reinfLeft:
            {
                TempRegion = 3;
                break;
            }
        default:
            {
                TempRegion = 4;
                break;
            }
        }
        // A non-empty override for the slot takes precedence and is copied out unchanged. Only
        // when the override is null or empty is the line rebuilt from the definition's tagged line
        // regions.
        Result = FReinforcementLineOverride[TempRegion - 1];
        if ((Result != null ? Result.Length : 0) <= 0)
        {
            ArrayList TempLIN = new ArrayList();
            doublexy TempPoint1 = default;
            doublexy TempPoint2 = default;
            doublexy TempPoint3 = default;
            doublexy TempPoint4 = default;
            T2DoubleXY TempLIN2 = default;

            //Collect Points for Shape
            {
                var ForEndI = FDefinition.Lines.Count - 1;
                TempI = 0;
                if (TempI <= ForEndI)
                    do
                    {
                        IsReinforcement = false;
                        // * Is lijn een wapening?
                        for (TempK = 0; TempK < FDefinition.Lines[TempI].Tags.Count && !IsReinforcement; TempK++)
                        {
                            // A line counts when any of its tags equals the location's tag; the
                            // inner loop stops at the first match.
                            IsReinforcement = FDefinition.Lines[TempI].Tags[TempK].ID == TempID;
                        }
                        if (IsReinforcement)
                        {
                            TempPoint1.x = FDefinition.Lines[TempI].Curve.BeginPoint.X;
                            TempPoint1.y = FDefinition.Lines[TempI].Curve.BeginPoint.Y;
                            TempPoint2.x = FDefinition.Lines[TempI].Curve.EndPoint.X;
                            TempPoint2.y = FDefinition.Lines[TempI].Curve.EndPoint.Y;
                            TempPoint3.x = FDefinition.Lines[TempI].Curve.BeginControlPoint.X;
                            TempPoint3.y = FDefinition.Lines[TempI].Curve.BeginControlPoint.Y;
                            TempPoint4.x = FDefinition.Lines[TempI].Curve.EndControlPoint.X;
                            TempPoint4.y = FDefinition.Lines[TempI].Curve.EndControlPoint.Y;
                            TempPpnts = new ArrayList();
                            TempPpnts.Add(TempPoint1);
                            TempPpnts.Add(TempPoint2);
                            TempPpnts.Add(TempPoint3);
                            TempPpnts.Add(TempPoint4);
                            // The begin, end and both control points go to IsOneLine with
                            // tolerance 0.000001; lines it rejects are dropped.
                            IsReinforcement = GalreTia.Units.CustomSection.IsOneLine(TempPpnts, 0.000001);
                            if (IsReinforcement)
                            {
                                // Points are stored in metres and scaled by 1000 here, undoing the
                                // division in SetReinforcementLine. Example: a stored segment
                                // (0,0)-(0.5,0) comes back as (0,0)-(500,0).
                                TempLIN2.P1 = 1000.0 * TempPoint1;
                                TempLIN2.P2 = 1000.0 * TempPoint2;
                                TempLIN.Add(TempLIN2);
                            }
                        }
                    }
                    while (TempI++ != ForEndI);
            }
            TempPpnts = new ArrayList();
            // AddPolyline assembles the collected segments into TempPpnts. On success its points
            // are copied into a new result array; otherwise an empty array is returned.
            if (GalreTia.Units.CustomSection.AddPolyline(ref TempPpnts, ref TempLIN, 0.000001))
            {
                // Result holds no elements on this path, so the resize block only allocates
                // TempPpnts.Count slots, which are filled below.
                doublexy[] tempRef_Result = Result;
                TempC = TempPpnts.Count;
                doublexy[] tempSource = tempRef_Result;

                Result = new doublexy[TempC >= 0 ? TempC : 0];
                doublexy[] tempTarget = Result;
                if (TempC > 0 && tempSource != null)
                {
                    var tempLength = tempSource.Length;
                    if (tempLength > TempC)
                    {
                        tempLength = TempC;
                    }
                    if (tempLength > 0)
                    {
                        System.Array.Copy(tempSource, tempTarget, tempLength);
                    }
                }
                {
                    var ForEndI = TempPpnts.Count - 1;
                    TempI = 0;
                    if (TempI <= ForEndI)
                        do
                        {
                            Result[TempI] = (doublexy)TempPpnts[TempI];
                        }
                        while (TempI++ != ForEndI);
                }
            }
            else
            {
                // Failure yields a zero-length array rather than null.
                doublexy[] tempRef_Result2 = Result;
                var tempSource2 = tempRef_Result2;

                Result = new doublexy[0];
                doublexy[] tempTarget2 = Result;
                if (tempSource2 != null)
                {
                    var tempLength = tempSource2.Length;
                    if (tempLength > 0)
                    {
                        tempLength = 0;
                    }
                    if (tempLength > 0)
                    {
                        System.Array.Copy(tempSource2, tempTarget2, tempLength);
                    }
                }
            }
        }
        else
        {// * Override bestaat, dus tabel override definitie nemen
            // A fresh array is built from the override, so replacing elements of the returned
            // array does not alter the stored override.
            Result = new doublexy[FReinforcementLineOverride[TempRegion - 1] != null ? FReinforcementLineOverride[TempRegion - 1].Length : 0];
            {
                var ForEndI = (FReinforcementLineOverride[TempRegion - 1] != null ? FReinforcementLineOverride[TempRegion - 1].Length : 0) - 1;
                TempI = 0;
                if (TempI <= ForEndI)
                    do
                    {
                        Result[TempI] = FReinforcementLineOverride[TempRegion - 1][TempI];
                    }
                    while (TempI++ != ForEndI);
            }
        }
        //Return reinforment element
        return Result;
    }
    
    // * 
    // *
    // * Never set a reinforcement line when there is a FReinforcementLineOverride.
    // * 
    public void SetReinforcementLine(Galretia.EReinforcement ReinforcementLocation, Galretia.doublexy[] ReinfPol)
    {
        GalreTia.UBSM.Physical.LineRegion TempLINR;
        int TempI;
        GalreTia.UBSM.General.Tag TempTag;
        Galretia.doublexy Pnt1;
        Galretia.doublexy Pnt2;
        System.Guid TempID;
        // Existing lines for this location are not removed; new segments are only ever added.
        TempID = GetReinforcementTag(null, ReinforcementLocation);
        if (ReinfPol == null)
        {
            TempI = 0;
        }
        else
        {
            TempI = ReinfPol.Length;
        }
        {
            // n points give n-1 segments between consecutive points, with no closing segment. A
            // null array or a single point adds nothing.
            var ForEndI = TempI - 2;
            TempI = 0;
            if (TempI <= ForEndI)
                do
                {
                    Pnt1 = ReinfPol[TempI];
                    Pnt2 = ReinfPol[TempI + 1];
                    // * waarden die in mm worden meegegeven met de standaard shapes schalen niet goed in externe toepassingen.
                    // * om dit te voorkomen worden de punten hier alvast in m uitgedrukt waardoor het probleem is opgelost
                    Pnt1 = Pnt1 / 1000.0;
                    Pnt2 = Pnt2 / 1000.0;
                    TempLINR = new GalreTia.UBSM.Physical.LineRegion();
                    TempLINR.Curve.BeginPoint.X = Pnt1.x;
                    TempLINR.Curve.BeginPoint.Y = Pnt1.y;
                    TempLINR.Curve.EndPoint.X = Pnt2.x;
                    TempLINR.Curve.EndPoint.Y = Pnt2.y;
                    // Control points at a quarter and at three quarters of the way keep the Bezier
                    // curve straight. Example: (0,0) to (1,0) gets control points (0.25,0) and
                    // (0.75,0).
                    TempLINR.Curve.BeginControlPoint.X = Pnt1.x + (Pnt2.x - Pnt1.x) * 0.25;
                    TempLINR.Curve.BeginControlPoint.Y = Pnt1.y + (Pnt2.y - Pnt1.y) * 0.25;
                    TempLINR.Curve.EndControlPoint.X = Pnt1.x + (Pnt2.x - Pnt1.x) * 0.75;
                    TempLINR.Curve.EndControlPoint.Y = Pnt1.y + (Pnt2.y - Pnt1.y) * 0.75;
                    TempTag = new GalreTia.UBSM.General.Tag();
                    TempTag.ID = TempID;
                    // The location tag is what GetReinforcementLine and GetReinforcementMaterialID
                    // later search for.
                    TempLINR.Tags.Add(TempTag);
                    // * 
                    // * Only add lines that do not already exist.
                    // * 
                    if (!LineRegionExist(TempLINR))
                    {
                        FDefinition.Lines.Add(TempLINR);
                    }
                }
                while (TempI++ != ForEndI);
        }
    }
    
    // * 
    public Guid GetReinforcementMaterialID(Galretia.EReinforcement ReinforcementLocation)
    {
        Guid Result;
        System.Guid TempID;
        TempID = GetReinforcementTag(null, ReinforcementLocation);
        // Resolves through the location's tag, so it finds only lines carrying that tag, such as
        // those written by SetReinforcementLine.
        Result = GetLineRegionMaterial(TempID);
        return Result;
    }
    
    // * 
    // * Used to solve backwards compatibillity issues.
    // * Create a new reinforcement line from an existing reinforcement override.
    // 
    public void MoveReinforcementLineOverridesToReinforcementLine()
    {
        int TempI;
        Galretia.EReinforcement TempLoc;
        Galretia.doublexy[] TempOvrr;
        {
            // Walks slots 1 to 4 and maps them back to upper, lower, left and right; null or empty
            // slots are skipped.
            var ForEndI = 4;
            TempI = 1;
            if (TempI <= ForEndI)
                do
                {
                    TempOvrr = FReinforcementLineOverride[TempI - 1];
                    if ((TempOvrr != null ? TempOvrr.Length : 0) > 0)
                    {
                        switch (TempI)
                        {
                        case 1:
                            {
                                TempLoc = Galretia.EReinforcement.reinfUpper;
                                break;
                            }
                        case 2:
                            {
                                TempLoc = Galretia.EReinforcement.reinfLower;
                                break;
                            }
                        case 3:
                            {
                                TempLoc = Galretia.EReinforcement.reinfLeft;
                                break;
                            }
                        default:
                            {
                                TempLoc = Galretia.EReinforcement.reinfRight;
                                break;
                            }
                        }
                        // The override is passed in its stored units and divided by 1000 like any
                        // other input. The override itself stays in place, so GetReinforcementLine
                        // keeps returning it instead of the new line regions. Repeated calls add
                        // no duplicates, because SetReinforcementLine skips lines that already
                        // exist.
                        SetReinforcementLine(TempLoc, FReinforcementLineOverride[TempI - 1]);
                    }
                }
                while (TempI++ != ForEndI);
        }
    }

    // *
    // * Clear all parts and surface regions as defined in the item.
    // * This is intended for initialisation purposes only, as it does not update the status of
    // * any of the properties of the item.
    // 
    public void RemoveParts()
    {
        // Only nested parts and definition sections are cleared; surfaces and line regions stay
        // intact.
        FParts.Clear();
        FDefinition.Sections.Clear();
    }

    // * 
    // * Method overrides
    // 
    public override bool Equals(object obj)
    {
        bool Result;
        if (obj is TCustomSection)
        {
            // Both the definitions and the base class must report equality; an object of any other
            // type is unequal.
            Result = FDefinition.Equals((obj as TCustomSection).FDefinition);
            if (!Result || !base.Equals(obj))
            {
                Result = false;
            }
            else
            {
                Result = true;
            }
        }
        else
        {
            Result = false;
        }
        return Result;
    }

    // * 
    public override bool EqualContent(object obj)
    {
        bool Result;
        if (obj is TCustomSection)
        {
            // The content comparison of the definitions runs first, and the base comparison is
            // reached only when it succeeds.
            Result = FDefinition.HasEqualContent((obj as TCustomSection).FDefinition);
            if (Result)
            {
                Result = base.EqualContent(obj);
            }
        }
        else
        {
            Result = false;
        }
        return Result;
    }

    public override object Clone(bool cloneGeometry)
    {
        // The copy is constructed without its own definition. Assign supplies a cloned definition
        // through SetSection and then copies the base state, with cloneGeometry passed on as
        // withGeometry.
        object Result = new TCustomSection(false);
        (Result as TCustomSection).Assign(this as Galretia.TSection, cloneGeometry);
        return Result;
    }

    public override void ClearAliases()
    {
        // Clears only the aliases of the definition's name set.
        FDefinition.Name.Aliases.Clear();
    }

    // * 
    // * Constructor and Destructor
    // * 
    public TCustomSection(bool initObjects = true) : base (initObjects)
    {
        // With initObjects false the definition stays null, which Clone relies on; the parts list
        // is created either way.
        if (initObjects)
        {
            FDefinition = new GalreTia.UBSM.Physical.CustomSection();
            FDefinition.ReadOnly = false;
            FProperties.SectionID = FDefinition.ID;
        }
        FMeshRefinement = true;
        FParts = new ArrayList();
    }

    // * 
    public override void Assign(Galretia.TSection SectionToCopy, bool withGeometry = true)
    {
        int TempI;
        if (SectionToCopy is TCustomSection)
        {
            TCustomSection TempSect = (TCustomSection)SectionToCopy;
            // The source definition's Clone result is installed through SetSection. The nested
            // parts list, however, receives the same TSection references, so both sections share
            // their parts.
            SetSection((GalreTia.UBSM.Physical.CustomSection)TempSect.FDefinition.Clone());
            FParts.Clear();
            {
                var ForEndI = TempSect.FParts.Count - 1;
                TempI = 0;
                if (TempI <= ForEndI)
                    do
                    {
                        FParts.Add(TempSect.FParts[TempI]);
                    }
                    while (TempI++ != ForEndI);
            }
        }
        // The base state is assigned for any TSection. A source of another type therefore copies
        // only base data and leaves this definition and its parts unchanged.
        base.Assign(SectionToCopy, withGeometry);
    }

    // *
    // * Method overrides
    // 
    // *
    // * Load a new section object from disk, database, ...
    // 
    public override void SetSection(object value)
    {
        // Wrapper types are unwrapped and passed back into SetSection. A raw CustomSection is
        // taken by reference without copying, and anything unrecognised goes to the base class.
        if (value is GalreTia.MVVM.UBSM.Physical.CustomSection)
        {
            SetSection((value as GalreTia.MVVM.UBSM.Physical.CustomSection).Data);
        }
        else
        if (value is GalreTia.UBSM.Physical.CustomSection)
        {
            FDefinition = (GalreTia.UBSM.Physical.CustomSection)value;
        }
        else
        if (value is GalreTia.Gateway.Client.Data.CustomSectionItem)
        {
            // Gateway items carry both a definition and a properties block: the definition is set
            // first, then the base class receives the properties.
            SetSection((value as GalreTia.Gateway.Client.Data.CustomSectionItem).Definition);
            base.SetSection((value as GalreTia.Gateway.Client.Data.CustomSectionItem).Properties);
        }
        else
        if (value is GalreTia.Gateway.Client.CustomSectionItem)
        {
            SetSection((value as GalreTia.Gateway.Client.CustomSectionItem).Definition.Data);
            base.SetSection((value as GalreTia.Gateway.Client.CustomSectionItem).Data.Properties);
        }
        else
        {
            base.SetSection(value);
        }
        // After any branch, a present definition triggers a mesh and boundary reload, and
        // FProperties.SectionID is synced. Because this runs after the base call, the definition's
        // ID overrides any SectionID the properties block brought.
        if (FDefinition != null)
        {
            SetReloadMesh();
            SetReloadBoundary();
            if (FProperties != null)
            {
                FProperties.SectionID = FDefinition.ID;
            }
        }
    }

    public override void AddPropertyChangedEventHandler(PropertyChangedEventHandler value)
    {
        base.AddPropertyChangedEventHandler(value);
    }

    public override void RemovePropertyChangedEventHandler(PropertyChangedEventHandler value)
    {
        base.RemovePropertyChangedEventHandler(value);
    }

    public override void Dispose()
    {
        base.Dispose();
    }

    public override double GetMaxThickness()
    {
        double Result = 1.0;
        return Result;
    }

    // * 
    // * Method overrides
    // * 
    public override void WriteToXMLDocument(Borland.Vcl.IXMLNode Objet)
    {
        // Base data is written first, then the definition into the same node; ReadUBSM reads in
        // the same order.
        base.WriteToXMLDocument(Objet);
        TUBSMXMLGenerator.WriteCustomSectionInXMLFile(TUBSMXMLGenerator.ha.tk, FDefinition, Objet);
    }

    public override void WriteToXMLDoc(TXmlNode Objet)
    {
        base.WriteToXMLDoc(Objet);
        TUBSMXMLGenerator.WriteCustomSectionInXMLFile(TUBSMXMLGenerator.ha.tk, FDefinition, Objet);
    }

    public override void ReadUBSM(Borland.Vcl.IXMLNode Objet)
    {
        base.ReadUBSM(Objet);
        TUBSMXMLGenerator.ReadCustomSectionFromXMLFile(TUBSMXMLGenerator.ha.tk, FDefinition, Objet);
        // ReadOnly is forced to false after loading, whatever the stored value was.
        FDefinition.ReadOnly = false;
    }

    public override void ReadUBSM(TXmlNode Objet)
    {
        base.ReadUBSM(Objet);
        TUBSMXMLGenerator.ReadCustomSectionFromXMLFile(TUBSMXMLGenerator.ha.tk, FDefinition, Objet);
        FDefinition.ReadOnly = false;
    }

    // * 
    // * Methods specific to the TCustomSection class
    // 
    public GalreTia.UBSM.Physical.CustomSection GetDefinition()
    {
        GalreTia.UBSM.Physical.CustomSection Result = FDefinition;
        return Result;
    }

    public int GetNumberOfSections()
    {
        int Result = FDefinition.Sections.Count;
        return Result;
    }

    public int GetNumberOfSurfaces()
    {
        int Result = FDefinition.Surfaces.Count;
        return Result;
    }

    public GalreTia.MVVM.UBSM.Physical.CustomSectionPart GetSection(int index)
    {
        GalreTia.MVVM.UBSM.Physical.CustomSectionPart Result = new GalreTia.MVVM.UBSM.Physical.CustomSectionPart();
        // Each call creates a new wrapper around the definition's section entry and subscribes
        // DefinitionPropertyChanged, so edits made through it flag mesh and boundary for reload.
        // The index is not range-checked here.
        Result.Data = FDefinition.Sections[index];
        Result.PropertyChanged += DefinitionPropertyChanged;
        return Result;
    }

    public GalreTia.MVVM.UBSM.Physical.SurfaceRegion GetSurface(int index)
    {
        GalreTia.MVVM.UBSM.Physical.SurfaceRegion Result = new GalreTia.MVVM.UBSM.Physical.SurfaceRegion();
        // Same wrapping as GetSection, applied to surface regions.
        Result.Data = FDefinition.Surfaces[index];
        Result.PropertyChanged += DefinitionPropertyChanged;
        return Result;
    }

    // * 
    // * Method deals with SURFACES and HOLES
    // * 
    public int GetNumberOfStructuralSections(bool DoNotCountHoles = false)
    {
        int Result;
        int TempI, TempJ;
        bool IsStructural;
        int TempICount, TempJCount;
        // Counts section parts first, then surface regions. An item counts unless it carries the
        // fixed tag GUID tested below, or DoNotCountHoles is set and the item is an opening.
        // Example: three sections with one tagged, plus two untagged surfaces of which one is an
        // opening, give 2 + 2 = 4, or 2 + 1 = 3 with DoNotCountHoles.
        Result = 0;
        TempICount = GetNumberOfSections();
        for (TempI = 0; TempI <= TempICount - 1; TempI++)
        {
            IsStructural = true;
            TempJCount = GetSection(TempI).Tags.Count;
            for (TempJ = 0; TempJ <= TempJCount - 1; TempJ++)
            {
                if (GetSection(TempI).Tags[TempJ].ID == new Guid("E7CF2CB1-4690-4CDB-8114-6E97B999CC5C"))
                {
                    IsStructural = false;
                }
            }
            if (DoNotCountHoles && GetSection(TempI).IsOpening)
            {
                IsStructural = false;
            }
            if (IsStructural)
            {
                Result = Result + 1;
            }
        }
        {
            var ForEndI = FDefinition.Surfaces.Count - 1;
            TempI = 0;
            if (TempI <= ForEndI)
                do
                {
                    IsStructural = true;
                    TempJCount = FDefinition.Surfaces[TempI].Tags.Count;
                    for (TempJ = 0; TempJ <= TempJCount - 1; TempJ++)
                    {
                        if (FDefinition.Surfaces[TempI].Tags[TempJ].ID == new Guid("E7CF2CB1-4690-4CDB-8114-6E97B999CC5C"))
                        {
                            IsStructural = false;
                        }
                    }
                    if (DoNotCountHoles && FDefinition.Surfaces[TempI].IsOpening)
                    {
                        IsStructural = false;
                    }
                    if (IsStructural)
                    {
                        Result = Result + 1;
                    }
                }
                while (TempI++ != ForEndI);
        }
        return Result;
    }
    
    // * 
    // * Method deals with SURFACES and HOLES
    // * 
    public GalreTia.MVVM.UBSM.Physical.CustomSectionPart GetStructuralSection(int index, bool DoNotCountHoles = false)
    {
        // Looks for the item at a zero-based position in the order GetNumberOfStructuralSections
        // counts, sections first and then surfaces. A section match returns its wrapper, while a
        // surface match returns a new part with only SectionID set to the definition's ID. Null is
        // returned when index is past the count.
        GalreTia.MVVM.UBSM.Physical.CustomSectionPart Result = null;
        int TempI, TempJ;
        bool IsStructural;
        GalreTia.MVVM.UBSM.Physical.CustomSectionPart TempTmp;
        int TempIndex, TempICount, TempJCount;
        TempIndex = 0;
        TempICount = GetNumberOfSections();
        for (TempI = 0; TempI <= TempICount - 1; TempI++)
        {
            IsStructural = true;
            TempJCount = GetSection(TempI).Tags.Count;
            for (TempJ = 0; TempJ <= TempJCount - 1; TempJ++)
            {
                if (GetSection(TempI).Tags[TempJ].ID == new Guid("E7CF2CB1-4690-4CDB-8114-6E97B999CC5C"))
                    IsStructural = false;
            }
            if (DoNotCountHoles && GetSection(TempI).IsOpening)
            {
                IsStructural = false;
            }
            if (IsStructural)
            {
                TempIndex = TempIndex + 1;
            }
            if (TempIndex == index + 1)
            {
                Result = GetSection(TempI);
                return Result;
            }
        }
        for (TempI = 0; TempI <= FDefinition.Surfaces.Count - 1; TempI++)
        {
            IsStructural = true;
            TempJCount = FDefinition.Surfaces[TempI].Tags.Count;
            for (TempJ = 0; TempJ <= TempJCount - 1; TempJ++)
            {
                if (FDefinition.Surfaces[TempI].Tags[TempJ].ID == new Guid("E7CF2CB1-4690-4CDB-8114-6E97B999CC5C"))
                    IsStructural = false;
            }
            if (DoNotCountHoles && FDefinition.Surfaces[TempI].IsOpening)
            {
                IsStructural = false;
            }
            if (IsStructural)
            {
                TempIndex = TempIndex + 1;
            }
            if (TempIndex == index + 1)
            {
                TempTmp = new GalreTia.MVVM.UBSM.Physical.CustomSectionPart();
                TempTmp.SectionID = FDefinition.ID;
                Result = TempTmp;
                return Result;
            }
        }
        return Result;
    }
    
    // * 
    // * Properties
    // * 
    [Browsable( false)]
    public GalreTia.UBSM.Physical.CustomSection Definition
    {
        get
        {
            return GetDefinition();
        }
    }

    // * 
    // * GENERIC PROPERTIES
    // * the IndexerName attribute renames the GET and SET functions (GetXYZ and SetXYZ) to meaningful names
    // 
    [IndexerName("Parts")]
    [Browsable( false)]
    public Galretia.TSection this[int index]
    {
        get
        {
            // The indexer named Parts goes through GetSectionPart and SetSectionPart, so
            // out-of-range reads give null and writes only replace or append.
            return GetSectionPart(index);
        }
        set 
        {
            SetSectionPart(index, value);
        }
    }
    // * When this attribute is set to false, the property is no longer shown in the object inspector
    [Browsable( false)]
    public int Count
    {
        get
        {
            // Number of nested parts, not of definition sections or surfaces.
            return GetNumberOfParts();
        }
    }
    // * ALTERNATIVE FORMAT, allowing multiple arguments
    // * A property can have multiple arguments when indexed
    public double get_Weight(GalreTia.UBSM.General.Standards standard, Guid materialID)
    {
        double Result = GetWeight(standard, materialID);
        return Result;
    }

    public void set_Weight(GalreTia.UBSM.General.Standards standard, Guid materialID, [In] double Value)
    {
        SetWeight(standard, materialID, Value);
    }

    public GalreTia.MVVM.UBSM.Physical.CustomSectionPart get_Sections(int index)
    {
        // Each call returns a fresh wrapper with its own event subscription, as GetSection does.
        GalreTia.MVVM.UBSM.Physical.CustomSectionPart Result = GetSection(index);
        return Result;
    }

    public GalreTia.MVVM.UBSM.Physical.SurfaceRegion get_Surfaces(int index)
    {
        GalreTia.MVVM.UBSM.Physical.SurfaceRegion Result = GetSurface(index);
        return Result;
    }

    [Browsable( false)]
    public bool MeshRefinement
    {
        get
        {
            bool Result = FMeshRefinement;
            return Result;
        }
        set
        {
            FMeshRefinement = value;
        }
    }

    public static System.Guid GetReinforcementTag(TCustomSection.gy Self, Galretia.EReinforcement value)
    {
        System.Guid Result;
        // Each handled location maps to a fixed tag GUID string. Any other value leaves Temp empty
        // and yields Guid.Empty. Callers in this class pass null as the first argument.
        string Temp = default;
        switch (value)
        {
        case Galretia.EReinforcement.reinfUpper:
            {
                Temp = "fe37c9f3-9995-4d85-b41c-25e3e33230ac";
                break;
            }
        case Galretia.EReinforcement.reinfLower:
            {
                Temp = "d37a7cbe-c1ff-454f-9dc7-54520b15bc29";
                break;
            }
        case Galretia.EReinforcement.reinfLeft:
            {
                Temp = "9b5e6210-c101-4d89-9880-228ada039340";
                break;
            }
        case Galretia.EReinforcement.reinfRight:
            {
                Temp = "09178e17-2d97-4b75-9034-672a153533e5";
                break;
            }
        case Galretia.EReinforcement.reinfTrans:
            {
                Temp = "49385c8c-0609-4814-8025-50dba51a0f6f";
                break;
            }
        }
        if (string.IsNullOrEmpty(Temp))
        {
            Result = Guid.Empty;
        }
        else
        {
            Result = new Guid(Temp);
        }
        return Result;
    }
    
    // * Method overloaded because SetID should not be public in CustomSectionItem
    public void SetIDPublic([In] System.Guid value)
    {
        SetID(value);
    }
}
}
