/*
 * Groups static unit classes whose static constructors force a fixed list of other units' class
 * constructors to run before their own empty Initialize is called. Section also maps a section
 * type to the parameter names used for its flange thickness, height, web thickness and width,
 * returning false when the type has none. DatabaseItem keeps one shared gateway model and a
 * version counter that rises under a writer lock each time a loaded database collection changes.
 * SetItemModel must run first, because it creates the lock and subscribes the handler that wires
 * up the collection events.
 */
using System;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl.Units;
using GalreTia.Units;
using Galretia.Units;

namespace GalreTia
{
	namespace UBSM
	{
		namespace Units
		{
			/// <summary>
			/// Holds no data; its static constructor only sets the order in which the listed units
			/// are initialized.
			/// </summary>
			public sealed class IO
			{
				/// <summary>
				/// Empty on purpose: calling it from outside first forces the static constructor
				/// below to finish, so the call serves as a way to trigger initialization.
				/// </summary>
				public static void Initialize()
				{
				}
				
				private static class TypeReferences
				{
					private static TUBSMIO TUBSMIO;
				}
				
				static IO()
				{
					// When the type named is this class itself, the runtime sees its initializer
					// already running on this thread and does not start it again. Each later line
					// runs that unit's static constructor at most once.
					RuntimeHelpers.RunClassConstructor(typeof(IO).TypeHandle);
					RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
					RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.XmlDoc).TypeHandle);
					RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.XmlIntf).TypeHandle);
					RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.CustomSection).TypeHandle);
					RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
					RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StrUtils).TypeHandle);
					RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.GeneralTools).TypeHandle);
					RuntimeHelpers.RunClassConstructor(typeof(XML).TypeHandle);
					RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.ParametricSection).TypeHandle);
					RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.DatabaseItem).TypeHandle);
					RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.Section).TypeHandle);
					RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.Material).TypeHandle);
					RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.NativeXml).TypeHandle);
					RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.VariableSection).TypeHandle);
					// Comes after every dependency above, so any code added to Initialize can rely
					// on those units being initialized.
					Initialize();
				}
			}
		}
	}
	
	namespace Units
	{
		/// <summary>
		/// Like IO, exists to set initialization order; its list includes IO and Section, whose own
		/// list includes SectionIO again.
		/// </summary>
		public sealed class SectionIO
		{
			public static void Initialize()
			{
			}
			
			private static class TypeReferences
			{
				private static TSectionProperty TSectionProperty;
				private static ROldSectionName ROldSectionName;
				private static ESectionLegacyItems ESectionLegacyItems;
				private static TSectionConcreteCover TSectionConcreteCover;
				private static ELinePosition ELinePosition;
				private static ROldMeasurement ROldMeasurement;
				private static DNameToID DNameToID;
				private static TOldSection TOldSection;
				private static TOldSUSection TOldSUSection;
				private static TSectionIO TSectionIO;
			}
			
			/// <summary>
			/// Section and SectionIO each trigger the other. Whichever starts first on a thread is
			/// not restarted when the other reaches it, so the other runs to its end and the first
			/// one finishes last.
			/// </summary>
			static SectionIO()
			{
				RuntimeHelpers.RunClassConstructor(typeof(SectionIO).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.XmlIntf).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.NativeXml).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.Section).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.CustomSection).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.Material).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.DefinitionType).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.ConcreteCover).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.DatabaseItem).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.DatabaseConnection).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StrUtils).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Db).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.XmlDoc).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.SectionTools).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.GeneralTools).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.KnownGUIDS).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.ParametricSection).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.VariableSection).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(GalreTia.UBSM.Units.IO).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.GlobalVariables).TypeHandle);
				Initialize();
			}
		}
	}
}

namespace Galretia
{
	namespace Units
	{
		public sealed class Section
		{
			/// <summary>
			/// Compile-time constant; its value is copied into every caller at build time, so
			/// changing it needs those callers rebuilt.
			/// </summary>
			public const byte prec = 30;

			/// <summary>
			/// With reading set false and writing set true, code branching on these two flags takes
			/// different sides for loading and for saving a section library.
			/// </summary>
			public const bool ReadSectionLibraryWithNativeXML = false;

			public const bool WriteSectionLibraryWithNativeXML = true;

			public static void Initialize()
			{
			}
			
			private static class TypeReferences
			{
				private static doublexy[] TListPolygoon;
				private static TPolygoonInfo TPolygoonInfo;
				private static ESheetingType ESheetingType;
				private static ESectionProperties ESectionProperties;
				private static ESectionType ESectionType;
				private static ESectionType[] ArrayOfESectionType;
				private static TIntersectionData TIntersectionData;
				private static ESectionCalculationOption ESectionCalculationOption;
				private static TElasticYZStatus TElasticYZStatus;
				private static TPlasticYZStatus TPlasticYZStatus;
				private static TElasticUVStatus TElasticUVStatus;
				private static TPlasticUVStatus TPlasticUVStatus;
				private static TSectionCalculationStatus TSectionCalculationStatus;
				private static EReinforcement EReinforcement;
				private static TSectionGeometryOverview TSectionGeometryOverview;
				private static TSection TSection;
				private static DSectionPainter DSectionPainter;
			}
			
