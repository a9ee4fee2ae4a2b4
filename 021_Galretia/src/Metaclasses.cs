// Metaclasses (Delphi class references) of 021's classes under every name the code uses; the names
// of one class convert into each other, and a class's metaclass derives from its parent's.
using Borland.Delphi;
using GalreTia;
using Galretia;

namespace GalreTia
{
	public partial class ELicenses
	{
		public partial class MetaClass : Borland.Delphi.TMetaclass { public MetaClass() { FInstanceTypeHandle = typeof(ELicenses).TypeHandle; } public static readonly MetaClass Instance = new MetaClass(); }
	}
	public partial class EMaterialLegacyItems
	{
		public partial class gg : Borland.Delphi.TMetaclass { public gg() { FInstanceTypeHandle = typeof(EMaterialLegacyItems).TypeHandle; } public static readonly gg Instance = new gg(); }
	}
	public partial class TApplicationLauncher
	{
		public partial class iv : Borland.Delphi.TMetaclass { public iv() { FInstanceTypeHandle = typeof(TApplicationLauncher).TypeHandle; } public static readonly iv Instance = new iv(); }
	}
	public partial class TBasicUnits
	{
		public partial class et : Borland.Delphi.TMetaclass { public et() { FInstanceTypeHandle = typeof(TBasicUnits).TypeHandle; } public static readonly et Instance = new et(); public static et re => Instance; public static et mu => Instance; }
		public partial class MetaClass : Borland.Delphi.TMetaclass { public MetaClass() { FInstanceTypeHandle = typeof(TBasicUnits).TypeHandle; } public static readonly MetaClass Instance = new MetaClass(); public static implicit operator et(MetaClass x) => x == null ? null : et.Instance; }
	}
	public partial class TErrorbox
	{
		public partial class gf : Borland.Delphi.TMetaclass { public gf() { FInstanceTypeHandle = typeof(TErrorbox).TypeHandle; } public static readonly gf Instance = new gf(); }
	}
	public partial class TGalreTiaSteelParameters
	{
		public partial class _TClass : Borland.Delphi.TMetaclass { public _TClass() { FInstanceTypeHandle = typeof(TGalreTiaSteelParameters).TypeHandle; } public static readonly _TClass Instance = new _TClass(); public static implicit operator Meta(_TClass x) => x == null ? null : Meta.Instance; }
		public partial class Meta : Borland.Delphi.TMetaclass { public Meta() { FInstanceTypeHandle = typeof(TGalreTiaSteelParameters).TypeHandle; } public static readonly Meta Instance = new Meta(); public static implicit operator _TClass(Meta x) => x == null ? null : _TClass.Instance; }
	}
	public partial class THelpManager
	{
		public partial class iw : Borland.Delphi.TMetaclass { public iw() { FInstanceTypeHandle = typeof(THelpManager).TypeHandle; } public static readonly iw Instance = new iw(); }
	}
	public partial class TIOTools
	{
		public partial class io : Borland.Delphi.TMetaclass { public io() { FInstanceTypeHandle = typeof(TIOTools).TypeHandle; } public static readonly io Instance = new io(); }
	}
	public partial class TOldSection
	{
		public partial class MetaClass : Borland.Delphi.TMetaclass { public MetaClass() { FInstanceTypeHandle = typeof(TOldSection).TypeHandle; } public static readonly MetaClass Instance = new MetaClass(); public static implicit operator hu(MetaClass x) => x == null ? null : hu.Instance; }
		public partial class hu : Borland.Delphi.TMetaclass { public hu() { FInstanceTypeHandle = typeof(TOldSection).TypeHandle; } public static readonly hu Instance = new hu(); public static hu ui => Instance; public static implicit operator MetaClass(hu x) => x == null ? null : MetaClass.Instance; }
	}
	internal partial class TSectionComparer
	{
		public partial class im : Borland.Delphi.TMetaclass { public im() { FInstanceTypeHandle = typeof(TSectionComparer).TypeHandle; } public static readonly im Instance = new im(); }
	}
	public partial class TStrengthItem
	{
		public partial class gi : Borland.Delphi.TMetaclass { public gi() { FInstanceTypeHandle = typeof(TStrengthItem).TypeHandle; } public static readonly gi Instance = new gi(); }
	}
	public partial class TThermalProperties
	{
		public partial class hj : Borland.Delphi.TMetaclass { public hj() { FInstanceTypeHandle = typeof(TThermalProperties).TypeHandle; } public static readonly hj Instance = new hj(); }
	}
	public partial class ESectionGUIDS
	{
		public partial class MetaClass : Borland.Delphi.TMetaclass { public MetaClass() { FInstanceTypeHandle = typeof(ESectionGUIDS).TypeHandle; } public static readonly MetaClass Instance = new MetaClass(); }
	}
	public partial class EMaterialGUIDS
	{
		public partial class MetaEMaterialGUIDS : Borland.Delphi.TMetaclass { public MetaEMaterialGUIDS() { FInstanceTypeHandle = typeof(EMaterialGUIDS).TypeHandle; } public static readonly MetaEMaterialGUIDS Instance = new MetaEMaterialGUIDS(); }
		public partial class MetaClass : Borland.Delphi.TMetaclass { public MetaClass() { FInstanceTypeHandle = typeof(EMaterialGUIDS).TypeHandle; } public static readonly MetaClass Instance = new MetaClass(); public static implicit operator MetaEMaterialGUIDS(MetaClass x) => x == null ? null : MetaEMaterialGUIDS.Instance; }
	}
	public partial class TCubicSpline
	{
		public partial class TCubicSplineClass : Borland.Delphi.TMetaclass { public TCubicSplineClass() { FInstanceTypeHandle = typeof(TCubicSpline).TypeHandle; } public static readonly TCubicSplineClass Instance = new TCubicSplineClass(); }
	}
	public partial class TCubicSplinePart
	{
		public partial class TCubicSplinePartClass : Borland.Delphi.TMetaclass { public TCubicSplinePartClass() { FInstanceTypeHandle = typeof(TCubicSplinePart).TypeHandle; } public static readonly TCubicSplinePartClass Instance = new TCubicSplinePartClass(); }
	}
	public partial class TCultureSettings
	{
		public partial class Meta : Borland.Delphi.TMetaclass { public Meta() { FInstanceTypeHandle = typeof(TCultureSettings).TypeHandle; } public static readonly Meta Instance = new Meta(); }
	}
	public partial class TGlobalVariables
	{
		public partial class Meta : Borland.Delphi.TMetaclass { public Meta() { FInstanceTypeHandle = typeof(TGlobalVariables).TypeHandle; } public static readonly Meta Instance = new Meta(); }
		public partial class es : Borland.Delphi.TMetaclass { public es() { FInstanceTypeHandle = typeof(TGlobalVariables).TypeHandle; } public static readonly es Instance = new es(); public static es rd => Instance; public static implicit operator Meta(es x) => x == null ? null : Meta.Instance; }
	}
	public partial class TMaterialIO
	{
		public partial class hf : Borland.Delphi.TMetaclass { public hf() { FInstanceTypeHandle = typeof(TMaterialIO).TypeHandle; } public static readonly hf Instance = new hf(); }
	}
	public partial class TPrinterTools
	{
		public partial class MetaTPrinterTools : Borland.Delphi.TMetaclass { public MetaTPrinterTools() { FInstanceTypeHandle = typeof(TPrinterTools).TypeHandle; } public static readonly MetaTPrinterTools Instance = new MetaTPrinterTools(); }
	}
	public partial class TTranslation
	{
		public partial class Meta : Borland.Delphi.TMetaclass { public Meta() { FInstanceTypeHandle = typeof(TTranslation).TypeHandle; } public static readonly Meta Instance = new Meta(); }
	}
	public partial class TUBSMThermalTools
	{
		public partial class hm : Borland.Delphi.TMetaclass { public hm() { FInstanceTypeHandle = typeof(TUBSMThermalTools).TypeHandle; } public static readonly hm Instance = new hm(); }
	}
	public partial class TDatabaseItem
	{
		public partial class gn : Borland.Delphi.TMetaclass { public gn() { FInstanceTypeHandle = typeof(TDatabaseItem).TypeHandle; } public static readonly gn Instance = new gn(); public static gn sx => Instance; }
	}
	public partial class TCustomSection
	{
		public partial class gy : Galretia.TSection.go { public gy() { FInstanceTypeHandle = typeof(TCustomSection).TypeHandle; } public static readonly gy Instance = new gy(); }
	}
	public partial class TParametricSection
	{
		public partial class MetaClass : Galretia.TSection.go { public MetaClass() { FInstanceTypeHandle = typeof(TParametricSection).TypeHandle; } public static readonly MetaClass Instance = new MetaClass(); }
	}
	public partial class TImportManager
	{
		public partial class il : Borland.Delphi.TMetaclass { public il() { FInstanceTypeHandle = typeof(TImportManager).TypeHandle; } public static readonly il Instance = new il(); }
	}
	public partial class TSectionLibraryOperations
	{
		public partial class ic : Borland.Delphi.TMetaclass { public ic() { FInstanceTypeHandle = typeof(TSectionLibraryOperations).TypeHandle; } public static readonly ic Instance = new ic(); }
	}
	public partial class ESectionLegacyItems
	{
		public partial class hs : Borland.Delphi.TMetaclass { public hs() { FInstanceTypeHandle = typeof(ESectionLegacyItems).TypeHandle; } public static readonly hs Instance = new hs(); }
	}
	public partial class TMatFilter
	{
		public partial class MetaClass : Borland.Delphi.TMetaclass { public MetaClass() { FInstanceTypeHandle = typeof(TMatFilter).TypeHandle; } public static readonly MetaClass Instance = new MetaClass(); }
	}
	public partial class TOldSUSection
	{
		public partial class hv : Borland.Delphi.TMetaclass { public hv() { FInstanceTypeHandle = typeof(TOldSUSection).TypeHandle; } public static readonly hv Instance = new hv(); }
	}
}

