/*
 * Result and check-status enumerations plus a table of string keys for connection verification
 * data. Each key constant's value is its own identifier spelled out, so a key's text always
 * matches its name. Enum values follow declaration order from zero, which makes Unchecked and
 * NoResult the defaults.
 */
namespace GalreTia.UBSM.Analysis.Results
{
    #region "Enums"
    /// <summary>
    /// ExternalTools hashes an enum by its ToString name, so renaming a member changes its hash,
    /// while inserting a member shifts the numeric value of every later one.
    /// </summary>
    public enum CheckStatus { Unchecked, Satisfactory, Failure }
    public enum ResultGroup
    {
        NoResult,
        NodalDisplacement,
        NodalReaction,
        LineReaction,
        LineInternalForces,
        LineReinforcement,
        LineVerification,
        LineStress,
        Line2ndOrder,
        LineCracking,
        TriangleReaction,
        TriangleInternalForces,
        TriangleReinforcement,
        TriangleStress,
        TriangleCracking,
        BucklingInfo,
        ModalInfo,
        Temperature
    }
    #endregion // "Enums"

    #region "Static Classes"
    /// <summary>
    /// Holds only nested constants and has no state or members of its own.
    /// </summary>
    public static class ConnectionsVerification
    {
        public static class KeyVal
        {
            public const string PhysicalBarID   = "PhysicalBarID";
            public const string AnalysisBarID   = "AnalysisBarID";
            public const string ResultsType     = "ResultsType";

            public const string InternalForces  = "InternalForces";
            public const string Results         = "Results";

            /// <summary>
            /// Stiffness keys come in sets of six per axis: elastic stiffness, plastic stiffness
            /// and stiffness classification, each for positive and negative moment; the Z set below
            /// mirrors this Y set name for name.
            /// </summary>
            public const string ElasticStiffnessWithPositiveMomentY = "ElasticStiffnessWithPositiveMomentY";
            public const string ElasticStiffnessWithNegativeMomentY = "ElasticStiffnessWithNegativeMomentY";
            public const string PlasticStiffnessWithPositiveMomentY = "PlasticStiffnessWithPositiveMomentY";
            public const string PlasticStiffnessWithNegativeMomentY = "PlasticStiffnessWithNegativeMomentY";
            public const string StiffnessClassificationWithPositiveMomentY = "StiffnessClassificationWithPositiveMomentY";
            public const string StiffnessClassificationWithNegativeMomentY = "StiffnessClassificationWithNegativeMomentY";

            public const string ElasticStiffnessWithPositiveMomentZ = "ElasticStiffnessWithPositiveMomentZ";
            public const string ElasticStiffnessWithNegativeMomentZ = "ElasticStiffnessWithNegativeMomentZ";
            public const string PlasticStiffnessWithPositiveMomentZ = "PlasticStiffnessWithPositiveMomentZ";
            public const string PlasticStiffnessWithNegativeMomentZ = "PlasticStiffnessWithNegativeMomentZ";
            public const string StiffnessClassificationWithPositiveMomentZ = "StiffnessClassificationWithPositiveMomentZ";
            public const string StiffnessClassificationWithNegativeMomentZ = "StiffnessClassificationWithNegativeMomentZ";

            /// <summary>
            /// Resistance keys pair a positive and a negative entry for bending and shear about
            /// each axis, followed by the axial force pair.
            /// </summary>
            public const string DesignResistancePositiveBendingY = "DesignResistancePositiveBendingY";
            public const string DesignResistanceNegativeBendingY = "DesignResistanceNegativeBendingY";
            public const string DesignResistancePositiveShearY = "DesignResistancePositiveShearY";
            public const string DesignResistanceNegativeShearY = "DesignResistanceNegativeShearY";

            public const string DesignResistancePositiveBendingZ = "DesignResistancePositiveBendingZ";
            public const string DesignResistanceNegativeBendingZ = "DesignResistanceNegativeBendingZ";
            public const string DesignResistancePositiveShearZ = "DesignResistancePositiveShearZ";
            public const string DesignResistanceNegativeShearZ = "DesignResistanceNegativeShearZ";

            public const string DesignResistancePositiveAxialForce = "DesignResistancePositiveAxialForce";
            public const string DesignResistanceNegativeAxialForce = "DesignResistanceNegativeAxialForce";

            /// <summary>
            /// These remaining keys stand alone. Like all the others they are compile-time
            /// constants, so their text is copied into every assembly that uses them at build time.
            /// </summary>
            public const string ColumnBaseFunctionID = "ColumnBaseFunctionID";
            public const string LoadConfigurationID = "LoadConfigurationID";
            public const string WithGeneralResults = "WithGeneralResults";
        }
    }
    #endregion // "Static Classes"
}
