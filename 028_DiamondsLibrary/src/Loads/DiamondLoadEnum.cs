using System;

namespace DiamondsLibrary.Loads
{
    /// <summary>
    /// Type of dynamic function shape
    /// </summary>
    public enum FunctionType
    {
        /// <summary>
        /// Sinus function
        /// </summary>
        Sinus,
        /// <summary>
        /// Pulse function
        /// </summary>
        Pulse,
        /// <summary>
        /// Ramp function
        /// </summary>
        Ramp,
        /// <summary>
        /// Hill function
        /// </summary>
        Hill,
        /// <summary>
        /// Exponential function
        /// </summary>
        Exponential,
        /// <summary>
        /// General function based on input data
        /// </summary>
        General,
        /// <summary>
        /// Undefined function
        /// </summary>
        None
    }

    //************************************************
    /// <summary>
    /// Interface for finite element loads
    /// </summary>
    public interface IFELoad : ICloneable
    {
        /// <summary>
        /// Add load
        /// </summary>
        /// <param name="l">Load object</param>
        /// <param name="coeff">coefficient: <see cref="System.Double">Double</see></param>
        void Add(IFELoad l, double coeff = 1.0);
        /// <summary>
        /// Checks whether loads are present
        /// </summary>
        /// <returns></returns>
        bool ContainsLoads();
        /// <summary>
        /// Checks whether thermal loads are present
        /// </summary>
        /// <returns></returns>
        bool ContainsThermalLoads();
    }

    /// <summary>
    ///  Type of interpolation
    /// </summary>

    public enum InterpolationType
    {
        /// <summary>
        /// Linear spline approach
        /// </summary>
        LinearSpline,
        /// <summary>
        /// Cubic spline approach
        /// </summary>
        CubicSpline
    }

    /// <summary>
    /// Seismic directions
    /// </summary>
    public enum SeismicDirection
    {
        /// <summary>
        /// X Direction
        /// </summary>
        U,

        /// <summary>
        /// Y Direction
        /// </summary>
        V,

        /// <summary>
        /// Z Direction
        /// </summary>
        W
    }
 
    /// <summary>
    /// Period types
    /// </summary>
    public enum PeriodicityType
    {
        /// <summary>
        /// Periodic loads
        /// </summary>
        Periodic,

        /// <summary>
        /// Aperiodic loads
        /// </summary>
        Aperiodic
    }

    /// <summary>
    /// Type of superposition 
    /// </summary>
    public enum ModalSuperposition
    {
        /// <summary>
        /// Complete quadratic combination superposition
        /// </summary>
        CQC = 1,

        /// <summary>
        /// Square routed combination superposition
        /// </summary>
        SQR = 2
    }

    /// <summary>
    /// Type of Dynamic norms
    /// </summary>
    public enum SeismicNorm
    {
        /// <summary>
        /// EC8 - Eurocode national version
        /// </summary>
        EC8,
        /// <summary>
        /// Indian national version
        /// </summary>
        IS103,
        /// <summary>
        /// American national version
        /// </summary>
        ASCE,
        /// <summary>
        /// Czech national version
        /// </summary>
        CS,
        /// <summary>
        /// Chile national version
        /// </summary>
        NCH433,
        /// <summary>
        /// Spanish national version
        /// </summary>
        NCSE02,
        /// <summary>
        /// Israeli national version
        /// </summary>
        SI413,
        /// <summary>
        /// Dutch national version
        /// </summary>
        NPR9998,
        /// <summary>
        /// Dutch 2018 national version
        /// </summary>
        NPR9998_2018,
        /// <summary>
        /// User defined
        /// </summary>
        UserDefined,
        /// <summary>
        /// Undefined
        /// </summary>
        None
    }

    /// <summary>
    /// timeparameter structures
    /// </summary>
    [Serializable()]
    public struct taParameter
    {
        /// <summary>
        /// This is a value type. Items read from a list of taParameter are copies, so edits take
        /// effect only when written back by index. default(taParameter) has both fields at 0.
        /// </summary>
        public double t;
        /// <summary>
        /// Both fields are public and unchecked, so any double is stored, including negative values
        /// and NaN. With binary serialization the field names are part of the saved form. Renaming
        /// t or a stops data saved earlier from being read into them.
        /// </summary>
        public double a;
    }
}
