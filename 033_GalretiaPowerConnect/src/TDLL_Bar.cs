/*
 * Holds one bar of a connection model: its geometry flags and dimensions, the IDs of its section
 * and material, its welds, two sets of loads per combination and an ordered list of connected
 * elements such as plates, stiffeners, cleats and haunches. Assign, IsTheSame and the two
 * writer/reader pairs walk the same fields in the same order and dispatch on each element's type
 * code to the matching concrete class, so an element type has to appear in every such switch to be
 * copied, compared or stored. ContructDrawing looks up the section through a node object and fills
 * line and triangle lists plus label positions, which the drawing getters then expose.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using GalreTia;
using GalreTia.PowerConnect;
using Borland.Delphi;

namespace Galretia.PowerConnect
{
    /// <summary>
    /// The public API counts load combinations and connected elements from 1, while the backing
    /// array and list count from 0; each accessor subtracts one. Lookups outside the valid range
    /// return 0.0, null or a default struct rather than throwing. Dispose releases the welds and
    /// the element list once, guarded by Disposed_.
    /// </summary>
    [Borland.Delphi.TUnitName("Galretia.PowerConnect.Bar")]
    public class TDLL_Bar : System.IDisposable
    {
        /// <summary>
        /// Chooses the drawn width for bar types 3 and 4 in ContructDrawing: B when true, H when
        /// false. For non-circular sections it also switches between bands set by web thickness and
        /// bands set by flange thickness.
        /// </summary>
        internal bool WeakAxis;
        /// <summary>
        /// Selects the drawing branch in ContructDrawing; values 0 to 7 are handled and any other
        /// value draws nothing. The constructor leaves it at 0, while both XML readers default it
        /// to 1 when the key is missing.
        /// </summary>
        internal int BarType;
        /// <summary>
        /// Starts at -1 and reads back as -1 when the XML has no entry. In ContructDrawing's type 7
        /// branch the values 3, 6 and 7 reverse the vertical direction of the offsets at the second
        /// reference point.
        /// </summary>
        internal int TubeOrientation;
        /// <summary>
        /// Used as radians: ContructDrawing subtracts π/2 from it for bar types 1 and 2 and takes
        /// its absolute value for type 7. IsTheSame compares it even in simplified mode.
        /// </summary>
        internal double Angle1;
        /// <summary>
        /// Compared only when IsTheSame runs without OnlySimplifiedNode; ContructDrawing does not
        /// read it.
        /// </summary>
        internal double Angle2;
        internal double BarLength;
        /// <summary>
        /// IsTheSame treats values above 0.0001 as present. In simplified mode only whether both
        /// bars have one matters, not how long it is.
        /// </summary>
        internal double UpperBarLength;
        internal double Eccentricity;
        internal double Gap;
        internal bool IsBeamWithPinnedConnection;
        internal bool WithUpperCope;
        internal double LengthUpperCope;
        internal double HeightUpperCope;
        internal double RadiusUpperCope;
        internal bool WithLowerCope;
        internal double LengthLowerCope;
        internal double HeightLowerCope;
        internal double RadiusLowerCope;
        /// <summary>
        /// Both XML readers default it to 0.2 when the key is missing, while the other doubles
        /// default to 0 and BarLength to 500.
        /// </summary>
        internal double FrictionCoefficient;
        /// <summary>
        /// Backing fields for MaterialID and SectionID. When the stored string parses to
        /// Guid.Empty, the readers ask the converter for an ID instead, and ContructDrawing uses
        /// the section ID as the key into the node.
        /// </summary>
        internal Guid FMaterialID;
        internal Guid FSectionID;
        /// <summary>
        /// Created once in the constructor and then reused: Assign and both readers fill this same
        /// instance rather than replacing it, and Dispose frees it.
        /// </summary>
        internal TDLL_Welds Welds;
        /// <summary>
        /// One entry per load combination. P1 to P5 hold M, N, V, Mo and Vo; in each, x is the
        /// first load and y the second load that the SecondLoad flag selects.
        /// </summary>
        internal T5DoubleXY[] LoadList;
        /// <summary>
        /// Ordered list of TDLL_Element objects. Order matters: IsTheSame pairs elements by
        /// position, the writers emit them in this order and GetNumberOfAConnectedElement returns
        /// the first match.
        /// </summary>
        internal TAdvList ConnectedElementList;
        /// <summary>
        /// Output of ContructDrawing, rebuilt from empty on each call and grown one entry at a time
        /// by AddLineToDraw, AddTriangleToDraw and AddQuadrangleToDraw.
        /// </summary>
        internal TLineToDraw[] ListLineToDraw;
        internal TTriangleToDraw[] ListTriangleToDraw;
        /// <summary>
        /// Label anchors computed by ContructDrawing. Only the first position is reset to (0, 0) at
        /// the start of each call; the second position and the hinge fields keep earlier values
        /// unless the chosen branch writes them.
        /// </summary>
        internal double PositionXToWriteNumberOnDrawing;
        internal double PositionYToWriteNumberOnDrawing;
        internal double Position2XToWriteNumberOnDrawing;
        internal double Position2YToWriteNumberOnDrawing;
        /// <summary>
        /// Written only for bar types 1 and 2 when the pinned-connection flag is set: the centre
        /// and diameter of the hinge circle drawn at the first end.
        /// </summary>
        internal double PositionXForHinge;
        internal double PositionYForHinge;
        internal double HingeDiameter;
        /// <summary>
        /// Both start at -1. A ModelBarNumber2 above -1 makes ContructDrawing place two labels for
        /// bar types 3 and 4 instead of one; neither number takes part in IsTheSame or the XML
        /// methods.
        /// </summary>
        internal int ModelBarNumber;
        internal int ModelBarNumber2;
        /// <summary>
        /// Set by the first Dispose so that a second call does not free the welds and element list
        /// again.
        /// </summary>
        protected internal bool Disposed_;

        /// <summary>
        /// Starts with empty load, element and drawing collections so every count getter returns 0
        /// at once, and with -1 in TubeOrientation and both model bar numbers. BarType and all
        /// dimensions stay at 0 here, unlike the defaults the XML readers apply.
        /// </summary>
        public TDLL_Bar()
        {
            WeakAxis = false;
            Welds = new TDLL_Welds();
            LoadList = new T5DoubleXY[0];
            IsBeamWithPinnedConnection = false;
            ConnectedElementList = new TAdvList();
            TubeOrientation = -1;
            ListLineToDraw = new TLineToDraw[0];
            ListTriangleToDraw = new TTriangleToDraw[0];
            ModelBarNumber = -1;
            ModelBarNumber2 = -1;
        }

        /// <summary>
        /// Frees the welds and then the element list through their own release calls; afterwards
        /// Disposed_ turns any later call into a no-op.
        /// </summary>
        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                Welds.Free();
                TObjectHelper.Free(ConnectedElementList);
                Disposed_ = true;
            }
        }

        /// <summary>
        /// Makes this bar a copy of Bar: scalars through Bar's getters, welds through
        /// TDLL_Welds.Assign, loads resized and copied value by value, and the element list rebuilt
        /// from new objects of the matching classes. Drawing lists, label and hinge positions are
        /// not copied, so ContructDrawing has to run again before the copy is drawn.
        /// </summary>
        public void Assign(TDLL_Bar Bar)
        {
            // Scalars are copied first and in the same order as IsTheSame checks them; the pinned
            // flag, tube orientation and IDs are read from Bar's fields directly rather than
            // through getters.
            WeakAxis = Bar.Get_WeakAxis();
            BarType = Bar.Get_BarType();
            Angle1 = Bar.Get_Angle1();
            Angle2 = Bar.Get_Angle2();
            BarLength = Bar.Get_BarLength();
            UpperBarLength = Bar.Get_UpperBarLength();
            Eccentricity = Bar.Get_Eccentricity();
            Gap = Bar.Get_Gap();
            WithUpperCope = Bar.Get_WithUpperCope();
            LengthUpperCope = Bar.Get_LengthUpperCope();
            HeightUpperCope = Bar.Get_HeightUpperCope();
            RadiusUpperCope = Bar.Get_RadiusUpperCope();
            WithLowerCope = Bar.Get_WithLowerCope();
            LengthLowerCope = Bar.Get_LengthLowerCope();
            HeightLowerCope = Bar.Get_HeightLowerCope();
            RadiusLowerCope = Bar.Get_RadiusLowerCope();
            FrictionCoefficient = Bar.Get_FrictionCoefficient();
            IsBeamWithPinnedConnection = Bar.IsBeamWithPinnedConnection;
            TubeOrientation = Bar.TubeOrientation;
            FMaterialID = Bar.FMaterialID;
            FSectionID = Bar.FSectionID;
            // The existing welds object receives Bar's weld data, so references to this bar's
            // welds held elsewhere stay valid.
            GetWelds().Assign(Bar.GetWelds());
            // LoadList is sized to Bar's count before the loop, so it can be indexed directly;
            // Bar's getters take 1-based numbers, hence index + 1. Example: Bar with 3
            // combinations fills indices 0 to 2 from numbers 1 to 3, and any extra entries this
            // bar had are dropped.
            SetNumberOfCombinations(Bar.GetNumberOfCombinations());
            int combinationCount = Bar.GetNumberOfCombinations();
            for (int index = 0; index < combinationCount; index++)
            {
                LoadList[index].P1.x = Bar.GetM(index + 1, false);
                LoadList[index].P2.x = Bar.GetN(index + 1, false);
                LoadList[index].P3.x = Bar.GetV(index + 1, false);
                LoadList[index].P4.x = Bar.GetMo(index + 1, false);
                LoadList[index].P5.x = Bar.GetVo(index + 1, false);
                LoadList[index].P1.y = Bar.GetM(index + 1, true);
                LoadList[index].P2.y = Bar.GetN(index + 1, true);
                LoadList[index].P3.y = Bar.GetV(index + 1, true);
                LoadList[index].P4.y = Bar.GetMo(index + 1, true);
                LoadList[index].P5.y = Bar.GetVo(index + 1, true);
            }
            // The current elements are released first, so Assign replaces rather than appends.
            // Each source element gets a fresh object of its own class, added to the list and then
            // filled by its Assign. A type code with no case, or etUndefined, adds nothing, so the
            // copy can end up with fewer elements than Bar.
            IniConnectedElementList();
            int elementCount = Bar.GetNumberOfConnectedElements();
            for (int index = 1; index <= elementCount; index++)
            {
                // Bar's element is fetched twice per iteration, once for its type and once as the
                // Assign source; both calls return the same entry.
                switch (Bar.GetConnectedElement(index).Get_ElementType())
                {
                    case (int)TDLL_Element.eElementType.etHaunch:
                        {
                            var haunch = new TDLL_Haunch();
                            AddConnectedElement(haunch);
                            haunch.Assign(Bar.GetConnectedElement(index));
                            break;
                        }
                    case (int)TDLL_Element.eElementType.etEndPlate:
                        {
                            var endPlate = new TDLL_EndPlate();
                            AddConnectedElement(endPlate);
                            endPlate.Assign(Bar.GetConnectedElement(index));
                            break;
                        }
                    case (int)TDLL_Element.eElementType.etStiffener:
                        {
                            var stiffener = new TDLL_Stiffener();
                            AddConnectedElement(stiffener);
                            stiffener.Assign(Bar.GetConnectedElement(index));
                            break;
                        }
                    case (int)TDLL_Element.eElementType.etWebPlate:
                        {
                            var webPlate = new TDLL_WebPlate();
                            AddConnectedElement(webPlate);
                            webPlate.Assign(Bar.GetConnectedElement(index));
                            break;
                        }
                    case (int)TDLL_Element.eElementType.etAngleCleat:
                        {
                            var angleCleat = new TDLL_AngleCleat();
                            AddConnectedElement(angleCleat);
                            angleCleat.Assign(Bar.GetConnectedElement(index));
                            break;
                        }
                    case (int)TDLL_Element.eElementType.etEndPlateStiffener:
                        {
                            var endPlateStiffener = new TDLL_EndPlateStiffener();
                            AddConnectedElement(endPlateStiffener);
                            endPlateStiffener.Assign(Bar.GetConnectedElement(index));
                            break;
                        }
                    // Both the plain and the cut base-plate codes create a TDLL_BasePlate; any
                    // difference between them has to come from the data copied by its Assign.
                    case (int)TDLL_Element.eElementType.etBasePlate:
                    case (int)TDLL_Element.eElementType.etCutBasePlate:
                        {
                            var basePlate = new TDLL_BasePlate();
                            AddConnectedElement(basePlate);
                            basePlate.Assign(Bar.GetConnectedElement(index));
                            break;
                        }
                    case (int)TDLL_Element.eElementType.etBasePlateStiffener:
                        {
                            var basePlateStiffener = new TDLL_BasePlateStiffener();
                            AddConnectedElement(basePlateStiffener);
                            basePlateStiffener.Assign(Bar.GetConnectedElement(index));
                            break;
                        }
                    case (int)TDLL_Element.eElementType.etCramp:
                        {
                            var cramp = new TDLL_Cramp();
                            AddConnectedElement(cramp);
                            cramp.Assign(Bar.GetConnectedElement(index));
                            break;
                        }
                    case (int)TDLL_Element.eElementType.etColumnBase:
                        {
                            var columnBase = new TDLL_ColumnBase();
                            AddConnectedElement(columnBase);
                            columnBase.Assign(Bar.GetConnectedElement(index));
                            break;
                        }
                    case (int)TDLL_Element.eElementType.etFlexibleEndPlate:
                        {
                            var flexibleEndPlate = new TDLL_FlexibleEndPlate();
                            AddConnectedElement(flexibleEndPlate);
                            flexibleEndPlate.Assign(Bar.GetConnectedElement(index));
                            break;
                        }
                    case (int)TDLL_Element.eElementType.etFinPlate:
                        {
                            var finPlate = new TDLL_FinPlate();
                            AddConnectedElement(finPlate);
                            finPlate.Assign(Bar.GetConnectedElement(index));
                            break;
                        }
                    case (int)TDLL_Element.eElementType.etFlangeBoltedPlate:
                        {
                            var flangeBoltedPlate = new TDLL_FlangeBoltedPlate();
                            AddConnectedElement(flangeBoltedPlate);
                            flangeBoltedPlate.Assign(Bar.GetConnectedElement(index));
                            break;
                        }
                    case (int)TDLL_Element.eElementType.etWebBoltedPlate:
                        {
                            var webBoltedPlate = new TDLL_WebBoltedPlate();
                            AddConnectedElement(webBoltedPlate);
                            webBoltedPlate.Assign(Bar.GetConnectedElement(index));
                            break;
                        }
                    case (int)TDLL_Element.eElementType.etFlangeStiffener:
                        {
                            var flangeStiffener = new TDLL_FlangeStiffener();
                            AddConnectedElement(flangeStiffener);
                            flangeStiffener.Assign(Bar.GetConnectedElement(index));
                            break;
                        }
                    case (int)TDLL_Element.eElementType.etConnectingTee:
                        {
                            var connectingTee = new TDLL_ConnectingTee();
                            AddConnectedElement(connectingTee);
                            connectingTee.Assign(Bar.GetConnectedElement(index));
                            break;
                        }
                    case (int)TDLL_Element.eElementType.etConnectingPlate:
                        {
                            var connectingPlate = new TDLL_ConnectingPlate();
                            AddConnectedElement(connectingPlate);
                            connectingPlate.Assign(Bar.GetConnectedElement(index));
                            break;
                        }
                    case (int)TDLL_Element.eElementType.etCircularPlate:
                        {
                            var circularPlate = new GalreTia.PowerConnect.TDLL_CircularPlate();
                            AddConnectedElement(circularPlate);
                            circularPlate.Assign(Bar.GetConnectedElement(index));
                            break;
                        }
                    case (int)TDLL_Element.eElementType.etUndefined:
                        {
                            break;
                        }
                }
            }
            // The model bar numbers are copied last; nothing above reads them.
            ModelBarNumber = Bar.ModelBarNumber;
            ModelBarNumber2 = Bar.ModelBarNumber2;
        }

        /// <summary>
        /// Compares this bar with Bar and stops at the first difference, showing a dialog that
        /// names the field when WithReport is set. In simplified mode it checks weak axis, bar
        /// type, Angle1, whether an upper bar length exists, the pinned flag, tube orientation and
        /// both IDs; otherwise it adds Angle2, all lengths and copes, the friction coefficient,
        /// welds, every load value and each connected element. Doubles go through CompareReal with
        /// a tolerance of 0.001.
        /// </summary>
        public bool IsTheSame(TDLL_Bar Bar, bool OnlySimplifiedNode = false, bool WithReport = false)
        {
            // The first three checks return as soon as they fail, each with its own dialog text.
            bool same = Get_WeakAxis() == Bar.Get_WeakAxis();
            if (!same)
            {
                if (WithReport)
                    Borland.Vcl.Units.Dialogs.ShowMessage("TDLL_Bar : WeakAxis not the same");
                return false;
            }
            same = Get_BarType() == Bar.Get_BarType();
            if (!same)
            {
                if (WithReport)
                    Borland.Vcl.Units.Dialogs.ShowMessage("TDLL_Bar : BarType not the same");
                return false;
            }
            same = Galretia.Units.GeneralTools.CompareReal(Get_Angle1(), Bar.Get_Angle1(), 0.001);
            if (!same)
            {
                if (WithReport)
                    Borland.Vcl.Units.Dialogs.ShowMessage("TDLL_Bar : Angle1 not the same");
                return false;
            }
            // Angle2's result is not tested on its own; it flows into the next line through same,
            // so an Angle2 difference is reported with the upper-bar-length message.
            if (!OnlySimplifiedNode)
            {
                same = Galretia.Units.GeneralTools.CompareReal(Get_Angle2(), Bar.Get_Angle2(), 0.001);
            }
            // The XOR is true when exactly one bar has an upper length above 0.0001. Example: 0
            // here and 250 on Bar give false ^ true = true, negated to false, so the bars differ;
            // 0 and 0, or 250 and 300, pass this test.
            same = same && !(Get_UpperBarLength() > 0.0001 ^ Bar.Get_UpperBarLength() > 0.0001);
            if (!same)
            {
                if (WithReport)
                    Borland.Vcl.Units.Dialogs.ShowMessage("TDLL_Bar :one connection with UpperBarLength > 0 and the other with UpperBarLength = 0");
                return false;
            }
            // This block's result is also carried on by same into the pinned-flag test, so a
            // difference in any of these lengths, cope flags or the friction coefficient returns
            // false with the IsBeamWithPinnedConnection message.
            if (!OnlySimplifiedNode)
            {
                same = Galretia.Units.GeneralTools.CompareReal(Get_BarLength(), Bar.Get_BarLength(), 0.001)
                    && Galretia.Units.GeneralTools.CompareReal(Get_UpperBarLength(), Bar.Get_UpperBarLength(), 0.001)
                    && Galretia.Units.GeneralTools.CompareReal(Get_Eccentricity(), Bar.Get_Eccentricity(), 0.001)
                    && Galretia.Units.GeneralTools.CompareReal(Get_Gap(), Bar.Get_Gap(), 0.001)
                    && Get_WithUpperCope() == Bar.Get_WithUpperCope()
                    && Galretia.Units.GeneralTools.CompareReal(Get_LengthUpperCope(), Bar.Get_LengthUpperCope(), 0.001)
                    && Galretia.Units.GeneralTools.CompareReal(Get_HeightUpperCope(), Bar.Get_HeightUpperCope(), 0.001)
                    && Galretia.Units.GeneralTools.CompareReal(Get_RadiusUpperCope(), Bar.Get_RadiusUpperCope(), 0.001)
                    && Get_WithLowerCope() == Bar.Get_WithLowerCope()
                    && Galretia.Units.GeneralTools.CompareReal(Get_LengthLowerCope(), Bar.Get_LengthLowerCope(), 0.001)
                    && Galretia.Units.GeneralTools.CompareReal(Get_HeightLowerCope(), Bar.Get_HeightLowerCope(), 0.001)
                    && Galretia.Units.GeneralTools.CompareReal(Get_RadiusLowerCope(), Bar.Get_RadiusLowerCope(), 0.001)
                    && Galretia.Units.GeneralTools.CompareReal(Get_FrictionCoefficient(), Bar.Get_FrictionCoefficient(), 0.001);
            }
            same = same && IsBeamWithPinnedConnection == Bar.IsBeamWithPinnedConnection;
            if (!same)
            {
                if (WithReport)
                    Borland.Vcl.Units.Dialogs.ShowMessage("TDLL_Bar : IsBeamWithPinnedConnection not the same");
                return false;
            }
            // same is assigned here without reference to the previous value, which is safe only
            // because every earlier failure has already returned.
            same = TubeOrientation == Bar.TubeOrientation;
            if (!same)
            {
                if (WithReport)
                    Borland.Vcl.Units.Dialogs.ShowMessage("TDLL_Bar : TubeOrientation not the same");
                return false;
            }
            // From here on a difference returns false without any dialog, even with WithReport
            // set. In simplified mode this ID comparison is the final answer.
            same = FMaterialID == Bar.FMaterialID && FSectionID == Bar.FSectionID;
            // The counts are compared before the loops, so both loops can index this bar's loads
            // and elements with Bar's numbering without running past either end.
            if (!OnlySimplifiedNode)
            {
                same = same
                    && GetWelds().IsTheSame(Bar.GetWelds())
                    && GetNumberOfCombinations() == Bar.GetNumberOfCombinations()
                    && GetNumberOfConnectedElements() == Bar.GetNumberOfConnectedElements();
                // Both loop conditions include same, so the first unequal load or element ends the
                // comparison. This bar's loads are read from the array directly, Bar's through its
                // 1-based getters.
                for (int index = 0; same && index < GetNumberOfCombinations(); index++)
                {
                    same = Galretia.Units.GeneralTools.CompareReal(LoadList[index].P1.x, Bar.GetM(index + 1, false), 0.001)
                        && Galretia.Units.GeneralTools.CompareReal(LoadList[index].P2.x, Bar.GetN(index + 1, false), 0.001)
                        && Galretia.Units.GeneralTools.CompareReal(LoadList[index].P3.x, Bar.GetV(index + 1, false), 0.001)
                        && Galretia.Units.GeneralTools.CompareReal(LoadList[index].P4.x, Bar.GetMo(index + 1, false), 0.001)
                        && Galretia.Units.GeneralTools.CompareReal(LoadList[index].P5.x, Bar.GetVo(index + 1, false), 0.001)
                        && Galretia.Units.GeneralTools.CompareReal(LoadList[index].P1.y, Bar.GetM(index + 1, true), 0.001)
                        && Galretia.Units.GeneralTools.CompareReal(LoadList[index].P2.y, Bar.GetN(index + 1, true), 0.001)
                        && Galretia.Units.GeneralTools.CompareReal(LoadList[index].P3.y, Bar.GetV(index + 1, true), 0.001)
                        && Galretia.Units.GeneralTools.CompareReal(LoadList[index].P4.y, Bar.GetMo(index + 1, true), 0.001)
                        && Galretia.Units.GeneralTools.CompareReal(LoadList[index].P5.y, Bar.GetVo(index + 1, true), 0.001);
                }
                // Elements are paired by position, so two bars holding equal elements in a
                // different order compare as different. The cast expects this bar's element at the
                // same position to have the class that matches Bar's element type; a type code
                // with no case leaves same unchanged.
                for (int index = 1; index <= Bar.GetNumberOfConnectedElements() && same; index++)
                {
                    TDLL_Element other = Bar.GetConnectedElement(index);
                    switch (other.Get_ElementType())
                    {
                        case (int)TDLL_Element.eElementType.etHaunch:
                            same = ((TDLL_Haunch)GetConnectedElement(index)).IsTheSame(other);
                            break;
                        case (int)TDLL_Element.eElementType.etEndPlate:
                            same = ((TDLL_EndPlate)GetConnectedElement(index)).IsTheSame(other);
                            break;
                        case (int)TDLL_Element.eElementType.etStiffener:
                            same = ((TDLL_Stiffener)GetConnectedElement(index)).IsTheSame(other);
                            break;
                        case (int)TDLL_Element.eElementType.etWebPlate:
                            same = ((TDLL_WebPlate)GetConnectedElement(index)).IsTheSame(other);
                            break;
                        case (int)TDLL_Element.eElementType.etAngleCleat:
                            same = ((TDLL_AngleCleat)GetConnectedElement(index)).IsTheSame(other);
                            break;
                        case (int)TDLL_Element.eElementType.etEndPlateStiffener:
                            same = ((TDLL_EndPlateStiffener)GetConnectedElement(index)).IsTheSame(other);
                            break;
                        case (int)TDLL_Element.eElementType.etBasePlate:
                        case (int)TDLL_Element.eElementType.etCutBasePlate:
                            same = ((TDLL_BasePlate)GetConnectedElement(index)).IsTheSame(other);
                            break;
                        case (int)TDLL_Element.eElementType.etBasePlateStiffener:
                            same = ((TDLL_BasePlateStiffener)GetConnectedElement(index)).IsTheSame(other);
                            break;
                        case (int)TDLL_Element.eElementType.etCramp:
                            same = ((TDLL_Cramp)GetConnectedElement(index)).IsTheSame(other);
                            break;
                        case (int)TDLL_Element.eElementType.etColumnBase:
                            same = ((TDLL_ColumnBase)GetConnectedElement(index)).IsTheSame(other);
                            break;
                        case (int)TDLL_Element.eElementType.etFlexibleEndPlate:
                            same = ((TDLL_FlexibleEndPlate)GetConnectedElement(index)).IsTheSame(other);
                            break;
                        case (int)TDLL_Element.eElementType.etFinPlate:
                            same = ((TDLL_FinPlate)GetConnectedElement(index)).IsTheSame(other);
                            break;
                        case (int)TDLL_Element.eElementType.etFlangeBoltedPlate:
                            same = ((TDLL_FlangeBoltedPlate)GetConnectedElement(index)).IsTheSame(other);
                            break;
                        case (int)TDLL_Element.eElementType.etWebBoltedPlate:
                            same = ((TDLL_WebBoltedPlate)GetConnectedElement(index)).IsTheSame(other);
                            break;
                        case (int)TDLL_Element.eElementType.etFlangeStiffener:
                            same = ((TDLL_FlangeStiffener)GetConnectedElement(index)).IsTheSame(other);
                            break;
                        case (int)TDLL_Element.eElementType.etConnectingTee:
                            same = ((TDLL_ConnectingTee)GetConnectedElement(index)).IsTheSame(other);
                            break;
                        case (int)TDLL_Element.eElementType.etConnectingPlate:
                            same = ((TDLL_ConnectingPlate)GetConnectedElement(index)).IsTheSame(other);
                            break;
                        case (int)TDLL_Element.eElementType.etCircularPlate:
                            same = ((GalreTia.PowerConnect.TDLL_CircularPlate)GetConnectedElement(index)).IsTheSame(other);
                            break;
                    }
                }
            }
            return same;
        }

        /// <summary>
        /// Writes every scalar, both IDs as strings, a Welds child, a Loads child with one indexed
        /// Load node per combination and a ConnectedElementList child with one indexed node per
        /// element, which each element fills itself. An exception ends the write after a dialog and
        /// is not rethrown, leaving whatever was written so far in the node.
        /// </summary>
        public void WriteToXMLDoc(GalreTia.TXmlNode Objet)
        {
            try
            {
                Galretia.Units.GeneralTools.WriteBooleanInXML(Objet, "WeakAxis", Get_WeakAxis(), -1);
                Galretia.Units.GeneralTools.WriteIntegerInXML(Objet, "BarType", Get_BarType(), -1);
                Galretia.Units.GeneralTools.WriteDoubleInXML(Objet, "Angle1", Get_Angle1(), -1);
                Galretia.Units.GeneralTools.WriteDoubleInXML(Objet, "Angle2", Get_Angle2(), -1);
                Galretia.Units.GeneralTools.WriteDoubleInXML(Objet, "BarLength", Get_BarLength(), -1);
                Galretia.Units.GeneralTools.WriteDoubleInXML(Objet, "UpperBarLength", Get_UpperBarLength(), -1);
                Galretia.Units.GeneralTools.WriteDoubleInXML(Objet, "Eccentricity", Get_Eccentricity(), -1);
                Galretia.Units.GeneralTools.WriteDoubleInXML(Objet, "Gap", Get_Gap(), -1);
                Galretia.Units.GeneralTools.WriteBooleanInXML(Objet, "WithUpperCope", Get_WithUpperCope(), -1);
                Galretia.Units.GeneralTools.WriteDoubleInXML(Objet, "LengthUpperCope", Get_LengthUpperCope(), -1);
                Galretia.Units.GeneralTools.WriteDoubleInXML(Objet, "HeightUpperCope", Get_HeightUpperCope(), -1);
                Galretia.Units.GeneralTools.WriteDoubleInXML(Objet, "RadiusUpperCope", Get_RadiusUpperCope(), -1);
                Galretia.Units.GeneralTools.WriteBooleanInXML(Objet, "WithLowerCope", Get_WithLowerCope(), -1);
                Galretia.Units.GeneralTools.WriteDoubleInXML(Objet, "LengthLowerCope", Get_LengthLowerCope(), -1);
                Galretia.Units.GeneralTools.WriteDoubleInXML(Objet, "HeightLowerCope", Get_HeightLowerCope(), -1);
                Galretia.Units.GeneralTools.WriteDoubleInXML(Objet, "RadiusLowerCope", Get_RadiusLowerCope(), -1);
                Galretia.Units.GeneralTools.WriteDoubleInXML(Objet, "FrictionCoefficient", Get_FrictionCoefficient(), -1);
                Galretia.Units.GeneralTools.WriteBooleanInXML(Objet, "IsBeamWithPinnedConnection", Get_IsBeamWithPinnedConnection(), -1);
                Galretia.Units.GeneralTools.WriteIntegerInXML(Objet, "TubeOrientation", Get_TubeOrientation(), -1);
                Galretia.Units.GeneralTools.WriteStringInXML(Objet, "SectionID", FSectionID.ToString(), -1);
                Galretia.Units.GeneralTools.WriteStringInXML(Objet, "MaterialID", FMaterialID.ToString(), -1);
                // The Welds child is written whether or not any welds are defined; the readers
                // read it only when they find it.
                GalreTia.TXmlNode childNode = Galretia.Units.GeneralTools.SetXMLChild(Objet, "Welds", -1);
                Welds.WriteToXMLDoc(childNode);
                childNode = Galretia.Units.GeneralTools.SetXMLChild(Objet, "Loads", -1);
                int combinationCount = GetNumberOfCombinations();
                // Load nodes are indexed from 0 in array order; the readers rebuild combinations
                // in child order, so combination 1 comes from the first Load node.
                for (int index = 0; index < combinationCount; index++)
                {
                    GalreTia.TXmlNode loadNode = Galretia.Units.GeneralTools.SetXMLChild(childNode, "Load", index);
                    Galretia.Units.GeneralTools.WriteDoubleInXML(loadNode, "M", LoadList[index].P1.x, -1);
                    Galretia.Units.GeneralTools.WriteDoubleInXML(loadNode, "N", LoadList[index].P2.x, -1);
                    Galretia.Units.GeneralTools.WriteDoubleInXML(loadNode, "V", LoadList[index].P3.x, -1);
                    Galretia.Units.GeneralTools.WriteDoubleInXML(loadNode, "Mo", LoadList[index].P4.x, -1);
                    Galretia.Units.GeneralTools.WriteDoubleInXML(loadNode, "Vo", LoadList[index].P5.x, -1);
                    // Second-load values within 0.001 of zero are left out, and the readers
                    // default a missing key to 0.0. Example: a second M of 0.0004 is not written
                    // and reads back as 0, while a second M of 5 is written under M_2.
                    if (!Galretia.Units.GeneralTools.CompareReal(LoadList[index].P1.y, 0.0, 0.001))
                    {
                        Galretia.Units.GeneralTools.WriteDoubleInXML(loadNode, "M_2", LoadList[index].P1.y, -1);
                    }
                    if (!Galretia.Units.GeneralTools.CompareReal(LoadList[index].P2.y, 0.0, 0.001))
                    {
                        Galretia.Units.GeneralTools.WriteDoubleInXML(loadNode, "N_2", LoadList[index].P2.y, -1);
                    }
                    if (!Galretia.Units.GeneralTools.CompareReal(LoadList[index].P3.y, 0.0, 0.001))
                    {
                        Galretia.Units.GeneralTools.WriteDoubleInXML(loadNode, "V_2", LoadList[index].P3.y, -1);
                    }
                    if (!Galretia.Units.GeneralTools.CompareReal(LoadList[index].P4.y, 0.0, 0.001))
                    {
                        Galretia.Units.GeneralTools.WriteDoubleInXML(loadNode, "Mo_2", LoadList[index].P4.y, -1);
                    }
                    if (!Galretia.Units.GeneralTools.CompareReal(LoadList[index].P5.y, 0.0, 0.001))
                    {
                        Galretia.Units.GeneralTools.WriteDoubleInXML(loadNode, "Vo_2", LoadList[index].P5.y, -1);
                    }
                }
                childNode = Galretia.Units.GeneralTools.SetXMLChild(Objet, "ConnectedElementList", -1);
                int elementCount = GetNumberOfConnectedElements();
                // Element nodes are indexed from 0 while GetConnectedElement counts from 1, hence
                // index + 1. An element whose type has no case still gets a ConnectedElement node,
                // but nothing is written into it.
                for (int index = 0; index < elementCount; index++)
                {
                    GalreTia.TXmlNode elementNode = Galretia.Units.GeneralTools.SetXMLChild(childNode, "ConnectedElement", index);
                    TDLL_Element element = GetConnectedElement(index + 1);
                    switch (element.Get_ElementType())
                    {
                        case (int)TDLL_Element.eElementType.etHaunch:
                            ((TDLL_Haunch)element).WriteToXMLDoc(elementNode);
                            break;
                        case (int)TDLL_Element.eElementType.etEndPlate:
                            ((TDLL_EndPlate)element).WriteToXMLDoc(elementNode);
                            break;
                        case (int)TDLL_Element.eElementType.etStiffener:
                            ((TDLL_Stiffener)element).WriteToXMLDoc(elementNode);
                            break;
                        case (int)TDLL_Element.eElementType.etWebPlate:
                            ((TDLL_WebPlate)element).WriteToXMLDoc(elementNode);
                            break;
                        case (int)TDLL_Element.eElementType.etAngleCleat:
                            ((TDLL_AngleCleat)element).WriteToXMLDoc(elementNode);
                            break;
                        case (int)TDLL_Element.eElementType.etEndPlateStiffener:
                            ((TDLL_EndPlateStiffener)element).WriteToXMLDoc(elementNode);
                            break;
                        case (int)TDLL_Element.eElementType.etBasePlate:
                        case (int)TDLL_Element.eElementType.etCutBasePlate:
                            ((TDLL_BasePlate)element).WriteToXMLDoc(elementNode);
                            break;
                        case (int)TDLL_Element.eElementType.etBasePlateStiffener:
                            ((TDLL_BasePlateStiffener)element).WriteToXMLDoc(elementNode);
                            break;
                        case (int)TDLL_Element.eElementType.etCramp:
                            ((TDLL_Cramp)element).WriteToXMLDoc(elementNode);
                            break;
                        case (int)TDLL_Element.eElementType.etColumnBase:
                            ((TDLL_ColumnBase)element).WriteToXMLDoc(elementNode);
                            break;
                        case (int)TDLL_Element.eElementType.etFlexibleEndPlate:
                            ((TDLL_FlexibleEndPlate)element).WriteToXMLDoc(elementNode);
                            break;
                        case (int)TDLL_Element.eElementType.etFinPlate:
                            ((TDLL_FinPlate)element).WriteToXMLDoc(elementNode);
                            break;
                        case (int)TDLL_Element.eElementType.etFlangeBoltedPlate:
                            ((TDLL_FlangeBoltedPlate)element).WriteToXMLDoc(elementNode);
                            break;
                        case (int)TDLL_Element.eElementType.etWebBoltedPlate:
                            ((TDLL_WebBoltedPlate)element).WriteToXMLDoc(elementNode);
                            break;
                        case (int)TDLL_Element.eElementType.etFlangeStiffener:
                            ((TDLL_FlangeStiffener)element).WriteToXMLDoc(elementNode);
                            break;
                        case (int)TDLL_Element.eElementType.etConnectingTee:
                            ((TDLL_ConnectingTee)element).WriteToXMLDoc(elementNode);
                            break;
                        case (int)TDLL_Element.eElementType.etConnectingPlate:
                            ((TDLL_ConnectingPlate)element).WriteToXMLDoc(elementNode);
                            break;
                        case (int)TDLL_Element.eElementType.etCircularPlate:
                            ((object)element as GalreTia.PowerConnect.TDLL_CircularPlate).WriteToXMLDoc(elementNode);
                            break;
                        case (int)TDLL_Element.eElementType.etUndefined:
                            break;
                    }
                }
            }
            catch (Exception)
            {
                // The dialog names the runtime class of this object, so a subclass instance
                // reports its own class name.
                Borland.Vcl.Units.Dialogs.ShowMessage("Problem to write " + TObjectHelper.ClassName(TObjectHelper.ClassType(this)) + " in XML document");
            }
        }

        /// <summary>
        /// Reads the layout that WriteToXMLDoc produces. Missing scalar keys fall back to the
        /// default passed to each read; missing Welds, Loads or ConnectedElementList children leave
        /// the welds untouched and the loads and elements empty. An exception, for example from a
        /// malformed GUID string, shows a dialog and leaves the fields read up to that point set.
        /// </summary>
        public void ReadFromXMLDoc(GalreTia.TXmlNode Objet, GalreTia.PowerConnect.TUBSMConverter UBSMConverter)
        {
            bool found = default(bool);
            try
            {
                Set_WeakAxis(Galretia.Units.GeneralTools.ReadBooleanInXML(Objet, "WeakAxis", false, -1));
                // Defaults for missing keys: BarType 1, BarLength 500, friction coefficient 0.2,
                // tube orientation -1, all other numbers 0 and all flags false.
                Set_BarType(Galretia.Units.GeneralTools.ReadIntegerInXML(Objet, "BarType", 1, -1));
                Set_Angle1(Galretia.Units.GeneralTools.ReadDoubleInXML(Objet, "Angle1", 0.0, -1));
                Set_Angle2(Galretia.Units.GeneralTools.ReadDoubleInXML(Objet, "Angle2", 0.0, -1));
                Set_BarLength(Galretia.Units.GeneralTools.ReadDoubleInXML(Objet, "BarLength", 500.0, -1));
                Set_UpperBarLength(Galretia.Units.GeneralTools.ReadDoubleInXML(Objet, "UpperBarLength", 0.0, -1));
                Set_Eccentricity(Galretia.Units.GeneralTools.ReadDoubleInXML(Objet, "Eccentricity", 0.0, -1));
                Set_Gap(Galretia.Units.GeneralTools.ReadDoubleInXML(Objet, "Gap", 0.0, -1));
                Set_WithUpperCope(Galretia.Units.GeneralTools.ReadBooleanInXML(Objet, "WithUpperCope", false, -1));
                Set_LengthUpperCope(Galretia.Units.GeneralTools.ReadDoubleInXML(Objet, "LengthUpperCope", 0.0, -1));
                Set_HeightUpperCope(Galretia.Units.GeneralTools.ReadDoubleInXML(Objet, "HeightUpperCope", 0.0, -1));
                Set_RadiusUpperCope(Galretia.Units.GeneralTools.ReadDoubleInXML(Objet, "RadiusUpperCope", 0.0, -1));
                Set_WithLowerCope(Galretia.Units.GeneralTools.ReadBooleanInXML(Objet, "WithLowerCope", false, -1));
                Set_LengthLowerCope(Galretia.Units.GeneralTools.ReadDoubleInXML(Objet, "LengthLowerCope", 0.0, -1));
                Set_HeightLowerCope(Galretia.Units.GeneralTools.ReadDoubleInXML(Objet, "HeightLowerCope", 0.0, -1));
                Set_RadiusLowerCope(Galretia.Units.GeneralTools.ReadDoubleInXML(Objet, "RadiusLowerCope", 0.0, -1));
                Set_FrictionCoefficient(Galretia.Units.GeneralTools.ReadDoubleInXML(Objet, "FrictionCoefficient", 0.2, -1));
                SetIsBeamWithPinnedConnection(Galretia.Units.GeneralTools.ReadBooleanInXML(Objet, "IsBeamWithPinnedConnection", false, -1));
                Set_TubeOrientation(Galretia.Units.GeneralTools.ReadIntegerInXML(Objet, "TubeOrientation", -1, -1));
                // A missing SectionID key yields the text of Guid.Empty, which parses back to
                // Guid.Empty and makes the converter derive an ID from the same node. The same
                // happens for MaterialID below.
                FSectionID = new Guid(Galretia.Units.GeneralTools.ReadStringInXML(Objet, "SectionID", Guid.Empty.ToString(), -1));
                if (FSectionID.Equals(Guid.Empty))
                    FSectionID = UBSMConverter.SectionFromOldXML(Objet);

                FMaterialID = new Guid(Galretia.Units.GeneralTools.ReadStringInXML(Objet, "MaterialID", Guid.Empty.ToString(), -1));
                if (FMaterialID.Equals(Guid.Empty))
                    FMaterialID = UBSMConverter.MaterialFromOldXML(Objet);

                GalreTia.TXmlNode childNode = Galretia.Units.GeneralTools.GetXMLChild(Objet, "Welds", ref found);
                if (found)
                {
                    Welds.ReadFromXMLDoc(childNode);
                }
                // Loads are cleared before the child is looked up, so a node without a Loads child
                // leaves zero combinations rather than keeping earlier ones.
                IniLoadsList();
                childNode = Galretia.Units.GeneralTools.GetXMLChild(Objet, "Loads", ref found);
                if (found)
                {
                    // The array is sized to the number of child nodes. If a child cannot be
                    // fetched, its entry keeps the zeros set by SetNumberOfCombinations, and the
                    // combination numbering still follows child order.
                    SetNumberOfCombinations(childNode.NodeCount);
                    int loadCount = childNode.NodeCount;
                    for (int index = 0; index < loadCount; index++)
                    {
                        GalreTia.TXmlNode loadNode = Galretia.Units.GeneralTools.GetXMLChildWithIndex(childNode, index, ref found);
                        if (found)
                        {
                            LoadList[index].P1.x = Galretia.Units.GeneralTools.ReadDoubleInXML(loadNode, "M", 0.0, -1);
                            LoadList[index].P2.x = Galretia.Units.GeneralTools.ReadDoubleInXML(loadNode, "N", 0.0, -1);
                            LoadList[index].P3.x = Galretia.Units.GeneralTools.ReadDoubleInXML(loadNode, "V", 0.0, -1);
                            LoadList[index].P4.x = Galretia.Units.GeneralTools.ReadDoubleInXML(loadNode, "Mo", 0.0, -1);
                            LoadList[index].P5.x = Galretia.Units.GeneralTools.ReadDoubleInXML(loadNode, "Vo", 0.0, -1);
                            LoadList[index].P1.y = Galretia.Units.GeneralTools.ReadDoubleInXML(loadNode, "M_2", 0.0, -1);
                            LoadList[index].P2.y = Galretia.Units.GeneralTools.ReadDoubleInXML(loadNode, "N_2", 0.0, -1);
                            LoadList[index].P3.y = Galretia.Units.GeneralTools.ReadDoubleInXML(loadNode, "V_2", 0.0, -1);
                            LoadList[index].P4.y = Galretia.Units.GeneralTools.ReadDoubleInXML(loadNode, "Mo_2", 0.0, -1);
                            LoadList[index].P5.y = Galretia.Units.GeneralTools.ReadDoubleInXML(loadNode, "Vo_2", 0.0, -1);
                        }
                    }
                }
                // Elements are replaced, not merged. Each node's ElementType selects the class;
                // the element reads itself from its node before it is added, and a node whose code
                // matches no case adds nothing.
                IniConnectedElementList();
                childNode = Galretia.Units.GeneralTools.GetXMLChild(Objet, "ConnectedElementList", ref found);
                if (found)
                {
                    int elementCount = childNode.NodeCount;
                    for (int index = 0; index < elementCount; index++)
                    {
                        GalreTia.TXmlNode elementNode = Galretia.Units.GeneralTools.GetXMLChildWithIndex(childNode, index, ref found);
                        if (found)
                        {
                            // A node without an ElementType key reads as -1 and is handled like
                            // any other code that finds no case.
                            int elementType = Galretia.Units.GeneralTools.ReadIntegerInXML(elementNode, "ElementType", -1, -1);
                            switch (elementType)
                            {
                                case (int)TDLL_Element.eElementType.etHaunch:
                                    {
                                        var haunch = new TDLL_Haunch();
                                        haunch.ReadFromXMLDoc(elementNode, UBSMConverter);
                                        AddConnectedElement(haunch);
                                        break;
                                    }
                                case (int)TDLL_Element.eElementType.etEndPlate:
                                    {
                                        var endPlate = new TDLL_EndPlate();
                                        endPlate.ReadFromXMLDoc(elementNode, UBSMConverter);
                                        AddConnectedElement(endPlate);
                                        break;
                                    }
                                case (int)TDLL_Element.eElementType.etStiffener:
                                    {
                                        var stiffener = new TDLL_Stiffener();
                                        stiffener.ReadFromXMLDoc(elementNode, UBSMConverter);
                                        AddConnectedElement(stiffener);
                                        break;
                                    }
                                case (int)TDLL_Element.eElementType.etWebPlate:
                                    {
                                        var webPlate = new TDLL_WebPlate();
                                        webPlate.ReadFromXMLDoc(elementNode, UBSMConverter);
                                        AddConnectedElement(webPlate);
                                        break;
                                    }
                                case (int)TDLL_Element.eElementType.etAngleCleat:
                                    {
                                        var angleCleat = new TDLL_AngleCleat();
                                        angleCleat.ReadFromXMLDoc(elementNode, UBSMConverter);
                                        AddConnectedElement(angleCleat);
                                        break;
                                    }
                                case (int)TDLL_Element.eElementType.etEndPlateStiffener:
                                    {
                                        var endPlateStiffener = new TDLL_EndPlateStiffener();
                                        endPlateStiffener.ReadFromXMLDoc(elementNode, UBSMConverter);
                                        AddConnectedElement(endPlateStiffener);
                                        break;
                                    }
                                case (int)TDLL_Element.eElementType.etBasePlate:
                                case (int)TDLL_Element.eElementType.etCutBasePlate:
                                    {
                                        var basePlate = new TDLL_BasePlate();
                                        basePlate.ReadFromXMLDoc(elementNode, UBSMConverter);
                                        AddConnectedElement(basePlate);
                                        break;
                                    }
                                case (int)TDLL_Element.eElementType.etBasePlateStiffener:
                                    {
                                        var basePlateStiffener = new TDLL_BasePlateStiffener();
                                        basePlateStiffener.ReadFromXMLDoc(elementNode, UBSMConverter);
                                        AddConnectedElement(basePlateStiffener);
                                        break;
                                    }
                                case (int)TDLL_Element.eElementType.etCramp:
                                    {
                                        var cramp = new TDLL_Cramp();
                                        cramp.ReadFromXMLDoc(elementNode, UBSMConverter);
                                        AddConnectedElement(cramp);
                                        break;
                                    }
                                case (int)TDLL_Element.eElementType.etColumnBase:
                                    {
                                        var columnBase = new TDLL_ColumnBase();
                                        columnBase.ReadFromXMLDoc(elementNode, UBSMConverter);
                                        AddConnectedElement(columnBase);
                                        break;
                                    }
                                case (int)TDLL_Element.eElementType.etFlexibleEndPlate:
                                    {
                                        var flexibleEndPlate = new TDLL_FlexibleEndPlate();
                                        flexibleEndPlate.ReadFromXMLDoc(elementNode, UBSMConverter);
                                        AddConnectedElement(flexibleEndPlate);
                                        break;
                                    }
                                case (int)TDLL_Element.eElementType.etFinPlate:
                                    {
                                        var finPlate = new TDLL_FinPlate();
                                        finPlate.ReadFromXMLDoc(elementNode, UBSMConverter);
                                        AddConnectedElement(finPlate);
                                        break;
                                    }
                                case (int)TDLL_Element.eElementType.etFlangeBoltedPlate:
                                    {
                                        var flangeBoltedPlate = new TDLL_FlangeBoltedPlate();
                                        flangeBoltedPlate.ReadFromXMLDoc(elementNode, UBSMConverter);
                                        AddConnectedElement(flangeBoltedPlate);
                                        break;
                                    }
                                case (int)TDLL_Element.eElementType.etWebBoltedPlate:
                                    {
                                        var webBoltedPlate = new TDLL_WebBoltedPlate();
                                        webBoltedPlate.ReadFromXMLDoc(elementNode, UBSMConverter);
                                        AddConnectedElement(webBoltedPlate);
                                        break;
                                    }
                                case (int)TDLL_Element.eElementType.etFlangeStiffener:
                                    {
                                        var flangeStiffener = new TDLL_FlangeStiffener();
                                        flangeStiffener.ReadFromXMLDoc(elementNode, UBSMConverter);
                                        AddConnectedElement(flangeStiffener);
                                        break;
                                    }
                                case (int)TDLL_Element.eElementType.etConnectingTee:
                                    {
                                        var connectingTee = new TDLL_ConnectingTee();
                                        connectingTee.ReadFromXMLDoc(elementNode, UBSMConverter);
                                        AddConnectedElement(connectingTee);
                                        break;
                                    }
                                case (int)TDLL_Element.eElementType.etConnectingPlate:
                                    {
                                        var connectingPlate = new TDLL_ConnectingPlate();
                                        connectingPlate.ReadFromXMLDoc(elementNode, UBSMConverter);
                                        AddConnectedElement(connectingPlate);
                                        break;
                                    }
                                case (int)TDLL_Element.eElementType.etCircularPlate:
                                    {
                                        var circularPlate = new GalreTia.PowerConnect.TDLL_CircularPlate();
                                        circularPlate.ReadFromXMLDoc(elementNode, UBSMConverter);
                                        AddConnectedElement(circularPlate);
                                        break;
                                    }
                                case (int)TDLL_Element.eElementType.etUndefined:
                                    {
                                        break;
                                    }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                Borland.Vcl.Units.Dialogs.ShowMessage("Problem to read " + TObjectHelper.ClassName(TObjectHelper.ClassType(this)) + " in XML document");
            }
        }

        /// <summary>
        /// Same layout and rules as WriteToXMLDoc, written through IXMLNode and the InXMLFile
        /// helpers with the same key names, including the omission of second-load values within
        /// 0.001 of zero.
        /// </summary>
        public void WriteToXMLDocument(Borland.Vcl.IXMLNode Objet)
        {
            try
            {
                Galretia.Units.GeneralTools.WriteBooleanInXMLFile(Objet, "WeakAxis", Get_WeakAxis(), -1);
                Galretia.Units.GeneralTools.WriteIntegerInXMLFile(Objet, "BarType", Get_BarType(), -1);
                Galretia.Units.GeneralTools.WriteDoubleInXMLFile(Objet, "Angle1", Get_Angle1(), -1);
                Galretia.Units.GeneralTools.WriteDoubleInXMLFile(Objet, "Angle2", Get_Angle2(), -1);
                Galretia.Units.GeneralTools.WriteDoubleInXMLFile(Objet, "BarLength", Get_BarLength(), -1);
                Galretia.Units.GeneralTools.WriteDoubleInXMLFile(Objet, "UpperBarLength", Get_UpperBarLength(), -1);
                Galretia.Units.GeneralTools.WriteDoubleInXMLFile(Objet, "Eccentricity", Get_Eccentricity(), -1);
                Galretia.Units.GeneralTools.WriteDoubleInXMLFile(Objet, "Gap", Get_Gap(), -1);
                Galretia.Units.GeneralTools.WriteBooleanInXMLFile(Objet, "WithUpperCope", Get_WithUpperCope(), -1);
                Galretia.Units.GeneralTools.WriteDoubleInXMLFile(Objet, "LengthUpperCope", Get_LengthUpperCope(), -1);
                Galretia.Units.GeneralTools.WriteDoubleInXMLFile(Objet, "HeightUpperCope", Get_HeightUpperCope(), -1);
                Galretia.Units.GeneralTools.WriteDoubleInXMLFile(Objet, "RadiusUpperCope", Get_RadiusUpperCope(), -1);
                Galretia.Units.GeneralTools.WriteBooleanInXMLFile(Objet, "WithLowerCope", Get_WithLowerCope(), -1);
                Galretia.Units.GeneralTools.WriteDoubleInXMLFile(Objet, "LengthLowerCope", Get_LengthLowerCope(), -1);
                Galretia.Units.GeneralTools.WriteDoubleInXMLFile(Objet, "HeightLowerCope", Get_HeightLowerCope(), -1);
                Galretia.Units.GeneralTools.WriteDoubleInXMLFile(Objet, "RadiusLowerCope", Get_RadiusLowerCope(), -1);
                Galretia.Units.GeneralTools.WriteDoubleInXMLFile(Objet, "FrictionCoefficient", Get_FrictionCoefficient(), -1);
                Galretia.Units.GeneralTools.WriteBooleanInXMLFile(Objet, "IsBeamWithPinnedConnection", Get_IsBeamWithPinnedConnection(), -1);
                Galretia.Units.GeneralTools.WriteIntegerInXMLFile(Objet, "TubeOrientation", Get_TubeOrientation(), -1);
                Galretia.Units.GeneralTools.WriteStringInXMLFile(Objet, "SectionID", FSectionID.ToString(), -1);
                Galretia.Units.GeneralTools.WriteStringInXMLFile(Objet, "MaterialID", FMaterialID.ToString(), -1);
                Borland.Vcl.IXMLNode childNode = Galretia.Units.GeneralTools.SetXMLChildObject(Objet, "Welds", -1);
                Welds.WriteToXMLDocument(childNode);
                childNode = Galretia.Units.GeneralTools.SetXMLChildObject(Objet, "Loads", -1);
                int combinationCount = GetNumberOfCombinations();
                for (int index = 0; index < combinationCount; index++)
                {
                    Borland.Vcl.IXMLNode loadNode = Galretia.Units.GeneralTools.SetXMLChildObject(childNode, "Load", index);
                    Galretia.Units.GeneralTools.WriteDoubleInXMLFile(loadNode, "M", LoadList[index].P1.x, -1);
                    Galretia.Units.GeneralTools.WriteDoubleInXMLFile(loadNode, "N", LoadList[index].P2.x, -1);
                    Galretia.Units.GeneralTools.WriteDoubleInXMLFile(loadNode, "V", LoadList[index].P3.x, -1);
                    Galretia.Units.GeneralTools.WriteDoubleInXMLFile(loadNode, "Mo", LoadList[index].P4.x, -1);
                    Galretia.Units.GeneralTools.WriteDoubleInXMLFile(loadNode, "Vo", LoadList[index].P5.x, -1);
                    if (!Galretia.Units.GeneralTools.CompareReal(LoadList[index].P1.y, 0.0, 0.001))
                    {
                        Galretia.Units.GeneralTools.WriteDoubleInXMLFile(loadNode, "M_2", LoadList[index].P1.y, -1);
                    }
                    if (!Galretia.Units.GeneralTools.CompareReal(LoadList[index].P2.y, 0.0, 0.001))
                    {
                        Galretia.Units.GeneralTools.WriteDoubleInXMLFile(loadNode, "N_2", LoadList[index].P2.y, -1);
                    }
                    if (!Galretia.Units.GeneralTools.CompareReal(LoadList[index].P3.y, 0.0, 0.001))
                    {
                        Galretia.Units.GeneralTools.WriteDoubleInXMLFile(loadNode, "V_2", LoadList[index].P3.y, -1);
                    }
                    if (!Galretia.Units.GeneralTools.CompareReal(LoadList[index].P4.y, 0.0, 0.001))
                    {
                        Galretia.Units.GeneralTools.WriteDoubleInXMLFile(loadNode, "Mo_2", LoadList[index].P4.y, -1);
                    }
                    if (!Galretia.Units.GeneralTools.CompareReal(LoadList[index].P5.y, 0.0, 0.001))
                    {
                        Galretia.Units.GeneralTools.WriteDoubleInXMLFile(loadNode, "Vo_2", LoadList[index].P5.y, -1);
                    }
                }
                childNode = Galretia.Units.GeneralTools.SetXMLChildObject(Objet, "ConnectedElementList", -1);
                int elementCount = GetNumberOfConnectedElements();
                for (int index = 0; index < elementCount; index++)
                {
                    Borland.Vcl.IXMLNode elementNode = Galretia.Units.GeneralTools.SetXMLChildObject(childNode, "ConnectedElement", index);
                    TDLL_Element element = GetConnectedElement(index + 1);
                    switch (element.Get_ElementType())
                    {
                        case (int)TDLL_Element.eElementType.etHaunch:
                            ((TDLL_Haunch)element).WriteToXMLDocument(elementNode);
                            break;
                        case (int)TDLL_Element.eElementType.etEndPlate:
                            ((TDLL_EndPlate)element).WriteToXMLDocument(elementNode);
                            break;
                        case (int)TDLL_Element.eElementType.etStiffener:
                            ((TDLL_Stiffener)element).WriteToXMLDocument(elementNode);
                            break;
                        case (int)TDLL_Element.eElementType.etWebPlate:
                            ((TDLL_WebPlate)element).WriteToXMLDocument(elementNode);
                            break;
                        case (int)TDLL_Element.eElementType.etAngleCleat:
                            ((TDLL_AngleCleat)element).WriteToXMLDocument(elementNode);
                            break;
                        case (int)TDLL_Element.eElementType.etEndPlateStiffener:
                            ((TDLL_EndPlateStiffener)element).WriteToXMLDocument(elementNode);
                            break;
                        case (int)TDLL_Element.eElementType.etBasePlate:
                        case (int)TDLL_Element.eElementType.etCutBasePlate:
                            ((TDLL_BasePlate)element).WriteToXMLDocument(elementNode);
                            break;
                        case (int)TDLL_Element.eElementType.etBasePlateStiffener:
                            ((TDLL_BasePlateStiffener)element).WriteToXMLDocument(elementNode);
                            break;
                        case (int)TDLL_Element.eElementType.etCramp:
                            ((TDLL_Cramp)element).WriteToXMLDocument(elementNode);
                            break;
                        case (int)TDLL_Element.eElementType.etColumnBase:
                            ((TDLL_ColumnBase)element).WriteToXMLDocument(elementNode);
                            break;
                        case (int)TDLL_Element.eElementType.etFlexibleEndPlate:
                            ((TDLL_FlexibleEndPlate)element).WriteToXMLDocument(elementNode);
                            break;
                        case (int)TDLL_Element.eElementType.etFinPlate:
                            ((TDLL_FinPlate)element).WriteToXMLDocument(elementNode);
                            break;
                        case (int)TDLL_Element.eElementType.etFlangeBoltedPlate:
                            ((TDLL_FlangeBoltedPlate)element).WriteToXMLDocument(elementNode);
                            break;
                        case (int)TDLL_Element.eElementType.etWebBoltedPlate:
                            ((TDLL_WebBoltedPlate)element).WriteToXMLDocument(elementNode);
                            break;
                        case (int)TDLL_Element.eElementType.etFlangeStiffener:
                            ((TDLL_FlangeStiffener)element).WriteToXMLDocument(elementNode);
                            break;
                        case (int)TDLL_Element.eElementType.etConnectingTee:
                            ((TDLL_ConnectingTee)element).WriteToXMLDocument(elementNode);
                            break;
                        case (int)TDLL_Element.eElementType.etConnectingPlate:
                            ((TDLL_ConnectingPlate)element).WriteToXMLDocument(elementNode);
                            break;
                        case (int)TDLL_Element.eElementType.etCircularPlate:
                            ((object)element as GalreTia.PowerConnect.TDLL_CircularPlate).WriteToXMLDocument(elementNode);
                            break;
                        case (int)TDLL_Element.eElementType.etUndefined:
                            break;
                    }
                }
            }
            catch (Exception)
            {
                Borland.Vcl.Units.Dialogs.ShowMessage("Problem to write " + TObjectHelper.ClassName(TObjectHelper.ClassType(this)) + " in XML document");
            }
        }

        /// <summary>
        /// Mirror of ReadFromXMLDoc for IXMLNode: same keys, defaults, converter fallback for empty
        /// IDs and replace-not-merge handling of loads and elements, with child counts taken from
        /// GetChildNodes().GetCount().
        /// </summary>
        public void ReadFromXMLDocument(Borland.Vcl.IXMLNode Objet, GalreTia.PowerConnect.TUBSMConverter UBSMConverter)
        {
            bool found = default(bool);
            try
            {
                Set_WeakAxis(Galretia.Units.GeneralTools.ReadBooleanInXMLFile(Objet, "WeakAxis", false, -1));
                Set_BarType(Galretia.Units.GeneralTools.ReadIntegerInXMLFile(Objet, "BarType", 1, -1));
                Set_Angle1(Galretia.Units.GeneralTools.ReadDoubleInXMLFile(Objet, "Angle1", 0.0, -1));
                Set_Angle2(Galretia.Units.GeneralTools.ReadDoubleInXMLFile(Objet, "Angle2", 0.0, -1));
                Set_BarLength(Galretia.Units.GeneralTools.ReadDoubleInXMLFile(Objet, "BarLength", 500.0, -1));
                Set_UpperBarLength(Galretia.Units.GeneralTools.ReadDoubleInXMLFile(Objet, "UpperBarLength", 0.0, -1));
                Set_Eccentricity(Galretia.Units.GeneralTools.ReadDoubleInXMLFile(Objet, "Eccentricity", 0.0, -1));
                Set_Gap(Galretia.Units.GeneralTools.ReadDoubleInXMLFile(Objet, "Gap", 0.0, -1));
                Set_WithUpperCope(Galretia.Units.GeneralTools.ReadBooleanInXMLFile(Objet, "WithUpperCope", false, -1));
                Set_LengthUpperCope(Galretia.Units.GeneralTools.ReadDoubleInXMLFile(Objet, "LengthUpperCope", 0.0, -1));
                Set_HeightUpperCope(Galretia.Units.GeneralTools.ReadDoubleInXMLFile(Objet, "HeightUpperCope", 0.0, -1));
                Set_RadiusUpperCope(Galretia.Units.GeneralTools.ReadDoubleInXMLFile(Objet, "RadiusUpperCope", 0.0, -1));
                Set_WithLowerCope(Galretia.Units.GeneralTools.ReadBooleanInXMLFile(Objet, "WithLowerCope", false, -1));
                Set_LengthLowerCope(Galretia.Units.GeneralTools.ReadDoubleInXMLFile(Objet, "LengthLowerCope", 0.0, -1));
                Set_HeightLowerCope(Galretia.Units.GeneralTools.ReadDoubleInXMLFile(Objet, "HeightLowerCope", 0.0, -1));
                Set_RadiusLowerCope(Galretia.Units.GeneralTools.ReadDoubleInXMLFile(Objet, "RadiusLowerCope", 0.0, -1));
                Set_FrictionCoefficient(Galretia.Units.GeneralTools.ReadDoubleInXMLFile(Objet, "FrictionCoefficient", 0.2, -1));
                SetIsBeamWithPinnedConnection(Galretia.Units.GeneralTools.ReadBooleanInXMLFile(Objet, "IsBeamWithPinnedConnection", false, -1));
                Set_TubeOrientation(Galretia.Units.GeneralTools.ReadIntegerInXMLFile(Objet, "TubeOrientation", -1, -1));
                FSectionID = new Guid(Galretia.Units.GeneralTools.ReadStringInXMLFile(Objet, "SectionID", Guid.Empty.ToString(), -1));
                if (FSectionID.Equals(Guid.Empty))
                    FSectionID = UBSMConverter.SectionFromOldXML(Objet);

                FMaterialID = new Guid(Galretia.Units.GeneralTools.ReadStringInXMLFile(Objet, "MaterialID", Guid.Empty.ToString(), -1));
                if (FMaterialID.Equals(Guid.Empty))
                    FMaterialID = UBSMConverter.MaterialFromOldXML(Objet);

                Borland.Vcl.IXMLNode childNode = Galretia.Units.GeneralTools.GetXMLChildObject(Objet, "Welds", ref found);
                if (found)
                {
                    Welds.ReadFromXMLDocument(childNode);
                }
                // Clearing loads and elements before looking up their children means a document
                // without them leaves this bar with none.
                IniLoadsList();
                childNode = Galretia.Units.GeneralTools.GetXMLChildObject(Objet, "Loads", ref found);
                if (found)
                {
                    SetNumberOfCombinations(childNode.GetChildNodes().GetCount());
                    int loadCount = childNode.GetChildNodes().GetCount();
                    for (int index = 0; index < loadCount; index++)
                    {
                        Borland.Vcl.IXMLNode loadNode = Galretia.Units.GeneralTools.GetXMLChildObjectWithIndex(childNode, index, ref found);
                        if (found)
                        {
                            LoadList[index].P1.x = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(loadNode, "M", 0.0, -1);
                            LoadList[index].P2.x = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(loadNode, "N", 0.0, -1);
                            LoadList[index].P3.x = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(loadNode, "V", 0.0, -1);
                            LoadList[index].P4.x = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(loadNode, "Mo", 0.0, -1);
                            LoadList[index].P5.x = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(loadNode, "Vo", 0.0, -1);
                            LoadList[index].P1.y = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(loadNode, "M_2", 0.0, -1);
                            LoadList[index].P2.y = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(loadNode, "N_2", 0.0, -1);
                            LoadList[index].P3.y = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(loadNode, "V_2", 0.0, -1);
                            LoadList[index].P4.y = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(loadNode, "Mo_2", 0.0, -1);
                            LoadList[index].P5.y = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(loadNode, "Vo_2", 0.0, -1);
                        }
                    }
                }
                IniConnectedElementList();
                childNode = Galretia.Units.GeneralTools.GetXMLChildObject(Objet, "ConnectedElementList", ref found);
                if (found)
                {
                    int elementCount = childNode.GetChildNodes().GetCount();
                    for (int index = 0; index < elementCount; index++)
                    {
                        Borland.Vcl.IXMLNode elementNode = Galretia.Units.GeneralTools.GetXMLChildObjectWithIndex(childNode, index, ref found);
                        if (found)
                        {
                            int elementType = Galretia.Units.GeneralTools.ReadIntegerInXMLFile(elementNode, "ElementType", -1, -1);
                            switch (elementType)
                            {
                                case (int)TDLL_Element.eElementType.etHaunch:
                                    {
                                        var haunch = new TDLL_Haunch();
                                        haunch.ReadFromXMLDocument(elementNode, UBSMConverter);
                                        AddConnectedElement(haunch);
                                        break;
                                    }
                                case (int)TDLL_Element.eElementType.etEndPlate:
                                    {
                                        var endPlate = new TDLL_EndPlate();
                                        endPlate.ReadFromXMLDocument(elementNode, UBSMConverter);
                                        AddConnectedElement(endPlate);
                                        break;
                                    }
                                case (int)TDLL_Element.eElementType.etStiffener:
                                    {
                                        var stiffener = new TDLL_Stiffener();
                                        stiffener.ReadFromXMLDocument(elementNode, UBSMConverter);
                                        AddConnectedElement(stiffener);
                                        break;
                                    }
                                case (int)TDLL_Element.eElementType.etWebPlate:
                                    {
                                        var webPlate = new TDLL_WebPlate();
                                        webPlate.ReadFromXMLDocument(elementNode, UBSMConverter);
                                        AddConnectedElement(webPlate);
                                        break;
                                    }
                                case (int)TDLL_Element.eElementType.etAngleCleat:
                                    {
                                        var angleCleat = new TDLL_AngleCleat();
                                        angleCleat.ReadFromXMLDocument(elementNode, UBSMConverter);
                                        AddConnectedElement(angleCleat);
                                        break;
                                    }
                                case (int)TDLL_Element.eElementType.etEndPlateStiffener:
                                    {
                                        var endPlateStiffener = new TDLL_EndPlateStiffener();
                                        endPlateStiffener.ReadFromXMLDocument(elementNode, UBSMConverter);
                                        AddConnectedElement(endPlateStiffener);
                                        break;
                                    }
                                case (int)TDLL_Element.eElementType.etBasePlate:
                                case (int)TDLL_Element.eElementType.etCutBasePlate:
                                    {
                                        var basePlate = new TDLL_BasePlate();
                                        basePlate.ReadFromXMLDocument(elementNode, UBSMConverter);
                                        AddConnectedElement(basePlate);
                                        break;
                                    }
                                case (int)TDLL_Element.eElementType.etBasePlateStiffener:
                                    {
                                        var basePlateStiffener = new TDLL_BasePlateStiffener();
                                        basePlateStiffener.ReadFromXMLDocument(elementNode, UBSMConverter);
                                        AddConnectedElement(basePlateStiffener);
                                        break;
                                    }
                                case (int)TDLL_Element.eElementType.etCramp:
                                    {
                                        var cramp = new TDLL_Cramp();
                                        cramp.ReadFromXMLDocument(elementNode, UBSMConverter);
                                        AddConnectedElement(cramp);
                                        break;
                                    }
                                case (int)TDLL_Element.eElementType.etColumnBase:
                                    {
                                        var columnBase = new TDLL_ColumnBase();
                                        columnBase.ReadFromXMLDocument(elementNode, UBSMConverter);
                                        AddConnectedElement(columnBase);
                                        break;
                                    }
                                case (int)TDLL_Element.eElementType.etFlexibleEndPlate:
                                    {
                                        var flexibleEndPlate = new TDLL_FlexibleEndPlate();
                                        flexibleEndPlate.ReadFromXMLDocument(elementNode, UBSMConverter);
                                        AddConnectedElement(flexibleEndPlate);
                                        break;
                                    }
                                case (int)TDLL_Element.eElementType.etFinPlate:
                                    {
                                        var finPlate = new TDLL_FinPlate();
                                        finPlate.ReadFromXMLDocument(elementNode, UBSMConverter);
                                        AddConnectedElement(finPlate);
                                        break;
                                    }
                                case (int)TDLL_Element.eElementType.etFlangeBoltedPlate:
                                    {
                                        var flangeBoltedPlate = new TDLL_FlangeBoltedPlate();
                                        flangeBoltedPlate.ReadFromXMLDocument(elementNode, UBSMConverter);
                                        AddConnectedElement(flangeBoltedPlate);
                                        break;
                                    }
                                case (int)TDLL_Element.eElementType.etWebBoltedPlate:
                                    {
                                        var webBoltedPlate = new TDLL_WebBoltedPlate();
                                        webBoltedPlate.ReadFromXMLDocument(elementNode, UBSMConverter);
                                        AddConnectedElement(webBoltedPlate);
                                        break;
                                    }
                                case (int)TDLL_Element.eElementType.etFlangeStiffener:
                                    {
                                        var flangeStiffener = new TDLL_FlangeStiffener();
                                        flangeStiffener.ReadFromXMLDocument(elementNode, UBSMConverter);
                                        AddConnectedElement(flangeStiffener);
                                        break;
                                    }
                                case (int)TDLL_Element.eElementType.etConnectingTee:
                                    {
                                        var connectingTee = new TDLL_ConnectingTee();
                                        connectingTee.ReadFromXMLDocument(elementNode, UBSMConverter);
                                        AddConnectedElement(connectingTee);
                                        break;
                                    }
                                case (int)TDLL_Element.eElementType.etConnectingPlate:
                                    {
                                        var connectingPlate = new TDLL_ConnectingPlate();
                                        connectingPlate.ReadFromXMLDocument(elementNode, UBSMConverter);
                                        AddConnectedElement(connectingPlate);
                                        break;
                                    }
                                case (int)TDLL_Element.eElementType.etCircularPlate:
                                    {
                                        var circularPlate = new GalreTia.PowerConnect.TDLL_CircularPlate();
                                        circularPlate.ReadFromXMLDocument(elementNode, UBSMConverter);
                                        AddConnectedElement(circularPlate);
                                        break;
                                    }
                                case (int)TDLL_Element.eElementType.etUndefined:
                                    {
                                        break;
                                    }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                Borland.Vcl.Units.Dialogs.ShowMessage("Problem to read " + TObjectHelper.ClassName(TObjectHelper.ClassType(this)) + " in XML document");
            }
        }

        /// <summary>
        /// The Get_ and Set_ accessors below read and write the fields directly with no validation
        /// or range checks; Assign and IsTheSame read the other bar through its getters.
        /// </summary>
        public bool Get_WeakAxis()
        {
            return WeakAxis;
        }

        public int Get_BarType()
        {
            return BarType;
        }

        public int Get_TubeOrientation()
        {
            return TubeOrientation;
        }

        public double Get_Angle1()
        {
            return Angle1;
        }

        public double Get_Angle2()
        {
            return Angle2;
        }

        public double Get_BarLength()
        {
            return BarLength;
        }

        public double Get_UpperBarLength()
        {
            return UpperBarLength;
        }

        public double Get_Eccentricity()
        {
            return Eccentricity;
        }

        public double Get_Gap()
        {
            return Gap;
        }

        public bool Get_IsBeamWithPinnedConnection()
        {
            return IsBeamWithPinnedConnection;
        }

        public bool Get_WithUpperCope()
        {
            return WithUpperCope;
        }

        public double Get_LengthUpperCope()
        {
            return LengthUpperCope;
        }

        public double Get_HeightUpperCope()
        {
            return HeightUpperCope;
        }

        public double Get_RadiusUpperCope()
        {
            return RadiusUpperCope;
        }

        public bool Get_WithLowerCope()
        {
            return WithLowerCope;
        }

        public double Get_LengthLowerCope()
        {
            return LengthLowerCope;
        }

        public double Get_HeightLowerCope()
        {
            return HeightLowerCope;
        }

        public double Get_RadiusLowerCope()
        {
            return RadiusLowerCope;
        }

        public double Get_FrictionCoefficient()
        {
            return FrictionCoefficient;
        }

        public int Get_ModelBarNumber()
        {
            return ModelBarNumber;
        }

        public int Get_ModelBarNumber2()
        {
            return ModelBarNumber2;
        }

        /// <summary>
        /// Takes a 1-based number and returns null for 0, negatives or numbers past the count.
        /// Example: with 3 elements, number 3 returns list entry 2 and number 4 returns null.
        /// </summary>
        public TDLL_Element GetConnectedElement(int number)
        {
            TDLL_Element element;
            if (number > 0 && number <= GetNumberOfConnectedElements())
            {
                element = (TDLL_Element)ConnectedElementList[number - 1];
            }
            else
            {
                element = null;
            }
            return element;
        }

        public int GetNumberOfConnectedElements()
        {
            return ConnectedElementList.Count;
        }

        /// <summary>
        /// Appends without checking for null or duplicates. The order of addition is the order
        /// IsTheSame compares and the writers store.
        /// </summary>
        public void AddConnectedElement(TDLL_Element NewConnectedElement)
        {
            ConnectedElementList.Add(NewConnectedElement);
        }

        /// <summary>
        /// Frees the current list through TObjectHelper and creates an empty one; Assign and both
        /// readers call it so their results replace the previous elements.
        /// </summary>
        public void IniConnectedElementList()
        {
            TObjectHelper.Free(ConnectedElementList);
            ConnectedElementList = new TAdvList();
        }

        /// <summary>
        /// Returns the 1-based position of the first element of ElementType, or -1 when none
        /// matches. For the eight types listed in the first case group the element's Get_Position
        /// must also equal Position; other types match on type alone. Example: elements [end plate,
        /// stiffener at 2, stiffener at 1] and a stiffener query with Position 1 return 3.
        /// </summary>
        public int GetNumberOfAConnectedElement(int ElementType, int Position = -1)
        {
            int result = -1;
            bool found = false;
            // found stops the scan at the first match, so later elements of the same type and
            // position are never reported.
            for (int index = 0; !found && index < ConnectedElementList.Count; index++)
            {
                TDLL_Element element = (TDLL_Element)ConnectedElementList[index];
                if (element.Get_ElementType() == ElementType)
                {
                    switch (ElementType)
                    {
                        case (int)TDLL_Element.eElementType.etHaunch:
                        case (int)TDLL_Element.eElementType.etStiffener:
                        case (int)TDLL_Element.eElementType.etAngleCleat:
                        case (int)TDLL_Element.eElementType.etEndPlateStiffener:
                        case (int)TDLL_Element.eElementType.etBasePlateStiffener:
                        case (int)TDLL_Element.eElementType.etFlangeBoltedPlate:
                        case (int)TDLL_Element.eElementType.etConnectingTee:
                        case (int)TDLL_Element.eElementType.etConnectingPlate:
                            {
                                // With the default Position of -1, a positioned type matches only
                                // an element whose position is also -1.
                                if (element.Get_Position() == Position)
                                {
                                    found = true;
                                    result = index + 1;
                                }
                                break;
                            }
                        default:
                            {
                                found = true;
                                result = index + 1;
                                break;
                            }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Hidden from property browsers; reads and writes FMaterialID, the same field Assign,
        /// IsTheSame and the XML methods use.
        /// </summary>
        [Browsable(false)]
        public Guid MaterialID
        {
            get
            {
                return FMaterialID;
            }
            set
            {
                FMaterialID = value;
            }
        }

        /// <summary>
        /// Hidden from property browsers; also the key ContructDrawing passes to the node and the
        /// value ChangeSectionID replaces.
        /// </summary>
        [Browsable(false)]
        public Guid SectionID
        {
            get
            {
                return FSectionID;
            }
            set
            {
                FSectionID = value;
            }
        }

        public TDLL_Welds GetWelds()
        {
            return Welds;
        }

        public void Set_WeakAxis(bool NewValue)
        {
            WeakAxis = NewValue;
        }

        public void Set_BarType(int NewValue)
        {
            BarType = NewValue;
        }

        public void Set_TubeOrientation(int NewValue)
        {
            TubeOrientation = NewValue;
        }

        public void Set_Angle1(double NewValue)
        {
            Angle1 = NewValue;
        }

        public void Set_Angle2(double NewValue)
        {
            Angle2 = NewValue;
        }

        public void Set_BarLength(double NewValue)
        {
            BarLength = NewValue;
        }

        public void Set_UpperBarLength(double NewValue)
        {
            UpperBarLength = NewValue;
        }

        public void Set_Eccentricity(double NewValue)
        {
            Eccentricity = NewValue;
        }

        public void Set_Gap(double NewValue)
        {
            Gap = NewValue;
        }

        public void SetIsBeamWithPinnedConnection(bool NewValue)
        {
            IsBeamWithPinnedConnection = NewValue;
        }

        public void Set_WithUpperCope(bool NewValue)
        {
            WithUpperCope = NewValue;
        }

        public void Set_LengthUpperCope(double NewValue)
        {
            LengthUpperCope = NewValue;
        }

        public void Set_HeightUpperCope(double NewValue)
        {
            HeightUpperCope = NewValue;
        }

        public void Set_RadiusUpperCope(double NewValue)
        {
            RadiusUpperCope = NewValue;
        }

        public void Set_WithLowerCope(bool NewValue)
        {
            WithLowerCope = NewValue;
        }

        public void Set_LengthLowerCope(double NewValue)
        {
            LengthLowerCope = NewValue;
        }

        public void Set_HeightLowerCope(double NewValue)
        {
            HeightLowerCope = NewValue;
        }

        public void Set_RadiusLowerCope(double NewValue)
        {
            RadiusLowerCope = NewValue;
        }

        public void Set_FrictionCoefficient(double NewValue)
        {
            FrictionCoefficient = NewValue;
        }

        public void Set_ModelBarNumber(int NewValue)
        {
            ModelBarNumber = NewValue;
        }

        public void Set_ModelBarNumber2(int NewValue)
        {
            ModelBarNumber2 = NewValue;
        }

        /// <summary>
        /// Empties the load list by resizing it to zero entries.
        /// </summary>
        public void IniLoadsList()
        {
            SetNumberOfCombinations(0);
        }

        /// <summary>
        /// Resizes LoadList, keeping existing entries up to the smaller size and zeroing the added
        /// ones; a negative Number is treated as 0. Example: going from 2 to 4 keeps combinations 1
        /// and 2 and sets all ten values of combinations 3 and 4 to 0; going from 4 to 1 drops
        /// combinations 2 to 4.
        /// </summary>
        public void SetNumberOfCombinations(int Number)
        {
            int oldCount = GetNumberOfCombinations();
            Array.Resize(ref LoadList, Number < 0 ? 0 : Number);
            int newCount = GetNumberOfCombinations();
            // Only the entries beyond the old count are touched, so values already stored in kept
            // combinations survive the resize.
            for (int index = oldCount; index < newCount; index++)
            {
                LoadList[index].P1.x = 0.0;
                LoadList[index].P2.x = 0.0;
                LoadList[index].P3.x = 0.0;
                LoadList[index].P4.x = 0.0;
                LoadList[index].P5.x = 0.0;
                LoadList[index].P1.y = 0.0;
                LoadList[index].P2.y = 0.0;
                LoadList[index].P3.y = 0.0;
                LoadList[index].P4.y = 0.0;
                LoadList[index].P5.y = 0.0;
            }
        }

        /// <summary>
        /// Writes five values into combination CombinationNumber (1-based), growing the list when
        /// needed; numbers below 1 are ignored. SecondLoad selects the y members, otherwise the x
        /// members, and the other set of that combination stays as it was. Example: on an empty
        /// list, AddNewLoad(3, ...) creates three zeroed combinations and fills index 2.
        /// </summary>
        public void AddNewLoad(int CombinationNumber, double M, double N, double V, double Mo, double Vo, bool SecondLoad = false)
        {
            if (CombinationNumber > 0)
            {
                if (GetNumberOfCombinations() < CombinationNumber)
                {
                    SetNumberOfCombinations(CombinationNumber);
                }
                if (SecondLoad)
                {
                    LoadList[CombinationNumber - 1].P1.y = M;
                    LoadList[CombinationNumber - 1].P2.y = N;
                    LoadList[CombinationNumber - 1].P3.y = V;
                    LoadList[CombinationNumber - 1].P4.y = Mo;
                    LoadList[CombinationNumber - 1].P5.y = Vo;
                }
                else
                {
                    LoadList[CombinationNumber - 1].P1.x = M;
                    LoadList[CombinationNumber - 1].P2.x = N;
                    LoadList[CombinationNumber - 1].P3.x = V;
                    LoadList[CombinationNumber - 1].P4.x = Mo;
                    LoadList[CombinationNumber - 1].P5.x = Vo;
                }
            }
        }

        /// <summary>
        /// Treats a null array as zero combinations, so the resize and load getters work even
        /// before LoadList is assigned.
        /// </summary>
        public int GetNumberOfCombinations()
        {
            return LoadList != null ? LoadList.Length : 0;
        }

        /// <summary>
        /// Returns 0.0 for a combination number outside 1 to the count, so a missing combination
        /// reads the same as a zero moment. GetN, GetV, GetMo and GetVo below follow the same rule
        /// for P2 to P5.
        /// </summary>
        public double GetM(int CombinationNumber, bool SecondLoad = false)
        {
            double result;
            if (CombinationNumber > 0 && CombinationNumber <= GetNumberOfCombinations())
            {
                if (SecondLoad)
                {
                    result = LoadList[CombinationNumber - 1].P1.y;
                }
                else
                {
                    result = LoadList[CombinationNumber - 1].P1.x;
                }
            }
            else
            {
                result = 0.0;
            }
            return result;
        }

        public double GetN(int CombinationNumber, bool SecondLoad = false)
        {
            double result;
            if (CombinationNumber > 0 && CombinationNumber <= GetNumberOfCombinations())
            {
                if (SecondLoad)
                {
                    result = LoadList[CombinationNumber - 1].P2.y;
                }
                else
                {
                    result = LoadList[CombinationNumber - 1].P2.x;
                }
            }
            else
            {
                result = 0.0;
            }
            return result;
        }

        public double GetV(int CombinationNumber, bool SecondLoad = false)
        {
            double result;
            if (CombinationNumber > 0 && CombinationNumber <= GetNumberOfCombinations())
            {
                if (SecondLoad)
                {
                    result = LoadList[CombinationNumber - 1].P3.y;
                }
                else
                {
                    result = LoadList[CombinationNumber - 1].P3.x;
                }
            }
            else
            {
                result = 0.0;
            }
            return result;
        }

        public double GetMo(int CombinationNumber, bool SecondLoad = false)
        {
            double result;
            if (CombinationNumber > 0 && CombinationNumber <= GetNumberOfCombinations())
            {
                if (SecondLoad)
                {
                    result = LoadList[CombinationNumber - 1].P4.y;
                }
                else
                {
                    result = LoadList[CombinationNumber - 1].P4.x;
                }
            }
            else
            {
                result = 0.0;
            }
            return result;
        }

        public double GetVo(int CombinationNumber, bool SecondLoad = false)
        {
            double result;
            if (CombinationNumber > 0 && CombinationNumber <= GetNumberOfCombinations())
            {
                if (SecondLoad)
                {
                    result = LoadList[CombinationNumber - 1].P5.y;
                }
                else
                {
                    result = LoadList[CombinationNumber - 1].P5.x;
                }
            }
            else
            {
                result = 0.0;
            }
            return result;
        }

        /// <summary>
        /// Null-safe lengths of the drawing lists that ContructDrawing builds.
        /// </summary>
        public int GetLengthListLineToDraw()
        {
            return ListLineToDraw != null ? ListLineToDraw.Length : 0;
        }

        public int GetLengthListTriangleToDraw()
        {
            return ListTriangleToDraw != null ? ListTriangleToDraw.Length : 0;
        }

        /// <summary>
        /// Indexed from 0, unlike the element and load accessors; an index outside the list returns
        /// a default line with all coordinates 0.
        /// </summary>
        public GalreTia.PowerConnect.TLineToDraw GetLineToDraw(int Index)
        {
            TLineToDraw line = default(TLineToDraw);
            if (Index > -1 && Index < GetLengthListLineToDraw())
            {
                line = ListLineToDraw[Index];
            }
            return line;
        }

        /// <summary>
        /// Same rule as GetLineToDraw: an index outside the list returns a triangle with all
        /// coordinates 0.
        /// </summary>
        public GalreTia.PowerConnect.TTriangleToDraw GetTriangleToDraw(int Index)
        {
            TTriangleToDraw triangle = default(TTriangleToDraw);
            if (Index > -1 && Index < GetLengthListTriangleToDraw())
            {
                triangle = ListTriangleToDraw[Index];
            }
            return triangle;
        }

        public double GetPositionXToWriteNumberOnDrawing()
        {
            return PositionXToWriteNumberOnDrawing;
        }

        public double GetPositionYToWriteNumberOnDrawing()
        {
            return PositionYToWriteNumberOnDrawing;
        }

        public double GetPosition2XToWriteNumberOnDrawing()
        {
            return Position2XToWriteNumberOnDrawing;
        }

        public double GetPosition2YToWriteNumberOnDrawing()
        {
            return Position2YToWriteNumberOnDrawing;
        }

        public double GetPositionXForHinge()
        {
            return PositionXForHinge;
        }

        public double GetPositionYForHinge()
        {
            return PositionYForHinge;
        }

        public double GetHingeDiameter()
        {
            return HingeDiameter;
        }

        /// <summary>
        /// Rebuilds the drawing lists for this bar between reference points (X1Ref, Y1Ref) and
        /// (X2Ref, Y2Ref), using the section that Node, expected to be a TDLL_Node, returns for
        /// SectionID. BarType chooses the shape; fills go to ListTriangleToDraw and outlines to
        /// ListLineToDraw, mostly through AddQuadrangleToDraw. Any exception, including a Node of
        /// another type, ends the method with a dialog and keeps what was added so far.
        /// </summary>
        public void ContructDrawing(object Node, double X1Ref, double Y1Ref, double X2Ref, double Y2Ref)
        {
            try
            {
                double x1 = 0.0, y1 = 0.0, x2 = 0.0, y2 = 0.0, x3 = 0.0, y3 = 0.0, x4 = 0.0, y4 = 0.0;
                double x5 = 0.0, y5 = 0.0, x6 = 0.0, y6 = 0.0, x7 = 0.0, y7 = 0.0, x8 = 0.0, y8 = 0.0;
                double centerX, centerY, fanX, fanY, middleX;
                double webX1, webY1, webX2, webY2, webX3, webY3, webX4, webY4;
                double angle, width, height;
                int sign;
                // π/10, so five steps sweep a quarter circle; each root fillet in type 5 is drawn
                // as five segments.
                double step = System.Math.PI / 10.0;
                // Both lists are cleared before any branch runs, so each call replaces the
                // previous drawing instead of adding to it.
                ListLineToDraw = new TLineToDraw[0];
                ListTriangleToDraw = new TTriangleToDraw[0];
                PositionXToWriteNumberOnDrawing = 0.0;
                PositionYToWriteNumberOnDrawing = 0.0;
                // The section indexer takes dimension names; the branches below use H, B, tf, tw
                // and r.
                GalreTia.TParametricSection section = (Node as TDLL_Node)[SectionID];
                switch (Get_BarType())
                {
                    // Type 0 draws nothing and leaves the first label at (0, 0).
                    case 0:
                        {
                            break;
                        }
                    case 1:
                    case 2:
                        {
                            // angle is Angle1 less π/2. Dividing the half-depth by cos(angle)
                            // turns the half-depth measured across the bar into a vertical offset.
                            // Example: H = 300 and Angle1 = π/2 give cos 0 = 1 and offsets of 150;
                            // Angle1 = 5π/6 gives angle π/3, cos 0.5 and offsets of 300.
                            angle = Get_Angle1() - System.Math.PI / 2.0;
                            // With a pinned connection the band starts one tenth of the way along,
                            // and a hinge circle whose diameter equals that tenth fills the gap.
                            // Example: from (0, 0) to (1000, 0) the hinge centre is (50, 0), its
                            // diameter 100 and the band starts at x = 100.
                            if (Get_IsBeamWithPinnedConnection())
                            {
                                PositionXForHinge = X1Ref + (X2Ref - X1Ref) / 20.0;
                                PositionYForHinge = Y1Ref + (Y2Ref - Y1Ref) / 20.0;
                                HingeDiameter = System.Math.Sqrt((X2Ref - X1Ref) * (X2Ref - X1Ref) + (Y2Ref - Y1Ref) * (Y2Ref - Y1Ref)) / 10.0;
                                X1Ref = X1Ref + (X2Ref - X1Ref) / 10.0;
                                Y1Ref = Y1Ref + (Y2Ref - Y1Ref) / 10.0;
                            }
                            // Points 1 and 2 are the upper edge, 7 and 8 the lower edge, at the
                            // first and second reference points; 3 to 6 below are the inner edges.
                            x1 = X1Ref;
                            y1 = Y1Ref + section["H"] / 2.0 / System.Math.Cos(angle);
                            x2 = X2Ref;
                            y2 = Y2Ref + section["H"] / 2.0 / System.Math.Cos(angle);
                            x7 = X1Ref;
                            y7 = Y1Ref - section["H"] / 2.0 / System.Math.Cos(angle);
                            x8 = X2Ref;
                            y8 = Y2Ref - section["H"] / 2.0 / System.Math.Cos(angle);
                            // Open sections are drawn as three bands. The outer bands are tf/2
                            // deep, from H/2 to (H - tf)/2: with H = 300 and tf = 20, that is 150
                            // to 140. A RectangularHollow section is drawn as one solid band.
                            if (((TSection)section).SectionType != Galretia.ESectionType.RectangularHollow)
                            {
                                x3 = X1Ref;
                                y3 = Y1Ref + (section["H"] - section["tf"]) / 2.0 / System.Math.Cos(angle);
                                x4 = X2Ref;
                                y4 = Y2Ref + (section["H"] - section["tf"]) / 2.0 / System.Math.Cos(angle);
                                x5 = X1Ref;
                                y5 = Y1Ref - (section["H"] - section["tf"]) / 2.0 / System.Math.Cos(angle);
                                x6 = X2Ref;
                                y6 = Y2Ref - (section["H"] - section["tf"]) / 2.0 / System.Math.Cos(angle);
                                AddQuadrangleToDraw(x1, y1, x2, y2, x4, y4, x3, y3);
                                AddQuadrangleToDraw(x3, y3, x4, y4, x6, y6, x5, y5);
                                AddQuadrangleToDraw(x5, y5, x6, y6, x8, y8, x7, y7);
                            }
                            else
                            {
                                AddQuadrangleToDraw(x1, y1, x2, y2, x8, y8, x7, y7);
                            }
                            // The label sits at the mean of the four outer corners, which is the
                            // midpoint of the reference segment, shortened first when the hinge is
                            // drawn.
                            PositionXToWriteNumberOnDrawing = (x1 + x2 + x7 + x8) / 4.0;
                            PositionYToWriteNumberOnDrawing = (y1 + y2 + y7 + y8) / 4.0;
                            break;
                        }
                    case 3:
                    case 4:
                        {
                            // Bar types 3 and 4 are drawn as a band centred on the reference x
                            // values. A circular hollow section is one solid band, B wide on the
                            // weak axis and H wide otherwise.
                            if (((TSection)section).SectionType == Galretia.ESectionType.CircularHollow)
                            {
                                if (Get_WeakAxis())
                                {
                                    width = section["B"];
                                }
                                else
                                {
                                    width = section["H"];
                                }
                                x1 = X1Ref - width / 2.0;
                                x2 = X2Ref - width / 2.0;
                                x3 = X1Ref + width / 2.0;
                                x4 = X2Ref + width / 2.0;
                                AddQuadrangleToDraw(x1, Y1Ref, x2, Y2Ref, x4, Y2Ref, x3, Y1Ref);
                            }
                            else if (Get_WeakAxis())
                            {
                                // Weak axis: three bands across width B, the middle one tw wide.
                                // Example: B = 200 and tw = 10 give x offsets -100 to -5, -5 to 5
                                // and 5 to 100.
                                width = section["B"];
                                x1 = X1Ref - width / 2.0;
                                y1 = Y1Ref;
                                x2 = X2Ref - width / 2.0;
                                y2 = Y2Ref;
                                x3 = X1Ref - section["tw"] / 2.0;
                                y3 = Y1Ref;
                                x4 = X2Ref - section["tw"] / 2.0;
                                y4 = Y2Ref;
                                x5 = X1Ref + section["tw"] / 2.0;
                                y5 = Y1Ref;
                                x6 = X2Ref + section["tw"] / 2.0;
                                y6 = Y2Ref;
                                x7 = X1Ref + width / 2.0;
                                y7 = Y1Ref;
                                x8 = X2Ref + width / 2.0;
                                y8 = Y2Ref;
                                AddQuadrangleToDraw(x1, y1, x2, y2, x4, y4, x3, y3);
                                AddQuadrangleToDraw(x3, y3, x4, y4, x6, y6, x5, y5);
                                AddQuadrangleToDraw(x5, y5, x6, y6, x8, y8, x7, y7);
                            }
                            else
                            {
                                // Strong axis: three bands across width H with outer bands tf
                                // wide. Example: H = 300 and tf = 20 give -150 to -130, -130 to
                                // 130 and 130 to 150.
                                width = section["H"];
                                x1 = X1Ref - width / 2.0;
                                y1 = Y1Ref;
                                x2 = X2Ref - width / 2.0;
                                y2 = Y2Ref;
                                x3 = X1Ref - width / 2.0 + section["tf"];
                                y3 = Y1Ref;
                                x4 = X2Ref - width / 2.0 + section["tf"];
                                y4 = Y2Ref;
                                x5 = X1Ref + width / 2.0 - section["tf"];
                                y5 = Y1Ref;
                                x6 = X2Ref + width / 2.0 - section["tf"];
                                y6 = Y2Ref;
                                x7 = X1Ref + width / 2.0;
                                y7 = Y1Ref;
                                x8 = X2Ref + width / 2.0;
                                y8 = Y2Ref;
                                AddQuadrangleToDraw(x1, y1, x2, y2, x4, y4, x3, y3);
                                AddQuadrangleToDraw(x3, y3, x4, y4, x6, y6, x5, y5);
                                AddQuadrangleToDraw(x5, y5, x6, y6, x8, y8, x7, y7);
                            }
                            // With a second model bar number two labels are placed one sixth of
                            // the length in from each end: Position2 near the first point,
                            // Position near the second. Example: Y1Ref = 0 and Y2Ref = 600 give
                            // 100 and 500; without a second number a single label goes to the
                            // midpoint, 300.
                            if (ModelBarNumber2 > -1)
                            {
                                Position2XToWriteNumberOnDrawing = X1Ref;
                                Position2YToWriteNumberOnDrawing = (5.0 * Y1Ref + Y2Ref) / 6.0;
                                PositionXToWriteNumberOnDrawing = X2Ref;
                                PositionYToWriteNumberOnDrawing = (5.0 * Y2Ref + Y1Ref) / 6.0;
                            }
                            else
                            {
                                PositionXToWriteNumberOnDrawing = (X1Ref + X2Ref) / 2.0;
                                PositionYToWriteNumberOnDrawing = (Y1Ref + Y2Ref) / 2.0;
                            }
                            if (Get_BarType() == 4)
                            {
                                x1 = X2Ref + width;
                                y1 = Y2Ref;
                                AddLineToDraw(x1, y1, x1 - 2.0 * width, y1);
                                x2 = x1 - width / 5.0;
                                y2 = y1 - width / 5.0;
                                AddLineToDraw(x1, y1, x2, y2);
                                for (int hatch = 0; hatch < 9; hatch++)
                                {
                                    x1 = x1 - width / 5.0;
                                    x2 = x2 - width / 5.0;
                                    AddLineToDraw(x1, y1, x2, y2);
                                }
                            }
                            break;
                        }
                    case 5:
                        {
                            if (((TSection)section).SectionType == Galretia.ESectionType.CircularHollow)
                            {
                                // Circular hollow sections in type 5 are drawn from the section's
                                // own geometry: its normal-quality triangle mesh as fill, then its
                                // outlines and openings as lines. All coordinates are multiplied
                                // by 1000 and not offset by the reference points, so the shape
                                // sits around the origin.
                                List<TTriangle2D> mesh = ((TSection)section).GetMesh(GalreTia.UBSM.Tools.Sections.SectionQuality.sqNormal);
                                int triangleCount = mesh.Count;
                                for (int i = 0; i < triangleCount; i++)
                                {
                                    TTriangle2D triangle = mesh[i];
                                    AddTriangleToDraw(triangle.S1.x * 1000.0, triangle.S1.y * 1000.0, triangle.S2.x * 1000.0, triangle.S2.y * 1000.0, triangle.S3.x * 1000.0, triangle.S3.y * 1000.0);
                                }
                                // Pass 0 draws the outer outlines, pass 1 the openings.
                                for (int pass = 0; pass < 2; pass++)
                                {
                                    ArrayList polygons;
                                    if (pass == 0)
                                    {
                                        polygons = ((TSection)section).GetOutlines(GalreTia.UBSM.Tools.Sections.SectionQuality.sqNormal, true, true);
                                    }
                                    else
                                    {
                                        polygons = ((TSection)section).GetOpenings(GalreTia.UBSM.Tools.Sections.SectionQuality.sqNormal, true, true);
                                    }
                                    int polygonCount = polygons.Count;
                                    for (int i = 0; i < polygonCount; i++)
                                    {
                                        GalreTia.Math.Geometry.Polygon<GalreTia.Math.LinAlg.Vector2> polygon = polygons[i] as GalreTia.Math.Geometry.Polygon<GalreTia.Math.LinAlg.Vector2>;
                                        int pointCount = polygon.PointsCount;
                                        // Each polygon gets a segment between each pair of
                                        // consecutive points, from the first to the last; no
                                        // segment from the last point back to the first is added
                                        // here.
                                        for (int point = 1; point < pointCount; point++)
                                        {
                                            GalreTia.Math.LinAlg.Vector2 start = polygon.GetPoint(point - 1);
                                            GalreTia.Math.LinAlg.Vector2 end = polygon.GetPoint(point);
                                            AddLineToDraw(start.X * 1000.0, start.Y * 1000.0, end.X * 1000.0, end.Y * 1000.0);
                                        }
                                    }
                                }
                                // The label goes on the line x = 0 at y = -H/2, regardless of the
                                // reference points.
                                PositionXToWriteNumberOnDrawing = 0.0;
                                PositionYToWriteNumberOnDrawing = -section["H"] / 2.0;
                            }
                            else
                            {
                                x1 = X1Ref - section["B"] / 2.0;
                                y1 = Y1Ref + section["H"] / 2.0;
                                x2 = x1 + section["B"];
                                y2 = y1;
                                x3 = x2;
                                y3 = y2 - section["tf"];
                                x4 = x1;
                                y4 = y1 - section["tf"];
                                AddQuadrangleToDraw(x1, y1, x2, y2, x3, y3, x4, y4, false);
                                AddLineToDraw(x1, y1, x2, y2);
                                AddLineToDraw(x2, y2, x3, y3);
                                AddLineToDraw(x1, y1, x4, y4);
                                // The flange underside is drawn from each tip inward by (B - tw -
                                // 2r)/2, stopping where the root fillet begins. Example: B = 200,
                                // tw = 10 and r = 15 give 80, so with X1Ref = 0 the underside runs
                                // from -100 to -20 on the left and from 100 to 20 on the right.
                                x1 = x4 + (section["B"] - section["tw"] - 2.0 * section["r"]) / 2.0;
                                y1 = y4;
                                x2 = x3 - (section["B"] - section["tw"] - 2.0 * section["r"]) / 2.0;
                                y2 = y3;
                                AddLineToDraw(x2, y2, x3, y3);
                                AddLineToDraw(x1, y1, x4, y4);

                                // Top-left fillet: the centre lies r below the fillet start, and
                                // the arc runs from the flange underside to the web face in five
                                // π/10 steps, each step filled by a triangle fanned from the
                                // corner where web and flange meet. With Y1Ref = 0, H = 300 and tf
                                // = 20 the arc runs from (-20, 130) to (-5, 115) around the corner
                                // (-5, 130), which is kept as the first web corner.
                                centerX = x1;
                                centerY = y1 - section["r"];
                                fanX = x1 + section["r"];
                                fanY = y1;
                                webX1 = fanX;
                                webY1 = fanY;
                                for (int i = 1; i <= 5; i++)
                                {
                                    x1 = centerX + System.Math.Sin(step * (i - 1)) * section["r"];
                                    y1 = centerY + System.Math.Cos(step * (i - 1)) * section["r"];
                                    x4 = centerX + System.Math.Sin(step * i) * section["r"];
                                    y4 = centerY + System.Math.Cos(step * i) * section["r"];
                                    AddTriangleToDraw(x1, y1, x4, y4, fanX, fanY);
                                    AddLineToDraw(x1, y1, x4, y4);
                                }

                                // Top-right fillet, mirrored by subtracting the sine term; in the
                                // example the arc runs from (20, 130) to (5, 115), and its corner
                                // (5, 130) becomes the second web corner.
                                centerX = x2;
                                centerY = y2 - section["r"];
                                fanX = x2 - section["r"];
                                fanY = y2;
                                webX2 = fanX;
                                webY2 = fanY;
                                for (int i = 1; i <= 5; i++)
                                {
                                    x2 = centerX - System.Math.Sin(step * (i - 1)) * section["r"];
                                    y2 = centerY + System.Math.Cos(step * (i - 1)) * section["r"];
                                    x3 = centerX - System.Math.Sin(step * i) * section["r"];
                                    y3 = centerY + System.Math.Cos(step * i) * section["r"];
                                    AddTriangleToDraw(x2, y2, x3, y3, fanX, fanY);
                                    AddLineToDraw(x2, y2, x3, y3);
                                }

                                // After the loops, x4, y4 and x3, y3 hold the arc ends on the web
                                // faces. The web faces run down by H - 2(tf + r), which leaves
                                // exactly enough room for the bottom fillets and flange. Example:
                                // 300 - 2·35 = 230, from y = 115 to -115.
                                x1 = x4;
                                y1 = y4 - (section["H"] - 2.0 * (section["tf"] + section["r"]));
                                x2 = x3;
                                y2 = y3 - (section["H"] - 2.0 * (section["tf"] + section["r"]));
                                AddLineToDraw(x1, y1, x4, y4);
                                AddLineToDraw(x2, y2, x3, y3);

                                // Bottom-left fillet: the centre lies r to the left of the web
                                // end, and the arc runs from the web face to the bottom flange;
                                // its fan corner becomes the fourth web corner. Example: the arc
                                // runs from (-5, -115) to (-20, -130) around the corner (-5,
                                // -130).
                                centerX = x1 - section["r"];
                                centerY = y1;
                                fanX = x1;
                                fanY = y1 - section["r"];
                                webX4 = fanX;
                                webY4 = fanY;
                                for (int i = 1; i <= 5; i++)
                                {
                                    x1 = centerX + System.Math.Cos(step * (i - 1)) * section["r"];
                                    y1 = centerY - System.Math.Sin(step * (i - 1)) * section["r"];
                                    x4 = centerX + System.Math.Cos(step * i) * section["r"];
                                    y4 = centerY - System.Math.Sin(step * i) * section["r"];
                                    AddTriangleToDraw(x1, y1, x4, y4, fanX, fanY);
                                    AddLineToDraw(x1, y1, x4, y4);
                                }

                                // Bottom-right fillet, mirrored; in the example the arc runs from
                                // (5, -115) to (20, -130), and the corner (5, -130) becomes the
                                // third web corner.
                                centerX = x2 + section["r"];
                                centerY = y2;
                                fanX = x2;
                                fanY = y2 - section["r"];
                                webX3 = fanX;
                                webY3 = fanY;
                                for (int i = 1; i <= 5; i++)
                                {
                                    x2 = centerX - System.Math.Cos(step * (i - 1)) * section["r"];
                                    y2 = centerY - System.Math.Sin(step * (i - 1)) * section["r"];
                                    x3 = centerX - System.Math.Cos(step * i) * section["r"];
                                    y3 = centerY - System.Math.Sin(step * i) * section["r"];
                                    AddTriangleToDraw(x2, y2, x3, y3, fanX, fanY);
                                    AddLineToDraw(x2, y2, x3, y3);
                                }

                                // The web is filled between the four fan corners, given in order
                                // around it, and without edges because its sides are already drawn
                                // as straight lines and arcs. Example: (-5, 130), (5, 130), (5,
                                // -130), (-5, -130).
                                AddQuadrangleToDraw(webX1, webY1, webX2, webY2, webX3, webY3, webX4, webY4, false);
                                // Bottom flange: from the bottom fillet ends outward by (B - tw -
                                // 2r)/2, then tf down. Example: x from -100 to 100 between y =
                                // -130 and -150, with the tip-to-fillet segments, both sides and
                                // the bottom drawn as lines.
                                x1 = x4 - (section["B"] - section["tw"] - 2.0 * section["r"]) / 2.0;
                                y1 = y4;
                                x2 = x3 + (section["B"] - section["tw"] - 2.0 * section["r"]) / 2.0;
                                y2 = y3;
                                x6 = x1;
                                y6 = y1 - section["tf"];
                                x5 = x2;
                                y5 = y2 - section["tf"];
                                AddQuadrangleToDraw(x1, y1, x2, y2, x5, y5, x6, y6, false);
                                AddLineToDraw(x4, y4, x1, y1);
                                AddLineToDraw(x1, y1, x6, y6);
                                AddLineToDraw(x6, y6, x5, y5);
                                AddLineToDraw(x5, y5, x2, y2);
                                AddLineToDraw(x2, y2, x3, y3);
                                // As in the circular case, the label goes to (0, -H/2), not
                                // relative to the reference points.
                                PositionXToWriteNumberOnDrawing = 0.0;
                                PositionYToWriteNumberOnDrawing = -section["H"] / 2.0;
                            }
                            break;
                        }
                    // For section types 4, RectangularHollow and CircularHollow, the band is H deep.
                    // Any other section gives height 0, so the quadrangle collapses to a line.
                    case 6:
                        {
                            switch (((TSection)section).SectionType)
                            {
                                case (ESectionType)4:
                                case Galretia.ESectionType.RectangularHollow:
                                case Galretia.ESectionType.CircularHollow:
                                    {
                                        height = section["H"];
                                        break;
                                    }
                                default:
                                    {
                                        height = 0.0;
                                        break;
                                    }
                            }
                            // A horizontal band of the chosen height between the two reference
                            // points; with height 0 all four corners lie on the reference line.
                            // Two labels are placed a third of the way from each end towards the
                            // middle. Example: X1Ref = 0 and X2Ref = 600 give middleX 300 and
                            // labels at x = 100 and 500, both at the mean height of the reference
                            // points.
                            x1 = X1Ref;
                            y1 = Y1Ref + height / 2.0;
                            x2 = X2Ref;
                            y2 = Y2Ref + height / 2.0;
                            x4 = x1;
                            y4 = y1 - height;
                            x3 = x2;
                            y3 = y2 - height;
                            AddQuadrangleToDraw(x1, y1, x2, y2, x3, y3, x4, y4);
                            middleX = (X1Ref + X2Ref) / 2.0;
                            PositionXToWriteNumberOnDrawing = (x1 + middleX + x4) / 3.0;
                            Position2XToWriteNumberOnDrawing = (x2 + middleX + x3) / 3.0;
                            PositionYToWriteNumberOnDrawing = (y1 + y2 + y3 + y4) / 4.0;
                            Position2YToWriteNumberOnDrawing = (y1 + y2 + y3 + y4) / 4.0;
                            break;
                        }
                    case 7:
                        {
                            // Type 7 uses the magnitude of Angle1, and a tube orientation of 3, 6
                            // or 7 reverses the vertical direction of the offsets at the second
                            // point.
                            angle = System.Math.Abs(Get_Angle1());
                            switch (Get_TubeOrientation())
                            {
                                case 3:
                                case 6:
                                case 7:
                                    {
                                        sign = -1;
                                        break;
                                    }
                                default:
                                    {
                                        sign = 1;
                                        break;
                                    }
                            }
                            // The band height follows the same section rule as type 6.
                            switch (((TSection)section).SectionType)
                            {
                                case (ESectionType)4:
                                case Galretia.ESectionType.RectangularHollow:
                                case Galretia.ESectionType.CircularHollow:
                                    {
                                        height = section["H"];
                                        break;
                                    }
                                default:
                                    {
                                        height = 0.0;
                                        break;
                                    }
                            }
                            // The band is drawn only when the angle exceeds 0.001, which keeps the
                            // division by sin(angle) away from zero; otherwise nothing is added
                            // and the label stays at (0, 0). At the first point the edges meet the
                            // horizontal through Y1Ref, offset by height/2/sin(angle). At the
                            // second they are offset across the bar. Example: angle π/6 and height
                            // 100 give ±100 in x at the first point, and ±25 in x with ∓43.3 in y
                            // at the second (sign 1).
                            if (angle > 0.001)
                            {
                                x1 = X1Ref + height / 2.0 / System.Math.Sin(angle);
                                y1 = Y1Ref;
                                x4 = X1Ref - height / 2.0 / System.Math.Sin(angle);
                                y4 = Y1Ref;
                                x2 = X2Ref + System.Math.Sin(angle) * height / 2.0;
                                y2 = Y2Ref - sign * System.Math.Cos(angle) * height / 2.0;
                                x3 = X2Ref - System.Math.Sin(angle) * height / 2.0;
                                y3 = Y2Ref + sign * System.Math.Cos(angle) * height / 2.0;
                                AddQuadrangleToDraw(x1, y1, x2, y2, x3, y3, x4, y4);
                                PositionXToWriteNumberOnDrawing = (X1Ref + X2Ref) / 2.0;
                                PositionYToWriteNumberOnDrawing = (Y1Ref + Y2Ref) / 2.0;
                            }
                            break;
                        }
                }
            }
            catch (Exception)
            {
                Borland.Vcl.Units.Dialogs.ShowMessage("Problem in Galretia.PowerConnect.Bar.ConstructDrawing");
            }
        }

        /// <summary>
        /// Replaces old with new in the bar's own section ID and in any angle cleat, cramp, haunch
        /// or connecting tee that carries it; other element classes are not touched. Each ID is
        /// compared with old before it is written, so IDs that differ from old stay as they are.
        /// </summary>
        public void ChangeSectionID(Guid old, Guid @new)
        {
            if (SectionID == old)
                SectionID = @new;

            int elementCount = GetNumberOfConnectedElements();
            for (int index = 1; index <= elementCount; index++)
            {
                // The type tests run in a fixed order and only the first matching class is handled
                // for each element.
                var element = GetConnectedElement(index);

                // Change SectionID of elements
                if ((object)element is TDLL_AngleCleat)
                {
                    if (((object)element as TDLL_AngleCleat).SectionID == old)
                        ((object)element as TDLL_AngleCleat).SectionID = @new;
                }
                else if ((object)element is TDLL_Cramp)
                {
                    if (((object)element as TDLL_Cramp).SectionID == old)
                        ((object)element as TDLL_Cramp).SectionID = @new;
                }
                else if ((object)element is TDLL_Haunch)
                {
                    if (((object)element as TDLL_Haunch).SectionID == old)
                        ((object)element as TDLL_Haunch).SectionID = @new;
                }
                else if ((object)element is TDLL_ConnectingTee && ((object)element as TDLL_ConnectingTee).SectionID == old)
                {
                    ((object)element as TDLL_ConnectingTee).SectionID = @new;
                }
            }
        }

        /// <summary>
        /// Passes this object to TObjectHelper.Free.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }

        /// <summary>
        /// Appends one segment by growing the array by one and filling the new last slot; the array
        /// is reallocated and copied on every call.
        /// </summary>
        private void AddLineToDraw(double XB, double YB, double XE, double YE)
        {
            Array.Resize(ref ListLineToDraw, GetLengthListLineToDraw() + 1);
            int last = ListLineToDraw.Length - 1;
            ListLineToDraw[last].XB = XB;
            ListLineToDraw[last].YB = YB;
            ListLineToDraw[last].XE = XE;
            ListLineToDraw[last].YE = YE;
        }

        /// <summary>
        /// Appends one triangle the same way as AddLineToDraw, growing the array by one per call.
        /// </summary>
        private void AddTriangleToDraw(double X1, double Y1, double X2, double Y2, double X3, double Y3)
        {
            Array.Resize(ref ListTriangleToDraw, GetLengthListTriangleToDraw() + 1);
            int last = ListTriangleToDraw.Length - 1;
            ListTriangleToDraw[last].X1 = X1;
            ListTriangleToDraw[last].Y1 = Y1;
            ListTriangleToDraw[last].X2 = X2;
            ListTriangleToDraw[last].Y2 = Y2;
            ListTriangleToDraw[last].X3 = X3;
            ListTriangleToDraw[last].Y3 = Y3;
        }

        /// <summary>
        /// Fills a quadrangle as the triangles (1, 2, 3) and (1, 3, 4), so the corners must be
        /// given in order around a convex shape for the two triangles to cover it. With WithEdge
        /// the sides 1-2, 2-3, 3-4 and 4-1 are also added as lines; callers pass false when they
        /// draw only some edges themselves.
        /// </summary>
        private void AddQuadrangleToDraw(double X1, double Y1, double X2, double Y2, double X3, double Y3, double X4, double Y4, bool WithEdge = true)
        {
            AddTriangleToDraw(X1, Y1, X2, Y2, X3, Y3);
            AddTriangleToDraw(X1, Y1, X3, Y3, X4, Y4);
            if (WithEdge)
            {
                AddLineToDraw(X1, Y1, X2, Y2);
                AddLineToDraw(X2, Y2, X3, Y3);
                AddLineToDraw(X3, Y3, X4, Y4);
                AddLineToDraw(X4, Y4, X1, Y1);
            }
        }
    }
}