			/// <summary>
			/// Runs a longer dependency list than the other units, including SectionIO, which runs
			/// Section again; that repeated call does not restart this constructor.
			/// </summary>
			static Section()
			{
				RuntimeHelpers.RunClassConstructor(typeof(Section).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(AdvList).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(DefinitionType).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.NativeXml).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.XmlIntf).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(Material).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.DatabaseConnection).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(GalreTia.UBSM.Units.Common).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.BasicUnits).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.DatabaseItem).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(XMLForm).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.XmlDoc).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Math).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(MathTools).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.SectionTools).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.GeneralTools).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Db).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.TypInfo).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StrUtils).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(Language.Units.Language).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.Dlg_ErrorBox).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(GalreTia.UBSM.Units.XML).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.KnownGUIDS).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.SectionIO).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Types).TypeHandle);
				Initialize();
			}
			
			/// <summary>
			/// Gives the name of the flange thickness parameter for a section type and reports
			/// whether the type has one. The caller's f is only overwritten on success. Example:
			/// Channel returns true with f set to "tf", L returns true with "t", and SolidZ returns
			/// false with f left as passed in.
			/// </summary>
			public static bool GetSectionFlangeThickness(ESectionType sectionType, ref string f)
			{
				bool result;
				result = true;
				switch (sectionType)
				{
					case ESectionType.T:
					case ESectionType.SymmetricI:
					case ESectionType.Channel:
					case ESectionType.RectangularHollow:
					case ESectionType.RoundedRectangularHollow:
					case ESectionType.SlopedT:
					{
						f = "tf";
						break;
					}
					case ESectionType.L:
					{
						f = "t";
						break;
					}
					// These named cases share the default branch, so listing them changes nothing;
					// any type not matched above also returns false.
					case ESectionType.UnequalI:
					case ESectionType.SolidZ:
					case ESectionType.SolidCircular:
					case ESectionType.TriangularHollow:
					case ESectionType.S:
					case ESectionType.AsymmetricI:
					case ESectionType.LippedZ:
					case ESectionType.C:
					case ESectionType.SolidSymmetricQuadrilateral:
					default:
					{
						result = false;
						break;
					}
				}
				return result;
			}
			
			/// <summary>
			/// Every type except None and NotSupported has a height parameter. h is set to "H"
			/// before the check, so even a false result leaves "H" in the caller's variable.
			/// </summary>
			public static bool GetSectionHeight(ESectionType sectionType, ref string h)
			{
				bool result;
				result = true;
				h = "H";
				if (sectionType == ESectionType.None || sectionType == ESectionType.NotSupported)
				{
					result = false;
				}
				return result;
			}
			
			/// <summary>
			/// Picks the web thickness name: "tw" for I, T, channel and hollow shapes, "t" for
			/// thin-walled shapes such as L, C, Sigma and U. Example: CircularHollow returns true
			/// with "tw" although GetSectionFlangeThickness returns false for it. Any other type
			/// returns false and we is left unchanged.
			/// </summary>
			public static bool GetSectionWebThickness(ESectionType sectionType, ref string we)
			{
				bool result;
				result = true;
				switch (sectionType)
				{
					case ESectionType.T:
					case ESectionType.SymmetricI:
					case ESectionType.UnequalI:
					case ESectionType.SolidZ:
					case ESectionType.Channel:
					case ESectionType.RectangularHollow:
					case ESectionType.CircularHollow:
					case ESectionType.TriangularHollow:
					case ESectionType.RoundedRectangularHollow:
					case ESectionType.AsymmetricI:
					case ESectionType.OctagonalHollow:
					{
						we = "tw";
						break;
					}
					case ESectionType.L:
					case ESectionType.S:
					case ESectionType.Sigma:
					case ESectionType.LippedZ:
					case ESectionType.C:
					case ESectionType.LippedC:
					case ESectionType.DoubleLippedC:
					case ESectionType.U:
					case ESectionType.LippedSigma:
					{
						we = "t";
						break;
					}
					default:
					{
						result = false;
						break;
					}
				}
				return result;
			}
			
			/// <summary>
			/// Gives the width parameter name. Solid rectangular, T, I, L, channel, rectangular
			/// hollow, S, C and sloped T use "B". Example: SolidCircular returns true with wi set
			/// to "H", the same name GetSectionHeight gives, so width and height resolve to one
			/// parameter for those shapes.
			/// </summary>
			public static bool GetSectionWidth(ESectionType sectionType, ref string wi)
			{
				bool result;
				result = true;
				switch (sectionType)
				{
					case ESectionType.SolidRectangular:
					case ESectionType.T:
					case ESectionType.SymmetricI:
					case ESectionType.L:
					case ESectionType.Channel:
					case ESectionType.RectangularHollow:
					case ESectionType.RoundedRectangularHollow:
					case ESectionType.S:
					case ESectionType.C:
					case ESectionType.SlopedT:
					{
						wi = "B";
						break;
					}
					case ESectionType.SolidCircular:
					case ESectionType.CircularHollow:
					case ESectionType.TriangularHollow:
					case ESectionType.OctagonalHollow:
					{
						wi = "H";
						break;
					}
					// None and any type not listed return false and leave wi unchanged.
					case ESectionType.None:
					default:
					{
						result = false;
						break;
					}
				}
				return result;
			}
		}
	}
}

