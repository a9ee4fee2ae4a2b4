using System;
using GalreTia.Math.LinAlg;
using Declarations2.Math.Functions;

namespace DiamondsLibrary.Loads
{
    #region SRS_UserDefined

    /// <summary>
    /// Seismic spectrum defined by experimentals datapoints.
    /// </summary>
    [Serializable]
    public class SRS_UserDefined : SeismicResponseSpectrum
    {
        #region Fields

        /// <summary>
        /// Custom seimic spectrum in U direction
        /// </summary>
        public CustomFunction Spectrum_U;
        /// <summary>
        /// Custom seimic spectrum in V direction
        /// </summary>
        public CustomFunction Spectrum_V;
        /// <summary>
        /// Custom seimic spectrum in W direction
        /// </summary>
        public CustomFunction Spectrum_W;

        /// <summary>
        /// Reference acceleration for U, V and W directions
        /// </summary>
        public Vector3 Ref_Accelerations;

        /// <summary>
        /// Reference periode for U, V and W directions
        /// </summary>
        public Vector3 Ref_Periods;

        #endregion

        /// <summary>
        /// SEISMIC NORM
        /// </summary>
        public override SeismicNorm Norm { get { return SeismicNorm.UserDefined; } }

        #region Methods

        /// <summary>
        /// Returns the response spectrum for the specified period and seismic direction
        /// </summary>
        /// <param name="Period">The period</param>
        /// <param name="SeismicDirection">The direction</param>
        /// <param name="Parameters">Not used</param>
        /// <returns></returns>
        public override double ResponseSpectrum(double Period, SeismicDirection SeismicDirection, params double[] Parameters)
        {
            double result = 0;

            // The period is divided by the reference period of the direction before the curve
            // lookup. The curve value is then scaled by the reference acceleration and divided by
            // 9.8, the gravitational acceleration in m/s². With Ref_Periods.X = 0.5 and period 1
            // the U curve is read at 2, and with Ref_Accelerations.X = 9.8 a curve value of 0.4
            // gives 0.4.
            switch (SeismicDirection)
            {
                case SeismicDirection.U:
                    result = Ref_Accelerations.X * Spectrum_U.Y(Period / Ref_Periods.X)/9.8;
                    break;
                case SeismicDirection.V:
                    result = Ref_Accelerations.Y * Spectrum_V.Y(Period / Ref_Periods.Y)/9.8;
                    break;
                case SeismicDirection.W:
                    result = Ref_Accelerations.Z * Spectrum_W.Y(Period / Ref_Periods.Z)/9.8;
                    break;
                default:
                    break;
            }
            return result;
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Default Constructor
        /// </summary>
        public SRS_UserDefined()
        {
            Props = new SeismicProperties();
            // With reference values of 1 the curve is read at the period itself, and the result is
            // the curve value divided by 9.8.
            Ref_Accelerations = new Vector3(1, 1, 1);
            Ref_Periods = new Vector3(1, 1, 1);
            Spectrum_U = new CustomFunction();
            Spectrum_V = new CustomFunction();
            Spectrum_W = new CustomFunction();
        }

        #endregion

        #region ICloneable Members

        /// <summary>
        /// Copies the seismic spectrum and returns the cloned instance
        /// </summary>
        public override object Clone()
        {
            // The curves are cloned and the reference components are copied into the vectors built
            // by the new instance's constructor, so the clone shares none of them.
            SRS_UserDefined srs = new SRS_UserDefined();
            srs.Spectrum_U = (CustomFunction) Spectrum_U.Clone();
            srs.Spectrum_V = (CustomFunction) Spectrum_V.Clone();
            srs.Spectrum_W = (CustomFunction) Spectrum_W.Clone();
            srs.Ref_Accelerations.X = Ref_Accelerations.X;
            srs.Ref_Accelerations.Y = Ref_Accelerations.Y;
            srs.Ref_Accelerations.Z = Ref_Accelerations.Z;
            srs.Ref_Periods.X = Ref_Periods.X;
            srs.Ref_Periods.Y = Ref_Periods.Y;
            srs.Ref_Periods.Z = Ref_Periods.Z;
            return CopySettingsTo(srs);
        }

        #endregion
    }
    #endregion
}
