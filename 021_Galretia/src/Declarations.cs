using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

// Enums, delegates, interfaces and small records that the 021 files use and no file declares,
// written from their callers.
namespace GalreTia
{
    /// <summary>Which end of a line a measurement refers to.</summary>
    public enum ELinePosition : byte { eBegin, eEnd }

    /// <summary>Profile family of the thermal (intumescent coating) tables.</summary>
    public enum EThermalTablesProfileType : byte { Standard, ttptI, ttptRHS, ttptCHS, ColumnPlate, FlangePlate }

    /// <summary>How a material's thermal conductivity is given.</summary>
    public enum EConductivityType : byte { tcNone, tcValue, tcTemperatureFunction, tcCustomTables, tcCustomSteel2008, tcCustomCastIron, tcCustomEC4Part12, tcCustomEC4Part12High,
        ctEN1992_2004_1_2_3_1_Upper, ctEN1992_2004_1_2_3_1_Lower, ctEN1992_2004_1_2_3_1_Average, ctEN1993_1_2_2005, ctEN1993_1_2_2005_2, ctCustomFunction, ctNone = tcNone }

    /// <summary>How a material's specific heat capacity is given.</summary>
    public enum ECapacityType : byte { hcNone, ctEN1992_2004_1_2_3_2_T, ctEN1992_2004_1_2_3_2_ConstantSpecific, ctEN1992_2004_1_2_3_2_ConstantVolume, ctEN1993_1_2_2005, ctEN1993_1_2_2005_2, ctCustomFunction, ctNone = hcNone }

    /// <summary>Timber design code of the old material files (stored as a number).</summary>
    public enum ETimberNorm : byte { tnNone, tnEC5 }

    /// <summary>National annex of the timber design code (stored as a number).</summary>
    public enum ETimberAnnex : byte { taNone }

    /// <summary>Horizontal and vertical alignment of a formula part.</summary>
    public enum THorAlign : byte { ehLeft, ehCenter, ehRight }
    public enum TVertAlign : byte { evTop, evCenter, evBottom }

    /// <summary>Produces a translated text.</summary>
    public interface ITranslator { string Translate(); }

    /// <summary>Receives a translated text.</summary>
    public interface ITranslationSetter { void SetTranslation(string Value); }

    /// <summary>Asks the host whether a licence is enabled; handled says whether the answer counts.</summary>
    public delegate bool DFetchLicense(string index, ref bool handled);

    /// <summary>Finds the ID of a material from its old name code.</summary>
    public delegate Guid DNameToID(string code);

    /// <summary>Says whether a material standard is implemented.</summary>
    public delegate bool DelegateStandardImplemented(GalreTia.UBSM.General.Standards standard);

    /// <summary>Compares two update names: greater than zero when the first is the newer.</summary>
    public delegate int TCheckNewerUpdate(string a, string b);

    /// <summary>A list of error texts, read 1-based as the error box shows them.</summary>
    public class TErrorList
    {
        readonly List<string> errors = new List<string>();
        public void PushError(string error) => errors.Add(error);
        public void Clear() => errors.Clear();
        public int Count() => errors.Count;
        public string GetError(int index) => errors[index - 1];
        public bool ThereAreErrors => errors.Count > 0;
    }

    /// <summary>
    /// Translates by reading the static string property named propname of a class (for example
    /// TBDTaalBox.Group), so the text follows the class's current language.
    /// </summary>
    public class TClassPropertyTranslator : ITranslator
    {
        readonly string propname;
        readonly Borland.Delphi.__na21253d601aa31a4612b438b owner;
        public TClassPropertyTranslator(string propname, Borland.Delphi.__na21253d601aa31a4612b438b owner)
        {
            this.propname = propname;
            this.owner = owner;
        }
        public string Translate() =>
            (string)owner.InstanceType.GetProperty(propname, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static).GetValue(null);
    }

    /// <summary>Reads a strength item from a NativeXml node, as the IXMLNode overload does.</summary>
    public abstract partial class TStrengthItem
    {
        public abstract void ReadFromXMLFile(TXmlNode ParentObject);
    }

    /// <summary>A function y(x) given by its data.</summary>
    public interface IXYFunction { double GetValue(double x); void SetData(TFunctionData data); }

    /// <summary>Names and units of the axes of a function.</summary>
    public interface IAxisProperties
    {
        string GetName(Galretia.TAxisType axis);
        Galretia.EUnitType GetUnits(Galretia.TAxisType axis);
    }

    /// <summary>Glyph metrics of an outline font (wglUseFontOutlines).</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TGlyphMetricsFloat { public float gmfBlackBoxX, gmfBlackBoxY, gmfptGlyphOriginX, gmfptGlyphOriginY, gmfCellIncX, gmfCellIncY; }

    /// <summary>One entry of wglSwapMultipleBuffers.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct _WGLSWAP { public int hdc; public uint uiFlags; }

}

namespace Galretia
{
    /// <summary>The property asked of a section that it does not know.</summary>
    public class TPropertyNotFoundEventArgs : EventArgs
    {
        public readonly string PropertyName;
        public TPropertyNotFoundEventArgs(string PropertyName) { this.PropertyName = PropertyName; }
    }
}

namespace GalreTia.Units
{
    /// <summary>Start and close delimiters of a tag kind, reversed for reading backwards.</summary>
    public struct TTagDelimiters { public string FStart; public string FClose; }
}

namespace GalreTia
{
    /// <summary>
    /// The conflicts of one import into the database (materials, parametric, custom or variable
    /// sections) and the items on both sides of each conflict, as TImportManager reads them.
    /// </summary>
    public interface IImportItems
    {
        System.Collections.ArrayList GetAllConflicts();
        GalreTia.Gateway.Client.ConflictType GetConflictType(object conflict);
        object GetExistingItem(object conflict);
        object GetConflictingItem(object conflict);
        void ResolveConflict(object conflict, GalreTia.Gateway.Client.ConflictSolution solution);
        GalreTia.Gateway.Client.ConflictSolution DefaultSolution();
        string GetItemName();
        Guid GetID(object item);
        int GetVersion(object item);
        string GetName(object item);
        DateTime GetDateTime(object item);
        bool GetIsReadOnly(object item);
    }
}

// Classes that hand themselves to TObjectHelper as Delphi TObjects.
namespace GalreTia
{
    public partial class TUBSMThermalTools
    {
        /// <summary>The thicknesses read from the intumescent coating tables (-1 where a table gives none).</summary>
        internal struct bm { public double[] ThicknessArray; }
    }

    public partial class TCubicSplinePart : Borland.Delphi.TObject { }
    public partial class TCubicSpline : Borland.Delphi.TObject { }
}

namespace GalreTia.Calculations
{
    public partial class StainlessSteelCalculations : Borland.Delphi.TObject { }
}

namespace Galretia
{
    public partial class TTranslator : Borland.Delphi.TObject { }
}
