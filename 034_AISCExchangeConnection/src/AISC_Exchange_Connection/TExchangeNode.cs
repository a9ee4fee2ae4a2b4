/*
 * Works out an AISC usage rate for each connection of a node and returns the largest.
 * CalculateNode acts only when the node's priority standard is AISC. It installs a new toolbox as
 * the global one, clones the node's material and section lists, and builds one calculator per
 * connection kind, all sharing those clones. Each connection is routed by its numeric type code,
 * and code 700 is split further by GetConnectionType, which inspects the elements on the
 * connection's bars. Each rate is written back to that connection's results.
 */
using Borland.Vcl;
using Borland.Vcl.Units;
using Galretia.PowerConnect;
using Galretia.Units;
using AISC_Exchange_SSC.Units;
using AISC_Exchange_SSC_SinglePlate.Units;
using AISC_Exchange_SSC_WebEndPlate.Units;
using Math = System.Math;

namespace AISC_Exchange_Connection {

public partial class TExchangeNode
{
    /// <summary>
    /// Scans the bars in order and stops at the first connected element whose runtime type name
    /// marks a known shear kind. It returns Unknown if no element does.
    /// </summary>
    internal static Enumerators.EConnectionType GetConnectionType(TDLL_Connection ExcConnection)
    {
        Enumerators.EConnectionType result = Enumerators.EConnectionType.Unknown;
        string s;
        TDLL_Element Ele;
        int i, j;
        for (i = 0; (i <= ExcConnection.Get_NumberOfBars() - 1) && (result == Enumerators.EConnectionType.Unknown); i++)
        {
            // Connected elements are read from index 1 up to their count, while bars start at
            // index 0.
            for (j = 1; (j <= ExcConnection.Get_Bar(i).GetNumberOfConnectedElements()) && (result == Enumerators.EConnectionType.Unknown); j++)
            {
                Ele = ExcConnection.Get_Bar(i).GetConnectedElement(j);
                s = GeneralTools.ToUpperCase(Ele.GetType().Name);
                // Angle cleats and connecting tees count only at position 0, while the other two
                // kinds count at any position. For example, an angle cleat at position 1 is
                // skipped, and a later fin plate then yields FinPlate.
                if ((s == GeneralTools.ToUpperCase("TDLL_AngleCleat")) && (Ele.Get_Position() == 0))
                    result = Enumerators.EConnectionType.LateralTorquilFreeConnection;
                else if ((s == GeneralTools.ToUpperCase("TDLL_ConnectingTee")) && (Ele.Get_Position() == 0))
                    result = Enumerators.EConnectionType.ConnectngTeeAtColumn;
                else if (s == GeneralTools.ToUpperCase("TDLL_FlexibleEndPlate"))
                    result = Enumerators.EConnectionType.FlexibleEndPlate;
                else if (s == GeneralTools.ToUpperCase("TDLL_FinPlate"))
                    result = Enumerators.EConnectionType.FinPlate;
            }
        }
        return result;
    }