namespace GalreTia.Calculations
{
	public partial class StainlessSteelCalculations
	{
		public partial class StainlessSteelCalculationsClass : Borland.Delphi.TMetaclass { public StainlessSteelCalculationsClass() { FInstanceTypeHandle = typeof(StainlessSteelCalculations).TypeHandle; } public static readonly StainlessSteelCalculationsClass Instance = new StainlessSteelCalculationsClass(); }
	}
}

namespace GalreTia.MVVM
{
	public partial class TMVVMTools
	{
		public partial class ft : Borland.Delphi.TMetaclass { public ft() { FInstanceTypeHandle = typeof(TMVVMTools).TypeHandle; } public static readonly ft Instance = new ft(); }
	}
}

namespace GalreTia.Material
{
	public partial class TMaterialReporter
	{
		public partial class ip : Borland.Delphi.TMetaclass { public ip() { FInstanceTypeHandle = typeof(TMaterialReporter).TypeHandle; } public static readonly ip Instance = new ip(); }
	}
}

namespace GalreTia.UBSM
{
	public partial class TUBSMIO
	{
		public partial class hr : Borland.Delphi.TMetaclass { public hr() { FInstanceTypeHandle = typeof(TUBSMIO).TypeHandle; } public static readonly hr Instance = new hr(); public static hr uf => Instance; }
	}
	public partial class TUBSMXMLGenerator
	{
		public partial class ha : Borland.Delphi.TMetaclass { public ha() { FInstanceTypeHandle = typeof(TUBSMXMLGenerator).TypeHandle; } public static readonly ha Instance = new ha(); public static ha tk => Instance; public static implicit operator MetaTUBSMXMLGenerator(ha x) => x == null ? null : MetaTUBSMXMLGenerator.Instance; public static implicit operator MetaClass(ha x) => x == null ? null : MetaClass.Instance; }
		public partial class MetaTUBSMXMLGenerator : Borland.Delphi.TMetaclass { public MetaTUBSMXMLGenerator() { FInstanceTypeHandle = typeof(TUBSMXMLGenerator).TypeHandle; } public static readonly MetaTUBSMXMLGenerator Instance = new MetaTUBSMXMLGenerator(); public static implicit operator ha(MetaTUBSMXMLGenerator x) => x == null ? null : ha.Instance; public static implicit operator MetaClass(MetaTUBSMXMLGenerator x) => x == null ? null : MetaClass.Instance; }
		public partial class MetaClass : Borland.Delphi.TMetaclass { public MetaClass() { FInstanceTypeHandle = typeof(TUBSMXMLGenerator).TypeHandle; } public static readonly MetaClass Instance = new MetaClass(); public static implicit operator ha(MetaClass x) => x == null ? null : ha.Instance; public static implicit operator MetaTUBSMXMLGenerator(MetaClass x) => x == null ? null : MetaTUBSMXMLGenerator.Instance; }
	}
	public partial class TCommonUBSM
	{
		public partial class fq : Borland.Delphi.TMetaclass { public fq() { FInstanceTypeHandle = typeof(TCommonUBSM).TypeHandle; } public static readonly fq Instance = new fq(); public static fq sb => Instance; }
		public partial class MetaClass : Borland.Delphi.TMetaclass { public MetaClass() { FInstanceTypeHandle = typeof(TCommonUBSM).TypeHandle; } public static readonly MetaClass Instance = new MetaClass(); public static implicit operator fq(MetaClass x) => x == null ? null : fq.Instance; }
	}
	public partial class TUBSMSectionTools
	{
		public partial class fs : GalreTia.UBSM.TCommonUBSM.fq { public fs() { FInstanceTypeHandle = typeof(TUBSMSectionTools).TypeHandle; } public static readonly fs Instance = new fs(); }
	}
}

