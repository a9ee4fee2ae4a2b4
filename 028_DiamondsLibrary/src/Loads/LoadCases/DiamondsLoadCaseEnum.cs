using System;

namespace DiamondsLibrary.Loads.LoadCases
{

    /// <summary>
    /// Type of action
    /// </summary>
    public enum ActionType
    {
        /// <summary>
        /// Static Load
        /// </summary>
        StaticLoad,
        /// <summary>
        /// Seismic Load
        /// </summary>
        SeismicLoad,
        /// <summary>
        /// Dynamic Load
        /// </summary>
        DynamicLoad
    }


    /// <summary>
    /// Load case type for EC norm
    /// </summary>
    public enum LoadCaseTypeEC
    {
        /// <summary>
        /// Self weight
        /// </summary>
        SelfWeight,
        /// <summary>
        /// Dead loads
        /// </summary>
        DeadLoads,
        /// <summary>
        /// Life loads
        /// </summary>
        LifeLoads,
        /// <summary>
        /// Wind loads
        /// </summary>
        WindLoad,
        /// <summary>
        /// Snow load
        /// </summary>
        SnowLoad,
        /// <summary>
        /// Undefined loads
        /// </summary>
        None
    }

    /// <summary>
    /// Load case type for the ASCE 7-10 norm
    /// </summary>
    public enum LoadCaseTypeASCE
    {
        /// <summary>
        /// Dead loads
        /// </summary>
        DoadLoad,

        /// <summary>
        /// Live loads
        /// </summary>
        LiveLoad,
        /// <summary>
        /// Roof live loads
        /// </summary>
        RoofLiveLoad,
        /// <summary>
        /// Snow loads
        /// </summary>
        SnowLoad,
        /// <summary>
        /// Rain loads
        /// </summary>
        RainLoad,
        /// <summary>
        /// Wind loads
        /// </summary>
        WindLoad,
        /// <summary>
        /// Wind loads – service
        /// </summary>
        WindLoadServ,
        /// <summary>
        /// Variable H load type
        /// </summary>
        VariableHLoad,
        /// <summary>
        /// Permanent H loads
        /// </summary>
        PermanentHLoad,
        /// <summary>
        /// Fluid load n pressure
        /// </summary>
        FluidLoadn,
        /// <summary>
        /// Undefined type of loads
        /// </summary>
        None
    }
}
