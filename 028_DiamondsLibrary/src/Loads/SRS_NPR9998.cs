using System;

namespace DiamondsLibrary.Loads
{
    /// <summary>
    /// A continuous seismic spectrum, in accordance with NPR 9998. Allows to support 2 or 3 directions.
    /// </summary>
    [Serializable]
    public class SRS_NPR9998 : SeismicResponseSpectrum
    {
        /// <summary>
        /// Average acceptional acceleration of the predominant group of periods supporting a low dissipation.
        /// </summary>
        public double agr; //average acceptional acceleration of the predominant group of periods supporting a low dissipation

        /// <summary>
        /// Importance factor of the structure in a flexible non-concrete
        /// </summary>
        public double Kag;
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
        /// Ground acceleration acceptional in rock
        /// </summary>
        public double Ss;
        /// <summary>
        /// Ground acceleration by shock in rock
        /// </summary>
        public double S1;
        /// <summary>
        /// Acceleration zoom function due to soil
        /// </summary>
        public double Fa;
        /// <summary>
        /// Velocity zoom function due to soil
        /// </summary>
        public double Fv;
        //annex 4
        /// <summary>
        /// Ss*Fa
        /// </summary>
        public double Sms;
        /// <summary>
        /// S1*Fv
        /// </summary>
        public double Sm1;
        /// <summary>
        /// Period of the induction transition into acceleration of vertical spectrum
        /// </summary>
        public double TBv;
        /// <summary>
        /// Period of the acceleration transition into speed of vertical spectrum
        /// </summary>
        public double TCv;
        /// <summary>
        /// Soil conditions
        /// </summary>
        public int SoilConditions;

        /// <summary>
        /// Default constructor
        /// </summary>
        public SRS_NPR9998()
        {
            // Every numeric field starts at 0. ResponseSpectrum divides by TB, TBv and the
            // structure factor of the requested direction, so these must be set before it is
            // called.
            Props = new SeismicProperties();
            SuperpositionMethod = ModalSuperposition.SQR;
        }

        /// <summary>
        /// Seismic norm instance
        /// </summary>
        public override SeismicNorm Norm { get { return SeismicNorm.NPR9998; } }

        #region Methods

        /// <summary>
        /// The ordinate of the elastic response spectrum for the given period and along the specified direction. Normalized coefficient
        /// </summary>
        /// <param name="Period">The period</param>
        /// <param name="SeismicDirection">The seismic direction</param>
        /// <param name="Parameters"></param>
        /// <returns></returns>
        public override double ResponseSpectrum(double Period, SeismicDirection SeismicDirection, params double[] Parameters)
        {
            double acceleration = 0;
            double e = 0;

            // U and V share one horizontal formula and differ only in the structure factor. W uses
            // its own vertical parameters, and any other direction returns 0.
            switch (SeismicDirection)
            {
                case SeismicDirection.U:
                case SeismicDirection.V:
                { 
                        
                    if (SeismicDirection == SeismicDirection.U)
                        e = qu;

                    if (SeismicDirection == SeismicDirection.V)
                        e = qv;

                    //soil condition S1: rock, S2: type of soil identified by TB, S3: type of soil identified by TB and TC
                    if (SoilConditions == 2)
                    {
                        // Horizontal branch for SoilConditions 2 is a linear ramp from agr*Kag at
                        // period 0 to the plateau agr*Kag*2.2/e at TB, then decay by (TC/T)^1.75.
                        // For agr = 0.2, Kag = 1 and e = 1.5 the plateau is 0.293, and at T = 2*TC
                        // it falls to 0.293*0.297 = 0.087. Periods below 0 pass neither of the
                        // first two tests and land in the decay formula.
                        if (Period >= 0 && Period < TB)
                            acceleration = agr * Kag * (1 + (Period / TB) * ((2.2 / e) - 1));
                        else if (Period >= TB && Period < TC)
                            acceleration = agr * Kag * 2.2 / e;
                        else
                            acceleration = agr * Kag * 2.2 / e * Math.Pow((TC / Period), 1.75);
                    }
                    else
                    {
                        // Every SoilConditions value other than 2 uses Sms and Sm1 as stored, and
                        // they are not derived from Ss, Fa, S1 or Fv here. The ramp runs from
                        // Sms/3 at period 0 to Sms/e at TB, so the curve is continuous there. With
                        // Sms = 0.6 and e = 2 it rises from 0.2 to 0.3.
                        if (Period >= 0 && Period < TB)
                            acceleration = Sms / 3 * (1 + (Period / TB) * ((3 / e) - 1));
                        else if (Period >= TB && Period < TC)
                            acceleration = Sms / e;
                        else
                            acceleration = Sm1 / Period / e;

                        // The 1.5 factor is applied after the branch choice, so it scales every
                        // period range. Values other than 2 and 3 get no factor.
                        if (SoilConditions == 3)
                            acceleration = 1.5 * acceleration;
                    }
                    break;
                }
                case SeismicDirection.W:
                {
                    e = qw;

                    // The vertical spectrum ignores SoilConditions and uses TBv, TCv, the 2.75
                    // plateau factor and a 1.2 decay exponent.
                    if (Period >= 0 && Period < TBv)
                        acceleration = agr * Kag * (1 + (Period / TBv) * ((2.75 / e) - 1));
                    else if (Period >= TBv && Period < TCv)
                        acceleration = agr * Kag * 2.75 / e;
                    else
                        acceleration = agr * Kag * 2.75 / e * Math.Pow((TCv / Period), 1.2);
                    break;
                }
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
            SRS_NPR9998 srs = new SRS_NPR9998();
            srs.agr = agr;
            srs.Kag = Kag;
            srs.qu = qu;
            srs.qv = qv;
            srs.qw = qw;
            srs.TB = TB;
            srs.TC = TC;
            srs.Ss = Ss;
            srs.S1 = S1;
            srs.Fa = Fa;
            srs.Fv = Fv;
            srs.Sms = Sms;
            srs.Sm1 = Sm1;
            srs.TBv = TBv;
            srs.TCv = TCv;
            srs.SoilConditions = SoilConditions;
            return CopySettingsTo(srs);
        }
    }
}
