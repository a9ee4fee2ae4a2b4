// The singletons the metaclasses of these forms and frames keep their instance in (their static
// constructors fill them): declared here, under the names the code uses.
namespace Dlg_CatchAValue { public partial class TCatchAValueForm { public new partial class bz { public static bz hi; } } }
namespace Frm_CustomFunction { public partial class TCustomFunctionFrame { public new partial class bw { public static bw hg; } } }
namespace Frm_CustomSpectrum { public partial class TCustomSpectrumFrame { public new partial class bx { public static bx hh; } } }
namespace Frm_SeismicNPR9998 { public partial class TSeismicNPR9998Frame { public new partial class ca { public static ca hj; } } }
namespace Frm_SeismicNPR9998_2018 { public partial class TSeismicNPR9998_2018Frame { public new partial class cc { public static cc hk; } } }
namespace Frm_SeismicSI413 { public partial class TSeismicSI413Frame { public new partial class bv { public static bv hf; } } }
// VCLExtra's combo helper names its class (a plain class) by its metaclass in its class procedure.
namespace VCLExtra { public partial class TComboboxExtra { public partial class bc : Borland.Delphi.TMetaclass { public static readonly bc Instance = new bc(); public bc() { FInstanceTypeHandle = typeof(TComboboxExtra).TypeHandle; } } } }