namespace GalreTia
{
	namespace Units
	{
		public sealed class DatabaseItem
		{
			public static void Initialize()
			{
			}
			
			/// <summary>
			/// Set only by SetItemModel; the handlers below read it, so they need SetItemModel to
			/// have run first.
			/// </summary>
			internal static GalreTia.Gateway.Client.Delphi.Model GlobalModel;
			/// <summary>
			/// Created by SetItemModel together with the counter reset. Writers hold it while
			/// changing TDatabaseItem.FDatabaseVersionIndex.
			/// </summary>
			internal static System.Threading.ReaderWriterLock dbItemLock;
			
			private static class TypeReferences
			{
				private static IDatabaseItem IDatabaseItem;
				private static TDatabaseItem TDatabaseItem;
			}
			
			static DatabaseItem()
			{
				RuntimeHelpers.RunClassConstructor(typeof(DatabaseItem).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.DefinitionType).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.Section).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.Material).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.VariableSection).TypeHandle);
				Initialize();
			}
			
			/// <summary>
			/// Bumps the shared database version once per collection change, whatever the change.
			/// Example: a version of 4 becomes 5 after one change event, so anything holding 4 can
			/// detect the change. AcquireWriterLock waits up to 30000 ms and throws on timeout;
			/// because it is called before the try, a failed acquire never reaches the release in
			/// finally.
			/// </summary>
			internal static void GatewayCollectionChanged(object sender, GalreTia.Gateway.Client.NotifyCollectionChangedEventArgs e)
			{
				dbItemLock.AcquireWriterLock(30000);
				try
				{
					TDatabaseItem.FDatabaseVersionIndex++;
				}
				finally
				{
					dbItemLock.ReleaseWriterLock();
				}
			}
			
			/// <summary>
			/// Hooks GatewayCollectionChanged onto each database's Items once the model reports
			/// that database as loaded. Each matching notification adds one more subscription, so
			/// if a loaded flag is reported true twice, every later change to that collection bumps
			/// the version twice.
			/// </summary>
			internal static void GatewayPropertyChanged(object Sender, System.ComponentModel.PropertyChangedEventArgs e)
			{
				if (e.PropertyName == "ParametricSectionsLoaded" && GlobalModel.ParametricSectionsLoaded)
				{
					GlobalModel.ParametricSectionDatabase.Items.CollectionChanged += new GalreTia.Gateway.Client.NotifyCollectionChangedEventHandler(GatewayCollectionChanged);
				}
				if (e.PropertyName == "CustomSectionsLoaded" && GlobalModel.CustomSectionsLoaded)
				{
					GlobalModel.CustomSectionDatabase.Items.CollectionChanged += new GalreTia.Gateway.Client.NotifyCollectionChangedEventHandler(GatewayCollectionChanged);
				}
				if (e.PropertyName == "VariableSectionsLoaded" && GlobalModel.VariableSectionsLoaded)
				{
					GlobalModel.VariableSectionDatabase.Items.CollectionChanged += new GalreTia.Gateway.Client.NotifyCollectionChangedEventHandler(GatewayCollectionChanged);
				}
				if (e.PropertyName == "MaterialsLoaded" && GlobalModel.MaterialsLoaded)
				{
					GlobalModel.MaterialDatabase.Items.CollectionChanged += new GalreTia.Gateway.Client.NotifyCollectionChangedEventHandler(GatewayCollectionChanged);
				}
			}
			
			/// <summary>
			/// Must run before any gateway event reaches this class. It resets the version to 0,
			/// creates a fresh lock, stores the model and subscribes to its property changes.
			/// Calling it again replaces the lock and starts counting from 0 for the new model.
			/// </summary>
			public static void SetItemModel(GalreTia.Gateway.Client.Delphi.Model model)
			{
				TDatabaseItem.FDatabaseVersionIndex = 0;
				dbItemLock = new System.Threading.ReaderWriterLock();
				GlobalModel = model;
				GlobalModel.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(GatewayPropertyChanged);
			}
		}
	}
}