    public static double CalculateNode(TDLL_Node ExcNode)
    {
        double result;
        // -1 is returned when the standard is not AISC or when the node has no connections.
        result = -1;
        try
        {
            if (ExcNode.Get_PriorityStandard() == GalreTia.UBSM.General.Standards.AISC)
            {
                // Replaced on every AISC call, before any calculator is built.
                ToolboxInterface.Units.ToolboxInterface.GlobalToolbox = new AISC_Exchange_Tools.TToolbox();
                int Method = 1;
                System.Collections.ArrayList MaterialL, SectionL;

                // All seven calculators below share these clones; the node's own lists are not
                // passed to them.
                MaterialL = (System.Collections.ArrayList)ExcNode.MaterialList.Clone();
                SectionL = (System.Collections.ArrayList)ExcNode.SectionList.Clone();
                AISC_Exchange_FRM_EndPlate.TExchange_FRM_EndPlate FRM_Conn =
                    new AISC_Exchange_FRM_EndPlate.TExchange_FRM_EndPlate(MaterialL, SectionL);
                AISC_Exchange_FRM_WeldedBeam.TExchange_FRM_WeldedBeam FMW_Conn =
                    new AISC_Exchange_FRM_WeldedBeam.TExchange_FRM_WeldedBeam(MaterialL, SectionL);
                AISC_Exchange_FMC_BeamSplice.TExchange_FMC_BeamSplice BSP_Conn =
                    new AISC_Exchange_FMC_BeamSplice.TExchange_FMC_BeamSplice(MaterialL, SectionL);
                AISC_Exchange_FMC.TExchange_FMC FMC_Conn =
                    new AISC_Exchange_FMC.TExchange_FMC(MaterialL, SectionL);
                AISC_Exchange_SSC.TExchange_SSC SCS_Conn =
                    new AISC_Exchange_SSC.TExchange_SSC(MaterialL, SectionL);
                AISC_Exchange_SSC_SinglePlate.TExchange_SSC_SinglePlate SCS2_Conn =
                    new AISC_Exchange_SSC_SinglePlate.TExchange_SSC_SinglePlate(MaterialL, SectionL);
                AISC_Exchange_SSC_WebEndPlate.TExchange_SSC_WebEndPlate SCS3_Conn =
                    new AISC_Exchange_SSC_WebEndPlate.TExchange_SSC_WebEndPlate(MaterialL, SectionL);
                int i;
                // With no connections, stop is -1 and the loop body never runs.
                int stop = ExcNode.GetNumberOfConnection() - 1;
                for ( i = 0; i <= stop; i++ )
                {
                    // A code that matches no case, such as 150 or 800, leaves -1, and that value
                    // is still stored on the connection.
                    double rate = -1;

                    if (ExcNode.GetConnection(i).Get_ConnectionType() < 300)
                    {
                        switch (ExcNode.GetConnection(i).Get_ConnectionType())
                        {
                            case 100:
                                rate = FRM_Conn.Calculate(ExcNode.GetConnection(i), Method);
                                break;
                            case 200:
                                rate = FMW_Conn.Calculate(ExcNode.GetConnection(i), Method);
                                break;
                        }
                    }
                    else if (ExcNode.GetConnection(i).Get_ConnectionType() < 700)
                    {
                        switch (ExcNode.GetConnection(i).Get_ConnectionType())
                        {
                            case 300:
                                rate = FMC_Conn.Calculate(ExcNode.GetConnection(i), Method);
                                break;
                            case 500:
                                rate = BSP_Conn.Calculate(ExcNode.GetConnection(i), Method);
                                break;
                        }
                    }
                    else if (ExcNode.GetConnection(i).Get_ConnectionType() == 700)
                    {

                        // Unknown and the angle cleat and connecting tee kinds all fall through to
                        // the default calculator.
                        switch (GetConnectionType(ExcNode.GetConnection(i)))
                        {
                            case Enumerators.EConnectionType.FlexibleEndPlate:
                                rate = SCS3_Conn.Calculate(ExcNode.GetConnection(i), Method);
                                break;
                            case Enumerators.EConnectionType.FinPlate:
                                rate = SCS2_Conn.Calculate(ExcNode.GetConnection(i), Method);
                                break;
                            default:
                                rate = SCS_Conn.Calculate(ExcNode.GetConnection(i), Method);
                                break;
                        }
                    }
                    // Each connection stores its own rate, while result keeps the running maximum.
                    // For example, rates 0.8 then 0.5 store 0.8 and 0.5 and return 0.8.
                    result = Math.Max(result, rate);
                    ExcNode.GetConnection(i).Get_Results().UsageRate = rate;
                }
            }
        }
        catch(System.Exception E)
        {
            // Any exception is shown in an error box. Connections already processed keep their
            // stored rates, and the maximum reached so far is returned.
            GalreTia.Units.Dlg_ErrorBox.ErrorBox.Show(E, "");
        }
        return result;
    }
}
}