namespace Galretia
{
	public partial class DoubleSorter
	{
		public partial class MetaClass : Borland.Delphi.TMetaclass { public MetaClass() { FInstanceTypeHandle = typeof(DoubleSorter).TypeHandle; } public static readonly MetaClass Instance = new MetaClass(); }
	}
	public partial class GraphicClass
	{
		public partial class MetaClass : Borland.Delphi.TMetaclass { public MetaClass() { FInstanceTypeHandle = typeof(GraphicClass).TypeHandle; } public static readonly MetaClass Instance = new MetaClass(); }
	}
	public partial class MenuItemSorter
	{
		public partial class MetaClass : Borland.Delphi.TMetaclass { public MetaClass() { FInstanceTypeHandle = typeof(MenuItemSorter).TypeHandle; } public static readonly MetaClass Instance = new MetaClass(); }
	}
	public partial class TAdvancedScript
	{
		public partial class MetaClass : Borland.Delphi.TMetaclass { public MetaClass() { FInstanceTypeHandle = typeof(TAdvancedScript).TypeHandle; } public static readonly MetaClass Instance = new MetaClass(); public static implicit operator eu(MetaClass x) => x == null ? null : eu.Instance; }
		public partial class eu : Borland.Delphi.TMetaclass { public eu() { FInstanceTypeHandle = typeof(TAdvancedScript).TypeHandle; } public static readonly eu Instance = new eu(); public static eu rf => Instance; public static implicit operator MetaClass(eu x) => x == null ? null : MetaClass.Instance; }
	}
	public partial class EMaterialProperties
	{
		public partial class hd : Borland.Delphi.TMetaclass { public hd() { FInstanceTypeHandle = typeof(EMaterialProperties).TypeHandle; } public static readonly hd Instance = new hd(); }
	}
	public partial class ESectionProperties
	{
		public partial class gz : Borland.Delphi.TMetaclass { public gz() { FInstanceTypeHandle = typeof(ESectionProperties).TypeHandle; } public static readonly gz Instance = new gz(); public static gz tj => Instance; }
	}
	public partial class TBDTaalBox
	{
		public partial class Meta : Borland.Delphi.TMetaclass { public Meta() { FInstanceTypeHandle = typeof(TBDTaalBox).TypeHandle; } public static readonly Meta Instance = new Meta(); public static implicit operator eq(Meta x) => x == null ? null : eq.Instance; public static implicit operator MetaTBDTaalBox(Meta x) => x == null ? null : MetaTBDTaalBox.Instance; public static implicit operator MetaClass(Meta x) => x == null ? null : MetaClass.Instance; }
		public partial class eq : Borland.Delphi.TMetaclass { public eq() { FInstanceTypeHandle = typeof(TBDTaalBox).TypeHandle; } public static readonly eq Instance = new eq(); public static eq ra => Instance; public static implicit operator Meta(eq x) => x == null ? null : Meta.Instance; public static implicit operator MetaTBDTaalBox(eq x) => x == null ? null : MetaTBDTaalBox.Instance; public static implicit operator MetaClass(eq x) => x == null ? null : MetaClass.Instance; }
		public partial class MetaTBDTaalBox : Borland.Delphi.TMetaclass { public MetaTBDTaalBox() { FInstanceTypeHandle = typeof(TBDTaalBox).TypeHandle; } public static readonly MetaTBDTaalBox Instance = new MetaTBDTaalBox(); public static implicit operator Meta(MetaTBDTaalBox x) => x == null ? null : Meta.Instance; public static implicit operator eq(MetaTBDTaalBox x) => x == null ? null : eq.Instance; public static implicit operator MetaClass(MetaTBDTaalBox x) => x == null ? null : MetaClass.Instance; }
		public partial class MetaClass : Borland.Delphi.TMetaclass { public MetaClass() { FInstanceTypeHandle = typeof(TBDTaalBox).TypeHandle; } public static readonly MetaClass Instance = new MetaClass(); public static implicit operator Meta(MetaClass x) => x == null ? null : Meta.Instance; public static implicit operator eq(MetaClass x) => x == null ? null : eq.Instance; public static implicit operator MetaTBDTaalBox(MetaClass x) => x == null ? null : MetaTBDTaalBox.Instance; }
	}
	public partial class TSection
	{
		public partial class go : TDatabaseItem.gn { public go() { FInstanceTypeHandle = typeof(TSection).TypeHandle; } public static readonly go Instance = new go(); public static go sy => Instance; }
	}
	public partial class TSectionGeometryOverview
	{
		public partial class MetaClass : Borland.Delphi.TMetaclass { public MetaClass() { FInstanceTypeHandle = typeof(TSectionGeometryOverview).TypeHandle; } public static readonly MetaClass Instance = new MetaClass(); }
	}
	public partial class TTranslator
	{
		public partial class TTranslatorClass : Borland.Delphi.TMetaclass { public TTranslatorClass() { FInstanceTypeHandle = typeof(TTranslator).TypeHandle; } public static readonly TTranslatorClass Instance = new TTranslatorClass(); }
	}
	public partial class TMaterial
	{
		public partial class gm : TDatabaseItem.gn { public gm() { FInstanceTypeHandle = typeof(TMaterial).TypeHandle; } public static readonly gm Instance = new gm(); public static gm sw => Instance; }
	}
}
