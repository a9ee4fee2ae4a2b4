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
        SteelFibre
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
        LippedOmega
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
        HotFinished
    }
}
