// Static instances of the Delphi metaclasses (class references) of 024, which their static constructors
// set: each metaclass keeps its one instance under the name its constructor assigns.
namespace Dlg_ConnectionStatus
{
	public partial class TConnectionStatusForm
	{
		public partial class MetaTConnectionStatusForm
		{
			/// <summary>
			/// Public and not readonly, with no initializer, so it is null until assigned; one
			/// static field serves the whole program, so every reader gets whatever object is
			/// stored here, and a reassignment replaces it for all of them at once.
			/// </summary>
			public static MetaTConnectionStatusForm Instance;
		}
	}
}
namespace Dlg_FunctionEditor
{
	public partial class TFunctionEditorForm
	{
		public partial class MetaTFunctionEditorForm
		{
			public static MetaTFunctionEditorForm Instance;
		}
	}
}
namespace Dlg_ListBoxSelection
{
	public partial class TListBoxSelection
	{
		public partial class MetaTListBoxSelection
		{
			public static MetaTListBoxSelection Instance;
		}
	}
}
namespace Dlg_Login
{
	public partial class TLoginForm
	{
		public partial class MetaTLoginForm
		{
			public static MetaTLoginForm Instance;
		}
	}
}
namespace FenbeBex
{
	public partial class TImportSectionLibrary
	{
		public partial class MetaTImportSectionLibrary
		{
			public static MetaTImportSectionLibrary Instance;
		}
	}
	public partial class TLib
	{
		public partial class MetaTLib
		{
			public static MetaTLib Instance;
		}
	}
	public partial class TLibOp
	{
		public partial class MetaTLibOp
		{
			public static MetaTLibOp Instance;
		}
	}
	public partial class TLibOpTools
	{
		public partial class MetaTLibOpTools
		{
			/// <summary>
			/// TLibOpTools's bt derives from MetaTLibOpTools and inherits this field; it holds
			/// whatever object is assigned to it, not necessarily a bt.
			/// </summary>
			public static MetaTLibOpTools Instance;
		}
	}
	public partial class TLibrarySectionTools
	{
		public partial class MetaTLibrarySectionTools
		{
			public static MetaTLibrarySectionTools Instance;
		}
	}
	public partial class TMeasurementMatrix
	{
		public partial class MetaTMeasurementMatrix
		{
			public static MetaTMeasurementMatrix Instance;
		}
	}
	public partial class TTemporaryDBItemManager
	{
		public partial class ew
		{
			/// <summary>
			/// TTemporaryDBItemManager.TMetaClass derives from ew and inherits this field; because
			/// the field is typed ew, it can hold either an ew or a TMetaClass.
			/// </summary>
			public static ew mz;
		}
	}
}
namespace FenbeBex.GUI
{
	public partial class TExtComboBox
	{
		public partial class em
		{
			public static em mn;
		}
	}
	public partial class TFilterAdvancedPanelItem
	{
		public partial class ed
		{
			public static ed me;
		}
	}
	public partial class TFilterBitmapItem
	{
		public partial class dv
		{
			public static dv lw;
		}
	}
	public partial class TFilterFlowPanelDrawer
	{
		public partial class dx
		{
			/// <summary>
			/// Read once, when TFilterFlowPanelDrawer.Defaults.Instance is built; that Instance
			/// keeps what this field held then, and a later assignment here does not reach it.
			/// </summary>
			public static dx ly;
		}
	}
	public partial class TFilterMenuItemDrawer
	{
		public partial class eh
		{
			public static eh mi;
		}
	}
	public partial class TFilterNodeCheckListBoxDrawer
	{
		public partial class dz
		{
			/// <summary>
			/// As with dx.ly, TFilterNodeCheckListBoxDrawer.Defaults.Instance takes this value
			/// once, when that Defaults class is first used, so it must be assigned before then to
			/// count.
			/// </summary>
			public static dz ma;
		}
	}
	public partial class TFilterNodeCheckListItem
	{
		public partial class ea
		{
			public static ea mb;
		}
	}
	public partial class TFilterNodeFlowPanelItem
	{
		public partial class dy
		{
			public static dy lz;
		}
	}
	public partial class TFilterPopupMenuItem
	{
		public partial class eg
		{
			public static eg mh;
		}
	}
	public partial class TFlowPanelItemsDrawer
	{
		public partial class dn
		{
			public static dn lp;
		}
	}
	public partial class TLibraryCombobox
	{
		public partial class en
		{
			public static en mo;
		}
	}
	public partial class TListBoxItemsSelectionFrame
	{
		public partial class MetaTListBoxItemsSelectionFrame
		{
			public static MetaTListBoxItemsSelectionFrame Instance;
		}
	}
	public partial class TMaterialTypeFilterBitmapDrawer
	{
		public partial class eb
		{
			/// <summary>
			/// TMaterialTypeFilterBitmapDrawer.Defaults.Instance likewise captures this value once;
			/// TSectionTypeFilterBitmapDrawer and TFilterNodeAdvancedPanelDrawer instead pass their
			/// own types and read no field of this kind.
			/// </summary>
			public static eb mc;
		}
	}
	public partial class TMaterialTypeFilterBitmapItem
	{
		public partial class ec
		{
			public static ec md;
		}
	}
	public partial class TOriginFilterBitmapDrawer
	{
		public partial class ef
		{
			public static ef mg;
		}
	}
	public partial class TOriginFilterBitmapItem
	{
		public partial class ee
		{
			public static ee mf;
		}
	}
	public partial class TSectionOverviewFrame
	{
		public partial class MetaTSectionOverviewFrame
		{
			public static MetaTSectionOverviewFrame Instance;
		}
	}
	public partial class TSectionOverviewFrameDrawer
	{
		public partial class MetaTSectionOverviewFrameDrawer
		{
			/// <summary>
			/// TVisualisationCheck derives from this class, so both it and this field convert
			/// through the operator below; that operator maps null to null and otherwise builds a
			/// new TFilterDrawer on each conversion, so converting the same reference twice gives
			/// two wrappers.
			/// </summary>
			public static MetaTSectionOverviewFrameDrawer Instance;
			/// <summary>The reference where a filter drawer is asked for (the visualisation drawer of the library dialogs).</summary>
			public static implicit operator Galretia.TItemDrawer.TFilterDrawer(MetaTSectionOverviewFrameDrawer reference) => reference == null ? null : new Galretia.TItemDrawer.TFilterDrawer(reference);
		}
	}
	public partial class TSectionShapeComboBox
	{
		public partial class el
		{
			public static el mm;
		}
	}
	public partial class TSectionTypeFilterBitmapItem
	{
		public partial class dw
		{
			public static dw lx;
		}
	}
	public partial class TSystemStatusFrame
	{
		public partial class eq
		{
			public static eq mr;
		}
	}
}
namespace FenbeBex.View
{
	public partial class TDiamondsSplashForm
	{
		public partial class eu
		{
			/// <summary>
			/// Each of the three splash forms here holds its metaclass in a field of this kind;
			/// none of the three has an initializer, so each is null until assigned.
			/// </summary>
			public static eu mv;
		}
	}
	public partial class TPowerConnectSplashForm
	{
		public partial class ev
		{
			public static ev mw;
		}
	}
	public partial class TSplashForm
	{
		public partial class et
		{
			public static et mu;
		}
	}
}
namespace FenbeBex.ViewModel
{
	public partial class TBasicLibrarySelectionViewModel
	{
		public partial class MetaTBasicLibrarySelectionViewModel
		{
			public static MetaTBasicLibrarySelectionViewModel Instance;
		}
	}
	public partial class TDynamicListSelectionViewModel
	{
		public partial class ep
		{
			public static ep mq;
		}
	}
	public partial class TImportMaterialManager
	{
		public partial class MetaTImportMaterialManager
		{
			public static MetaTImportMaterialManager Instance;
		}
	}
	public partial class TImportSectionManager
	{
		public partial class MetaTImportSectionManager
		{
			public static MetaTImportSectionManager Instance;
		}
	}
	public partial class TItemSetNotifier
	{
		public partial class MetaTItemSetNotifier
		{
			public static MetaTItemSetNotifier Instance;
		}
	}
	public partial class TLocalSectionSelectionViewModel
	{
		public partial class ek
		{
			public static ek ml;
		}
	}
	public partial class TMaterialLibraryViewModel
	{
		public partial class MetaTMaterialLibraryViewModel
		{
			public static MetaTMaterialLibraryViewModel Instance;
		}
	}
	public partial class TMaterialSelectionViewModel
	{
		public partial class MetaTMaterialSelectionViewModel
		{
			public static MetaTMaterialSelectionViewModel Instance;
		}
	}
	public partial class TSectionLibraryViewModel
	{
		public partial class MetaTSectionLibraryViewModel
		{
			public static MetaTSectionLibraryViewModel Instance;
		}
	}
	public partial class TSectionSelectionViewModel
	{
		public partial class MetaTSectionSelectionViewModel
		{
			public static MetaTSectionSelectionViewModel Instance;
		}
	}
	public partial class TSplashViewModel
	{
		public partial class es
		{
			public static es mt;
		}
	}
	public partial class TSplashViewModelBasic
	{
		public partial class er
		{
			/// <summary>
			/// TSplashViewModelBasic.MetaTSplashViewModelBasic derives from er and inherits this
			/// field, which stays typed er.
			/// </summary>
			public static er ms;
		}
	}
	public partial class TStaticListSelectionViewModel
	{
		public partial class eo
		{
			public static eo mp;
		}
	}
	public partial class TTestImportDatabaseItems
	{
		public partial class MetaTTestImportDatabaseItems
		{
			/// <summary>
			/// TTestImportDatabaseItems keeps its metaclass instance the same way: one shared
			/// static field that starts out null and changes only by assignment.
			/// </summary>
			public static MetaTTestImportDatabaseItems Instance;
		}
	}
}
namespace Frm_LoginStatus
{
	public partial class TLoginStatusFrame
	{
		public partial class MetaTLoginStatusFrame
		{
			public static MetaTLoginStatusFrame Instance;
		}
	}
}
namespace Frm_ThermalProperties
{
	public partial class TThermalPropertiesFrame
	{
		public partial class MetaTThermalPropertiesFrame
		{
			public static MetaTThermalPropertiesFrame Instance;
		}
	}
}
namespace ImportLibrary
{
	public partial class TImportLibrary
	{
		public partial class MetaTImportLibrary
		{
			/// <summary>
			/// ImportLibrary's bv derives from this class and keeps its own instance in bv.kb,
			/// built when bv is first initialized; this field is a different static and holds
			/// whatever is assigned to it.
			/// </summary>
			public static MetaTImportLibrary Instance;
		}
	}
}
namespace ItemSetItemList
{
	public partial class TEditableItemSetItemList
	{
		public partial class MetaTEditableItemSetItemList
		{
			public static MetaTEditableItemSetItemList Instance;
		}
	}
	public partial class TItemSetItemList
	{
		public partial class MetaTItemSetItemList
		{
			/// <summary>
			/// TItemSetItemList.bx derives from this class and inherits this one field.
			/// </summary>
			public static MetaTItemSetItemList Instance;
		}
	}
}
