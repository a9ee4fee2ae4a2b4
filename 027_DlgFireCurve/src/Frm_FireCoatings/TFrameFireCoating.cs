/*
 * Builds one section-coating sub-frame per distinct section type among the selected fire infos and
 * places them in a scroll box. It keeps the library's thermal-materials filter in step with a
 * checkbox. The constructor first decides the initial filter state from the infos' coating
 * materials. It then loads the frames and has every frame compare and lock against every info.
 * CopyUnlockedInfo later writes the frames' unlocked values back into the stored infos. Language
 * settings are stored so frames created afterwards match, and Destroy frees the frames and turns
 * the filter off.
 */
using System;
using Borland.Vcl.Units;
using Math = System.Math;
namespace Frm_FireCoatings { 
[Borland.Delphi.TUnitName("Frm_FireCoatings")]
public partial class TFrameFireCoating : Borland.Vcl.TFrame {
    public Borland.Vcl.TScrollBox sbxPanels;
    public Borland.Vcl.TImageList ListOfIcons;
    public Borland.Vcl.TImageList IconsSection4;
    public Borland.Vcl.TLabel lblTitle;
    public Borland.Vcl.TImageList IconsSection6;
    public Borland.Vcl.TImageList IconsSection8;
    public Borland.Vcl.TImageList IconsSection11;
    public Borland.Vcl.TImageList IconsSection9;
    public Borland.Vcl.TImageList IconsSection24;
    public Borland.Vcl.TImageList IconsSection13;
    public Borland.Vcl.TImageList IconsSection12;
    public Borland.Vcl.TImageList IconsSection1;
    public Borland.Vcl.TImageList IconsOtherSections;
    public Language.TTaalbox Taalbox;
    public Borland.Vcl.TImageList IconsSection2;
    public Borland.Vcl.TImageList IconsSection5;
    public Borland.Vcl.TImageList IconsSection10;
    public Borland.Vcl.TImageList IconsSection7;
    public Borland.Vcl.TImageList IconsSection25;
    public Borland.Vcl.TImageList IconsSection26;
    public Borland.Vcl.TCheckBox CheckBox1;
    public Borland.Vcl.TLabel lblShowInsulation;
    public Borland.Vcl.TImageList IconsSectionDelta;
    public Borland.Vcl.TImageList IconsSectionAsymmetricI;
    public Borland.Vcl.TImageList IconsSectionLippedC;
    public Borland.Vcl.TImageList IconsSectionDoubleLippedC;
    public Borland.Vcl.TImageList IconsSectionU;
    public Borland.Vcl.TImageList IconsSectionLippedSigma;
    public Borland.Vcl.TImageList IconsSectionLippedZ;
    public Borland.Vcl.TImageList IconsSectionOctagonalHollow;
    public Borland.Vcl.TImageList IconsSectionSigma;
    /// <summary>
    /// Holds the constructor's copy of the selected infos; stays null when none were passed, so the
    /// later loops over it do nothing.
    /// </summary>
    internal Diamonds.TFireInfo[] FSelectedFireInfos;
    /// <summary>
    /// Sub-frames in load order, at most one per section type; the code indexes and counts it
    /// through an ArrayList cast.
    /// </summary>
    internal Galretia.TAdvList FSectionFrames;
    /// <summary>
    /// Stored by SetUpLanguage and applied to each frame that LoadSectionTypeFrame creates later.
    /// </summary>
    internal byte FLanguage;
    internal string FTaalboxPath;
    /// <summary>
    /// Outer callback reached from every sub-frame through RunSectionUtility; it may be null.
    /// </summary>
    public Diamonds.TSectionUtilityCaller SectionUtilityCaller;
    public void CheckBox1Click(object Sender) {
        // The checkbox state directly switches the library's thermal-materials filter on or off.
        FenbeBex.TLib.Ops.get_Filter(FenbeBex.TLibOp.THERMALMATERIALSFILTER).Activated = CheckBox1.Checked;
    }
    /// <summary>
    /// Adds a frame only when GetMapCoatingSection returns at least one description. Otherwise
    /// nothing is added, SectionTypeLoaded stays false for that type, and the constructor retries
    /// it for each later info of the same type.
    /// </summary>
    internal void LoadSectionTypeFrame(Diamonds.TFireSectionProperties FireSectionProperties) {
        Frm_SectionCoating.TFrameSectionCoating SectionFrame;
        Borland.Vcl.TImageList IconList = default(Borland.Vcl.TImageList);
        Diamonds.TBoundaryDescription[] Descriptions = Diamonds.Units.Fire.GetMapCoatingSection(FireSectionProperties.SectionType);
        if ((Descriptions != null ? Descriptions.Length : 0) > 0) {
            // SolidCircular and stOther share IconsOtherSections; a type with no case here leaves
            // IconList at its default, just as None does.
            switch (FireSectionProperties.SectionType) {
                case Galretia.ESectionType.CircularHollow:  IconList = IconsSection1; break;
                case Galretia.ESectionType.SymmetricI:  IconList = IconsSection2; break;
                case Galretia.ESectionType.Channel:  IconList = IconsSection4; break;
                case Galretia.ESectionType.stGShape:  IconList = IconsSection5; break;
                case Galretia.ESectionType.L:  IconList = IconsSection6; break;
                case Galretia.ESectionType.RectangularHollow:  IconList = IconsSection7; break;
                case Galretia.ESectionType.stSquareTube:  IconList = IconsSection8; break;
                case Galretia.ESectionType.T:  IconList = IconsSection9; break;
                case Galretia.ESectionType.stAngles2:  IconList = IconsSection10; break;
                case Galretia.ESectionType.Custom:  IconList = IconsSection11; break;
                case Galretia.ESectionType.stWShape:  IconList = IconsSection12; break;
                case Galretia.ESectionType.stZShape:  IconList = IconsSection13; break;
                case Galretia.ESectionType.stUSlotted:  IconList = IconsSection24; break;
                case Galretia.ESectionType.stISlottedSteelJoist:  IconList = IconsSection25; break;
                case Galretia.ESectionType.stUEASlotted:  IconList = IconsSection26; break;
                case Galretia.ESectionType.Sigma:  IconList = IconsSectionSigma; break;
                case Galretia.ESectionType.AsymmetricI:  IconList = IconsSectionAsymmetricI; break;
                case Galretia.ESectionType.LippedC:  IconList = IconsSectionLippedC; break;
                case Galretia.ESectionType.DoubleLippedC:  IconList = IconsSectionDoubleLippedC; break;
                case Galretia.ESectionType.U:  IconList = IconsSectionU; break;
                case Galretia.ESectionType.LippedSigma:  IconList = IconsSectionLippedSigma; break;
                case Galretia.ESectionType.Delta:  IconList = IconsSectionDelta; break;
                case Galretia.ESectionType.LippedZ:  IconList = IconsSectionLippedZ; break;
                case Galretia.ESectionType.OctagonalHollow:  IconList = IconsSectionOctagonalHollow; break;
                case Galretia.ESectionType.SolidCircular:
                 case Galretia.ESectionType.stOther:
                     IconList = IconsOtherSections; break;
                // None leaves IconList at its default, and the frame is then built without an
                // icon list.
                case Galretia.ESectionType.None: break;
            }
            SectionFrame = new Frm_SectionCoating.TFrameSectionCoating(this, IconList, Descriptions);
            ((Borland.Vcl.TControl)SectionFrame).Name = "scf" + Borland.Vcl.Units.TypInfo.GetEnumName(typeof(Galretia.ESectionType), (int) FireSectionProperties.SectionType);
            if (SectionFrame != null) {
                ((Borland.Vcl.TControl)SectionFrame).Parent = (Borland.Vcl.TWinControl) sbxPanels;
                // The properties are assigned before UpdateOriginalData so that the update works
                // from this info's values.
                SectionFrame.OriginalSectionProperties.Assign(FireSectionProperties);
                SectionFrame.UpdateOriginalData();
                SectionFrame.Visible = true;
                // Routing through RunSectionUtility reads SectionUtilityCaller at call time, so
                // the outer caller can be set or replaced after frames exist.
                SectionFrame.SectionUtilityCaller = new Diamonds.TSectionUtilityCaller(RunSectionUtility);
                SectionFrame.SetUpLanguage(FLanguage, FTaalboxPath);
                ((System.Collections.ArrayList) FSectionFrames).Add(SectionFrame);
            }
        }
    }
    /// <summary>
    /// Does nothing when no outer caller has been assigned.
    /// </summary>
    internal void RunSectionUtility(Galretia.ESectionType SectionType) {
        if (SectionUtilityCaller != null) {
            SectionUtilityCaller.Invoke(SectionType);
        }
    }
    /// <summary>
    /// Linear scan over the loaded frames; an empty list gives false.
    /// </summary>
    internal bool SectionTypeLoaded(Galretia.ESectionType SectionType) {
        int index = default(int);
        int max_index = default(int);
        bool result = default(bool);
        for (index = 0, max_index = ((System.Collections.ArrayList) FSectionFrames).Count-1; index <= max_index; index++) {
            if ((FSectionFrames[index] as Frm_SectionCoating.TFrameSectionCoating).OriginalSectionProperties.SectionType == SectionType) {
                result = true;
                break;
            }
        }
        return result;
    }
    public TFrameFireCoating(System.ComponentModel.Component Owner, params Diamonds.TFireInfo[] SelectedFireInfos) : base(Owner) {
        if (SelectedFireInfos != null) {
            // Clone copies the array itself, so later replacing entries in the caller's array does
            // not change FSelectedFireInfos.
            SelectedFireInfos = (Diamonds.TFireInfo[]) SelectedFireInfos.Clone();
        }

        FSectionFrames = new Galretia.TAdvList();
        int index = default(int);
        int index2 = default(int);
        int max_index = default(int);
        int max_index2 = default(int);
        bool AllThermalMaterials = default(bool);
        // With a null or empty array, AllThermalMaterials stays false, so the checkbox and filter
        // start off.
        if ((SelectedFireInfos != null ? SelectedFireInfos.Length : 0) > 0) {
            FSelectedFireInfos = SelectedFireInfos;
            AllThermalMaterials = true;
            for (index = 0, max_index = (SelectedFireInfos != null ? SelectedFireInfos.Length : 0)-1; index <= max_index; index++) {
                Diamonds.EBoundaryType ABoundaryType = SelectedFireInfos[index].SectionProperties.CoatingType;
                // Only boundary types from btPaint up to, but not including, btNone are checked,
                // and infos with an empty material id are skipped too. If no info passes both
                // tests, the flag stays true. For example, one painted info with an insulation
                // material plus one with an empty id gives true; adding one non-insulation
                // material gives false.
                if (((int) (((Diamonds.EBoundaryType) (ABoundaryType)))) < ((int) (Diamonds.EBoundaryType.btPaint)) || ((int) (((Diamonds.EBoundaryType) (ABoundaryType)))) >= ((int) (Diamonds.EBoundaryType.btNone))) {
                    // ignore
                }
                else if (!SelectedFireInfos[index].SectionProperties.CoatingMaterialID.Equals(System.Guid.Empty)) {
                    Galretia.TMaterial AMaterial = default(Galretia.TMaterial);
                    // The coating material is looked up in the library by its Guid.
                    AMaterial = FenbeBex.TLib.Ops[SelectedFireInfos[index].SectionProperties.CoatingMaterialID];
                    if (AMaterial.MaterialType != GalreTia.UBSM.Physical.MaterialType.mtInsulation) {
                        AllThermalMaterials = false;
                    }
                }
            }

            // Frames appear in order of each type's first occurrence; types Channel, L, Channel
            // give two frames, Channel then L.
            for (index = 0, max_index = (SelectedFireInfos != null ? SelectedFireInfos.Length : 0)-1; index <= max_index; index++) {
                if (!SectionTypeLoaded(SelectedFireInfos[index].SectionProperties.SectionType)) {
                    LoadSectionTypeFrame(SelectedFireInfos[index].SectionProperties);
                }
            }

            // Each frame is compared against every selected info, not only those of its own
            // section type, so there are frames × infos calls.
            for (index = 0, max_index = ((System.Collections.ArrayList) FSectionFrames).Count-1; index <= max_index; index++) {
                for (index2 = 0, max_index2 = (SelectedFireInfos != null ? SelectedFireInfos.Length : 0)-1; index2 <= max_index2; index2++) {
                    (FSectionFrames[index] as Frm_SectionCoating.TFrameSectionCoating).CompareAndLock(SelectedFireInfos[index2].SectionProperties);
                }
            }
        }

        // The checkbox and the filter are both set to the computed flag once the frames are
        // loaded.
        CheckBox1.Checked = AllThermalMaterials;
        FenbeBex.TLib.Ops.get_Filter(FenbeBex.TLibOp.THERMALMATERIALSFILTER).Activated = AllThermalMaterials;
    }

