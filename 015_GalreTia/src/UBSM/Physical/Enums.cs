namespace GalreTia.UBSM.Physical
{
    /// <summary>
    /// Represents the type of a material.
    /// </summary>
    public enum MaterialType
    {
        /// <summary>
        /// The material properties are not known or cannot be classified
        /// as any of the predefined material types.
        /// </summary>
        Custom,

        /// <summary>
        /// The material is a type of concrete.
        /// </summary>
        Concrete,

        /// <summary>
        /// The material is a type of structural steel
        /// </summary>
        Steel,

        /// <summary>
        /// The material is a type of reinforcing steel
        /// </summary>
        ReinforcingSteel,

        /// <summary>
        /// The material is a type of bolt steel
        /// </summary>
        BoltSteel,

        /// <summary>
        /// The material is a type of nut steel
        /// </summary>
        NutSteel,

        /// <summary>
        /// The material is a type of washer steel
        /// </summary>
        WasherSteel,

        /// <summary>
        /// The material is a type of aluminium
        /// </summary>
        Aluminium,

        /// <summary>
        /// The material is a type of timber
        /// </summary>
        Timber,

        /// <summary>
        /// The material is type of glass
        /// </summary>
        Glass,

        /// <summary>
        /// The materials is a type of stainless steel
        /// </summary>
        StainlessSteel,

        /// <summary>
        /// Appended last so the implicit values of the earlier material types stay unchanged.
        /// </summary>
        SteelFibre,

        // Names the section tools use for a material without a standard, appended last
        NotDefined,
        Generic,

        // Masonry types that 024's material lists name, appended last
        Masonry,
        ConcreteMasonry,

        // A fire protection (coating) material, as 027's fire-coating frame asks, appended last
        mtInsulation
    }

    public enum ParametricSectionType
    {
        /// <summary>
        /// UserDefined is 0 and therefore the default for an unset field; all other shapes take
        /// implicit values in the order listed.
        /// </summary>
        UserDefined,

        /// <summary>
        /// The blank lines only group related shapes; inserting a member in any group shifts every
        /// later value, so new shapes belong at the end.
        /// </summary>
        SolidRectangle,
        HollowRectangle,
        BoxRectangle,
        HollowBox,

        SolidCircle,
        HollowCircle,

        SolidEllipse,
        HollowEllipse,

        SolidTriangle,
        HollowTriangle,
        
        SolidHexagon,
        HollowHexagon,

        SolidOctagon,
        HollowOctagon,

        SymmetricSolidQuadrangle,
        AsymmetricSolidQuadrangle,

        RoundedT,
        T,
        SlopedT,

        RoundedSymmetricI,
        SymmetricI,
        AsymmetricI,
        UnequalI,
     
        RoundedChannel,
        Channel,

        UnequalL,
        L,

        SolidZ,
        Z,
        LippedZ,

        S,

        C,
        LippedC,
        DoubleLippedC,

        U,

        Delta,

        Rail,

        Angle,
        LippedAngle,

        Sigma,
        LippedSigma,

        Omega,
        LippedOmega,

        // Names the section tools and other parts use, appended so earlier values stay
        AngleProfile, AngleRollSection, AsymmetricalIBeamBottomFlange, AsymmetricalIRollSection, BeamType10_Parametric,
        BeamType11_Parametric, BeamType12_Parametric, BeamType13_Parametric, BeamType14_Parametric, BeamType16_Parametric, BeamType19_Parametric,
        BeamType20_Parametric, BeamType24_Parametric, BeamType26_Parametric, BeamType29_Parametric, BeamType37_Parametric, BeamType40_Parametric,
        BeamType48_Parametric, BeamType57_Parametric, BeamType58_Parametric, BeamType61_Parametric, BeamType65_Parametric, BeamType67_Parametric,
        BeamType9_Parametric, Box, BoxSection, CHSPipe, CID,
        CLIPSLIP, CProfile, CProfileQuad, CProfileWithBottomLip, CProfileWithDoubleLips, CProfileWithLips,
        CProfileWithSlopedLips, CSection, ChannelTapered, Circle_Parametric, CircularHollow, CircularSolid,
        ConstantPlusDoubleLinearTaperedProfile, Cross, DIN1025B, DIN1025C, DoubleT,
        DoubleTaperedIProfileWithVariableDepth, EccentricTChann, EccentricTCol, EccentricTPeaked, EccentricTSpread, EccentricTTapered,
        EccentricTWeb, EccentricTZircon, EccentricU, EccentricUR, EccentricYOrMod, EccentricZ,
        EccentricZEnds, EccentricZircon, ElementaryAngleSection, ElementaryIBeamBothFlangesBulged, ElementaryIBeamTopFlangeBulged, EllipticalHollow,
        EllipticalSolid, General, Generic_Z, HEA, HEB, HEM,
        HatProfileWithLips, Hexagon, HexagonAsHollow, HexagonHollowSection, HexagonSection, HexagonalHollow,
        HollowBox_Parametric, I, IPE, IProfileAsymmetrical, IProfileMirrorTapered, IProfileQuad,
        IProfileSymmetricalTopBulge, IProfileTapered, IProfileTaperedWeb, IRollSection, ISection, LD,
        LNPStand, LProfile, LProfileColdFormed, NPIW, OSLIP,
        Octagon, OctagonAsHollow, OctagonHollowSection, OctagonSection, OctagonalHollow, OmegaProfile,
        OmegaProfileWithLips, Parametric_CAP, Parametric_Syriria, Parametric_Syriria_2, Parametric_ZED,
        Polygon, PolygonHollow, RHSTube, RHSTubeRounded,
        Rectangle, RectangularHollow, RectangularHollowBox_Parametric, RolledTSection, RoundedRectangularHollow, SECTION,
        SECTION_ASYMMETRIC_I, SECTION_DOUBLE_SYMMETRIC_I, SHSRolled, SHSWelded, SProfileWithLips, STab,
        SigmaProfileWithDoubleLips, SigmaProfileWithLips, SlopedChannel, SlopedI, SolidAsymmetricQuadrilateral, SolidCircular,
        SolidElliptical, SolidHexagonal, SolidOctagonal, SolidRectangular, SolidSemiCircular, SolidSymmetricQuadrilateral,
        SolidTriangular, Syriria_Gen_A, Syriria_Gen_AS, Syriria_Gen_A_Plus, Syriria_Gen_A_Plus_2, Syriria_Gen_A_Plus_S,
        Syriria_Gen_B, Syriria_Gen_B2, Syriria_Gen_C, Syriria_Gen_C2, Syriria_Gen_CS, Syriria_Gen_D,
        Syriria_Gen_DS, TAPEREDLIPPEDCHANNEL, TProfileTapered, TaperedTSection, Tee_Parametric, ThreeSidedArc,
        Triangle, TriangleHollowSection, TriangleSection, TriangularHollow, Tube, Tube_Parametric,
        UPE, UPN, UProfileWithDoubleLips, ZProfile, ZProfileConstantThickness,
        ZProfileWithLips, Zed_Parametric
    }

    /// <summary>
    /// Values are implicit, so Rolled is the default of an unset field rather than Unknown.
    /// </summary>
    public enum ProductionMethodType
    {
        Rolled,
        Welded,
        ColdFormed,
        CastInPlate,
        Precast,
        /// <summary>
        /// Unknown is not first here, and HotFinished comes after it, so code must not assume
        /// Unknown marks the end or the zero value.
        /// </summary>
        Unknown,
        HotFinished,
        // Names 021's sections use, appended so earlier values stay
        SingleOffset, SawnConiferWood, SawnHardwood, CustomHotFinished, HotRolled
    }
}
