using System;
using DiamondsLibrary.FEM.Soil;

namespace DiamondsLibrary.FEM.Soil
{ 
    /// <summary>
    /// type of layers
    /// </summary>
    public enum SoilState
    {
        /// <summary>
        /// normal state
        /// </summary>
        Normal, 
        /// <summary>
        /// back filled
        /// </summary>
        BackFilled,
        /// <summary>
        /// excavated
        /// </summary>
        Excavated
    }


    /// <summary>
    /// Type of surcharge for surchargeloadlayer object
    /// </summary>
    public enum SoilLoadType
    {
        /// <summary>
        /// Excavation
        /// </summary>
        Excavation,
        /// <summary>
        /// construction
        /// </summary>
        Construction,
    }


}
