/*
 * Translates a connection from the exchange interface into a simple shear connection and reports
 * its worst usage ratio. ExtractData sorts the bars by type code, picks the front angle cleat or
 * connecting tee attached to a column-type bar, and fills FConnection through the inherited
 * extraction helpers. Calculate calls ExtractData, which replaces FConnection each time. It then
 * runs every load combination of the first column-type bar through FConnection and keeps the
 * largest usage ratio.
 */
using Borland.Delphi;
using System;
using System.Collections;
using AISC_CommonClasses;
using AISC_SSC;
using Galretia.PowerConnect;
using Galretia.Units;
using AISC_Exchange_Common_SSC_FMC;
using Enumerators;
using PCDecl.Basic;

namespace AISC_Exchange_SSC
{
    [TUnitName("AISC_Exchange_SSC")]
    public class TExchange_SSC : AISC_Exchange_Common_SSC_FMC.TExchange_Common_SSC_FMC
    {
        /// <summary>
        /// Bar type codes compared with Get_BarType; 1 and 2 are handled together, as are 3 and 5,
        /// and any other code is ignored.
        /// </summary>
        private const int kSectionTypeColumn = 1;
        private const int kSectionTypeVirtualColumn = 2;
        private const int kSectionTypeBeam = 3;
        private const int kSectionTypeFoundationBeam = 5;
        /// <summary>
        /// Position value that marks an element as attached on the front face.
        /// </summary>
        private const int kFront = 0;

        public TExchange_SSC(ArrayList matList, ArrayList sectionList) : base(matList, sectionList)
        {
        }

        #region ' Integration functions '

        protected internal override bool ExtractData(TDLL_Connection ExcConnection)
        {
            TDLL_Bar Bar1;
            TDLL_Bar Bar2;
            TDLL_AngleCleat Cleat;
            TDLL_ConnectingTee ConnectingTee;
            TDLL_Element Element;
            Bar1 = null;
            Bar2 = null;
            bool result = false;
            FConnection = new TSimpleShearConnection();
            Cleat = null;
            ConnectingTee = null;
            // Bars are indexed from zero; if several bars share a type group, the last one seen is
            // kept.
            for (int i = 0; i <= ExcConnection.Get_NumberOfBars() - 1; i++)
            {
                switch (ExcConnection.Get_Bar(i).Get_BarType())
                {
                    case kSectionTypeBeam:
                    case kSectionTypeFoundationBeam:
                        {
                            Bar2 = ExcConnection.Get_Bar(i);
                            break;
                        }
                    case kSectionTypeColumn:
                    case kSectionTypeVirtualColumn:
                        {
                            Bar1 = ExcConnection.Get_Bar(i);
                            int elementCount = Bar1.GetNumberOfConnectedElements();
                            // Connected elements are indexed from 1 to elementCount inclusive; a
                            // later front cleat or tee overwrites an earlier one.
                            for (int j = 1; j <= elementCount; j++)
                            {
                                Element = Bar1.GetConnectedElement(j);
                                if (Element.Get_Position() == kFront)
                                {
                                    if (Element is TDLL_AngleCleat)
                                    {
                                        Cleat = (TDLL_AngleCleat) Element;
                                    }
                                    else if (Element is TDLL_ConnectingTee)
                                    {
                                        ConnectingTee = (TDLL_ConnectingTee) Element;
                                    }
                                }
                            }

                            break;
                        }
                }
            }

            ExtractCopedBeam(Bar1);
            ExtractColumn(Bar2);
            // A cleat takes precedence, so the tee is used only when no front cleat was found.
            if (Cleat != null)
            {
                ExtractWebAngle(Bar1, Bar2, Cleat);
            }
            else
            {
                ExtractWebTee(Bar1, Bar2, ConnectingTee);
            }

            // The same option is set on both bolt groups of the stub so they are checked
            // consistently.
            if (ExcConnection.UseAxialShearInteraction)
            {
                ((TSteelElement) FConnection.WebConnectingStub.FrontalGroup)
                    .CalculationOptions = TCalculationOptions.kAxialLocalForceRotation;
                ((TSteelElement) FConnection.WebConnectingStub.LateralGroup)
                    .CalculationOptions = TCalculationOptions.kAxialLocalForceRotation;
            }

            // Geometry is built only after all parts are extracted, because it depends on them.
            FConnection.SetUpGeometricEntities();
            result = true;
            return result;
        }

        public override double Calculate(TDLL_Connection ExcConnection, int SubCodeIndex)
        {
            TDLL_Bar Bar1;
            double Angle, Axial, Shear;

            // Stays -1 when there are no bars or no combinations, which tells the caller that
            // nothing was checked.
            double result = -1;

            if ((ExcConnection.Get_NumberOfBars() > 0) && ExtractData(ExcConnection))
            {
                Bar1 = null;
                for (var i = 0; i <= ExcConnection.Get_NumberOfBars() - 1; i++)
                {
                    // The break inside the switch exits only the switch, so this check stops the
                    // loop at the first column-type bar.
                    if (Bar1 != null)
                        break;
                    switch (ExcConnection.Get_Bar(i).Get_BarType())
                    {
                        case kSectionTypeColumn:
                        case kSectionTypeVirtualColumn:
                            {
                                Bar1 = ExcConnection.Get_Bar(i);
                                break;
                            }
                    }
                }
                int combinationCount = Bar1.GetNumberOfCombinations();
                // Combinations are indexed from 1; forces are read in kN and converted to kips.
                for (var i = 1; i <= combinationCount; i++)
                {
                    Axial = UnitConversion.KNToKip(Bar1.GetN(i, false));
                    Shear = UnitConversion.KNToKip(Bar1.GetV(i, false));
                    // Angle2 is measured from pi/2, so a bar with Angle2 of pi gives an Angle of
                    // pi/2.
                    Angle = Bar1.Get_Angle2() - Math.PI / 2;
                    // Rotates the axial and shear pair by Angle, using CalcCos and CalcSin, into
                    // the two force components passed to the stub.
                    FConnection.WebConnectingStub.SetForce(Axial * MathTools.CalcCos(Angle) - Shear * MathTools.CalcSin(Angle), Shear * MathTools.CalcCos(Angle) + Axial * MathTools.CalcSin(Angle));
                    FConnection.WebConnectingStub.TakesNormalForce = true;
                    // Sub-code 1 selects calculation mode 1; any other value selects mode 2.
                    if (SubCodeIndex == 1)
                        FConnection.Calculate(1);
                    else
                        FConnection.Calculate(2);
                    // Keeps the largest ratio over all combinations, so the result is the
                    // governing one.
                    result = Math.Max(result, FConnection.MostCriticalCheck.UsageRatio());
                }
            }

            return result;
        }
        #endregion
    }
}