    /// <summary>
    /// The Disposed_ guard makes repeated calls do nothing, but it is set only if base.Destroy
    /// returns normally. The inner finally turns the filter off even if freeing a frame throws, and
    /// the outer finally still reaches base.Destroy.
    /// </summary>
    public override void Destroy() {
        if (!Disposed_) {
            try {
                try {
                    int index = default(int);
                    int max_index = default(int);
                    for (index = 0, max_index = ((System.Collections.ArrayList) FSectionFrames).Count-1; index <= max_index; index++) {
                        Borland.Delphi.TObjectHelper.Free(FSectionFrames[index]);
                        // Clearing the slot leaves no reference to the freed frame in the list.
                        FSectionFrames[index] = null;
                    }
                } finally {
                    FenbeBex.TLib.Ops.get_Filter(FenbeBex.TLibOp.THERMALMATERIALSFILTER).Activated = false;
                }
            } finally {
                base.Destroy();
            }
            Disposed_ = true;
        }
    }

    /// <summary>
    /// On return the caller's array has exactly one entry per stored info. Entry i is true when any
    /// frame reported a paint-removal exchange while copying into info i. A null argument or no
    /// stored infos still yields an array of the right length, possibly empty.
    /// </summary>
    public void CopyUnlockedInfo(ref bool[] FSelectedFireInfosPaintRemove) {
        int index = default(int);
        int index2 = default(int);
        int max_index = default(int);
        int max_index2 = default(int);
        bool IsPaintRemovalExchanged = default(bool);
        int count = FSelectedFireInfos != null ? FSelectedFireInfos.Length : 0;
        bool[] resized = new bool[count];
        if (count > 0 && FSelectedFireInfosPaintRemove != null) {
            // Copies at most the shorter of the two lengths, so neither array is overrun.
            System.Array.Copy(FSelectedFireInfosPaintRemove, resized, Math.Min(FSelectedFireInfosPaintRemove.Length, count));
        }
        FSelectedFireInfosPaintRemove = resized;
        // Every entry is then reset, so only this call's exchanges can set true.
        for (index2 = 0, max_index2 = FSelectedFireInfosPaintRemove.Length-1; index2 <= max_index2; index2++) {
            FSelectedFireInfosPaintRemove[index2] = false;
        }
        for (index = 0, max_index = ((System.Collections.ArrayList) FSectionFrames).Count-1; index <= max_index; index++) {
            for (index2 = 0, max_index2 = (FSelectedFireInfos != null ? FSelectedFireInfos.Length : 0)-1; index2 <= max_index2; index2++) {
                // Reset per pair so a true from one frame and info does not carry into the next
                // call.
                IsPaintRemovalExchanged = false;
                (FSectionFrames[index] as Frm_SectionCoating.TFrameSectionCoating).CopyUnlockedInfo(FSelectedFireInfos[index2].SectionProperties, ref IsPaintRemovalExchanged);
                if (IsPaintRemovalExchanged) {
                    FSelectedFireInfosPaintRemove[index2] = true;
                }
            }
        }
    }

    /// <summary>
    /// The values are stored first so frames loaded afterwards pick them up. Then this frame's
    /// texts and the existing sub-frames are translated.
    /// </summary>
    public void SetUpLanguage(byte Language, string TaalboxPath) {
        FLanguage = Language;
        FTaalboxPath = TaalboxPath;
        Taalbox.Execute(Language, false, TaalboxPath);
        for (int index = 0; index < ((System.Collections.ArrayList) FSectionFrames).Count; index++) {
            (FSectionFrames[index] as Frm_SectionCoating.TFrameSectionCoating).SetUpLanguage(Language, TaalboxPath);
        }
    }

    static TFrameFireCoating() {
        // Forces the unit's class constructor to run before this type is first used.
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Frm_FireCoatings.Units.Frm_FireCoatings).TypeHandle);
    }
}
}
