using System;


namespace DiamondsLibrary.FEM.Soil
{
    /// <summary>
    /// Information about consolidation settlements
    /// </summary>
   public interface IConsolidationParameters : ICloneable
    {
       /// <summary>
       /// Inherits ICloneable, so every implementation must also supply Clone.
       /// </summary>
       double DetermineSettlement(double thick, double Sigma0, double SigmaMax, double DeltaSigma, double Sigma0Min);
    }
}
