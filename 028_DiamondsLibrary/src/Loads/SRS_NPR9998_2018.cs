using System;
using GalreTia.Math.LinAlg;
using Declarations2.Math.Functions;

namespace DiamondsLibrary.Loads
{
    /// <summary>
    /// Seismic spectrum in accordance with NPR 9998:2018
    /// </summary>
    [Serializable]
    public class SRS_NPR9998_2018 : SeismicResponseSpectrum
    {
        /// <summary>
        /// Design ground acceleration
        /// </summary>
        public double agS;

        /// <summary>
        /// Empirical design ground acceleration in vertical direction
        /// </summary>
        public double agSvert;


        /// <summary>
        /// Importance factor
        /// </summary>
        public double Importance;


        /// <summary>
        /// Spectral amplification factor
        /// </summary>
        public double p;


        /// <summary>
        /// Structure factor: U direction
        /// </summary>
        public double qu;

        /// <summary>
        /// Structure factor: V direction
        /// </summary>
        public double qv;

        /// <summary>
        /// Structure factor: W direction
        /// </summary>
        public double qw;

        /// <summary>
        /// Period of the induction transition into acceleration
        /// </summary>
        public double TB;

        /// <summary>
        /// Period of the acceleration transition in speed
        /// </summary>
        public double TC;

        /// <summary>
        /// Period of the acceleration transition in move
        /// </summary>
        public double TD;


        /// <summary>
        /// Period of the induction transition into acceleration for vertical spectrum
        /// </summary>
        public double TBv;

        /// <summary>
        /// Period of the acceleration transition in speed for vertical spectrum
        /// </summary>
        public double TCv;

        /// <summary>
        /// Period of the acceleration transition in move for vertical spectrum
        /// </summary>
        public double TDv;


        /// <summary>
        /// Custom seimic spectrum in vertical direction
        /// </summary>
        public CustomFunction Spectrum_W;

        /// <summary>
        /// Default constructor
        /// </summary>
        public SRS_NPR9998_2018()
        {
            // Spectrum_W is not created here and stays null until assigned. The W direction
            // dereferences it.
            Props = new SeismicProperties();
            SuperpositionMethod = ModalSuperposition.SQR;
        }

        /// <summary>
        /// Seismic norm instance
        /// </summary>
        public override SeismicNorm Norm { get { return SeismicNorm.NPR9998_2018; } }

        #region Methods

        /// <summary>
        /// The ordinate of the elastic response spectrum for the given period and along the specified direction. Normalized coefficient
        /// </summary>
        /// <param name="Period">The period</param>
        /// <param name="SeismicDirection">The seismic direction</param>
        /// <param name="Parameters">Not used</param>
        /// <returns></returns>
        public override double ResponseSpectrum(double Period, SeismicDirection SeismicDirection, params double[] Parameters)
        {
            double acceleration = 0;

            var e = 0.0;

            switch (SeismicDirection)
            {
                case SeismicDirection.U:
                case SeismicDirection.V:
                {
                    if (SeismicDirection == SeismicDirection.U)
                        e = qu;

                    if (SeismicDirection == SeismicDirection.V)
                        e = qv;

                    // Horizontal shape is a ramp from agS*Importance at period 0 to the plateau
                    // agS*Importance*p/e at TB, then decay by TC/T up to TD, then by TC*TD/T².
                    // With agS = 0.2, Importance = 1, p = 2.5, e = 1.5, TC = 0.5 and TD = 2 the
                    // plateau is 0.333, falling to 0.167 at T = 1 and 0.021 at T = 4.
                    if (0 <= Period && Period < TB)
                        acceleration = agS*Importance*(1 + Period/TB*(p/e - 1));

                    else if (Period >= TB && Period < TC)
                        acceleration = agS*Importance*p/e;

                    else if (Period >= TC && Period < TD)
                        acceleration = agS*Importance*p/e*(TC/Period);

                    else
                        acceleration = agS*Importance*p/e*(TC/Period)*(TD/Period);

                    break;
                }
                case SeismicDirection.W:
                {
                    e = qw;
                    // The vertical ordinate comes only from the Spectrum_W curve, and TBv, TCv,
                    // TDv and p play no part in it. Each call overwrites the agSvert field with
                    // the value read.
                    agSvert = Spectrum_W.Y(Period); //normalized
                    acceleration = agSvert*Importance/e;
                    break;
                }
                // Directions other than U, V and W return 0.
                default:
                    break;
            }

            return acceleration;
        }

        #endregion

        /// <summary>
        /// Copies the seismic spectrum and returns the cloned instance
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            // Spectrum_W is cloned rather than shared.
            SRS_NPR9998_2018 srs = new SRS_NPR9998_2018();
            srs.agS = agS;
            srs.agSvert = agSvert;
            srs.Importance = Importance;
            srs.p = p;
            srs.qu = qu;
            srs.qv = qv;
            srs.qw = qw;
            srs.TB = TB;
            srs.TC = TC;
            srs.TD = TD;
            srs.TBv = TBv;
            srs.TCv = TCv;
            srs.TDv = TDv;
            srs.Spectrum_W = Spectrum_W == null ? null : (CustomFunction) Spectrum_W.Clone();
            return CopySettingsTo(srs);
        }
    }
}
