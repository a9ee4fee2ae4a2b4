/*
 * Defines, for the library, view-model, tool and form classes, a nested metaclass object that can
 * create instances of the outer class and places it in a chain of parent metaclasses. Each
 * metaclass's static constructor builds its Instance and then forces the outer class's static
 * constructor to run. Each instance constructor stores the outer type's handle in
 * FInstanceTypeHandle, and where a parent metaclass exists it stores that parent's Instance in
 * FClassParent, so metaclasses link upward. The __n44d8890f883820620ec58307 methods, and on forms
 * __n031d950c2947446590b0e203, pass their arguments to a matching constructor and return the new
 * object typed as Object; those for abstract classes return null. One metaclass also builds an
 * overview frame for an item and reports which item types it accepts.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Borland.Vcl;
using GalreTia;
using GalreTia.Gateway.Client.Delphi;
using GalreTia.Gateway.Contracts.Remoting;

namespace FenbeBex
{
  using String = System.String;
  using Object = System.Object;

  public partial class TLibOp : IDisposable
  {
    [ComVisible(false)]
    [CLSCompliant(false)]
    public partial class MetaTLibOp : Borland.Delphi.__na21253d601aa31a4612b438b
    {
      /// <summary>
      /// Builds a TLibOp from the model, the settings and the wait flag; waitForStart is false when
      /// omitted, and the result comes back as Object, so callers cast it to TLibOp themselves.
      /// </summary>
      public virtual Object __n44d8890f883820620ec58307(Model GM, TLibOpSettings libOpPaths, bool waitForStart = false)
      {
        return new TLibOp(GM, libOpPaths, waitForStart);
      }



      /// <summary>
      /// Ties this metaclass to the runtime type TLibOp; this constructor assigns no FClassParent,
      /// so TLibOp has no parent metaclass set here.
      /// </summary>
      public MetaTLibOp()
      {
        FInstanceTypeHandle = typeof(TLibOp).TypeHandle;
      }

      /// <summary>
      /// Runs once, before MetaTLibOp is first used: it first stores the shared Instance and only
      /// then prepares TLibOp itself.
      /// </summary>
      static MetaTLibOp()
      {
        MetaTLibOp.Instance = new MetaTLibOp();
        // Running TLibOp's static constructor here means that touching the metaclass also
        // initialises the class it describes, even before any TLibOp exists; if that constructor
        // has already run, the call does nothing.
        RuntimeHelpers.RunClassConstructor(typeof(TLibOp).TypeHandle);
      }
    }


  }
}

namespace FenbeBex.ViewModel
{
  using ArrayList = System.Collections.ArrayList;
  using Model = GalreTia.Gateway.Client.Delphi.Model;
  using String = System.String;
  using Object = System.Object;
  using Guid = System.Guid;

  public partial class TSectionLibraryViewModel : TSectionSelectionViewModel, ILibraryViewModel, IEditableList, IBasicItemList, ILibrarySelectionViewModel
  {
    [ComVisible(false)]
    [CLSCompliant(false)]
    public partial class MetaTSectionLibraryViewModel : TSectionSelectionViewModel.MetaTSectionSelectionViewModel
    {
      /// <summary>
      /// This is a separate five-argument overload with no useAliases flag, not an override of the
      /// inherited six-argument factory, so it is reached only when the call is made through a
      /// MetaTSectionLibraryViewModel reference or one of its descendants.
      /// </summary>
      public virtual Object __n44d8890f883820620ec58307(Model model, String settingsPath, ArrayList programFilters, ArrayList userFilters, Guid selected)
      {
        return new TSectionLibraryViewModel(model, settingsPath, programFilters, userFilters, selected);
      }



      /// <summary>
      /// Following FClassParent from here leads to MetaTSectionSelectionViewModel and, through that
      /// one's constructor, on to MetaTBasicLibrarySelectionViewModel, so the chain has three
      /// levels.
      /// </summary>
      public MetaTSectionLibraryViewModel()
      {
        FInstanceTypeHandle = typeof(TSectionLibraryViewModel).TypeHandle;
        FClassParent = TSectionSelectionViewModel.MetaTSectionSelectionViewModel.Instance;
      }

      /// <summary>
      /// Instance is assigned before RunClassConstructor, so TSectionLibraryViewModel's static
      /// constructor, which runs during that call on the same thread, already sees
      /// MetaTSectionLibraryViewModel.Instance set.
      /// </summary>
      static MetaTSectionLibraryViewModel()
      {
        MetaTSectionLibraryViewModel.Instance = new MetaTSectionLibraryViewModel();
        RuntimeHelpers.RunClassConstructor(typeof(TSectionLibraryViewModel).TypeHandle);
      }
    }


  }

  public abstract partial class TSectionSelectionViewModel : TBasicLibrarySelectionViewModel
  {
    [ComVisible(false)]
    [CLSCompliant(false)]
    public partial class MetaTSectionSelectionViewModel : TBasicLibrarySelectionViewModel.MetaTBasicLibrarySelectionViewModel
    {
      /// <summary>
      /// TSectionSelectionViewModel is abstract, so this factory builds nothing and returns null;
      /// when useAliases is left out it is true, but it has no effect on the result.
      /// </summary>
      public virtual Object __n44d8890f883820620ec58307(Model model, String settingsPath, ArrayList programFilters, ArrayList userFilters, Guid selected, bool useAliases = true)
      {
        return default(Object);
      }

      /// <summary>
      /// Overrides the seven-argument factory of the root library-selection metaclass and also
      /// yields null, so at this level the settingsLibrary variant creates nothing either.
      /// </summary>
      public override Object __n44d8890f883820620ec58307(Model model, String settingsLibrary, String settingsPath, ArrayList programFilters, ArrayList userFilters, Guid selected, bool useAliases = true)
      {
        return default(Object);
      }



      /// <summary>
      /// The parent is the basic library-selection metaclass, whose constructor sets no
      /// FClassParent, so the chain upward ends there.
      /// </summary>
      public MetaTSectionSelectionViewModel()
      {
        FInstanceTypeHandle = typeof(TSectionSelectionViewModel).TypeHandle;
        FClassParent = TBasicLibrarySelectionViewModel.MetaTBasicLibrarySelectionViewModel.Instance;
      }

      /// <summary>
      /// Instance is set before TSectionSelectionViewModel's static constructor is forced to run.
      /// </summary>
      static MetaTSectionSelectionViewModel()
      {
        Instance = new MetaTSectionSelectionViewModel();
        RuntimeHelpers.RunClassConstructor(typeof(TSectionSelectionViewModel).TypeHandle);
      }
    }


  }

  public abstract partial class TBasicLibrarySelectionViewModel : ILibrarySelectionViewModel, IBasicItemList, IDisposable
  {
    [ComVisible(false)]
    [CLSCompliant(false)]
    public partial class MetaTBasicLibrarySelectionViewModel : Borland.Delphi.__na21253d601aa31a4612b438b
    {
      /// <summary>
      /// The seven-argument factory that takes settingsLibrary is declared virtual here and returns
      /// null; MetaTMaterialSelectionViewModel overrides it to build a real object, while
      /// MetaTSectionSelectionViewModel overrides it to return null again.
      /// </summary>
      public virtual Object __n44d8890f883820620ec58307(Model model, String settingsLibrary, String settingsPath, ArrayList programFilters, ArrayList userFilters, Guid selected, bool useAliases = true)
      {
        return default(Object);
      }



      /// <summary>
      /// Only the type handle is set here; this metaclass has no FClassParent, which makes it the
      /// root of the library-selection chain.
      /// </summary>
      public MetaTBasicLibrarySelectionViewModel()
      {
        FInstanceTypeHandle = typeof(TBasicLibrarySelectionViewModel).TypeHandle;
      }

      /// <summary>
      /// Creates the root Instance that MetaTSectionSelectionViewModel and
      /// MetaTMaterialSelectionViewModel read into their FClassParent.
      /// </summary>
      static MetaTBasicLibrarySelectionViewModel()
      {
        Instance = new MetaTBasicLibrarySelectionViewModel();
        RuntimeHelpers.RunClassConstructor(typeof(TBasicLibrarySelectionViewModel).TypeHandle);
      }
    }


  }

  public partial class TItemSetNotifier
  {
    [ComVisible(false)]
    [CLSCompliant(false)]
    public partial class MetaTItemSetNotifier : Borland.Delphi.__na21253d601aa31a4612b438b
    {
      /// <summary>
      /// Wraps the given ItemSet in a new TItemSetNotifier, passing value through as it is.
      /// </summary>
      public virtual Object __n44d8890f883820620ec58307(ItemSet value)
      {
        return new TItemSetNotifier(value);
      }



      /// <summary>
      /// Records TItemSetNotifier as the described type; no parent metaclass is assigned.
      /// </summary>
      public MetaTItemSetNotifier()
      {
        FInstanceTypeHandle = typeof(TItemSetNotifier).TypeHandle;
      }

      /// <summary>
      /// Sets the shared Instance first, then makes sure TItemSetNotifier's static constructor has
      /// run.
      /// </summary>
      static MetaTItemSetNotifier()
      {
        MetaTItemSetNotifier.Instance = new MetaTItemSetNotifier();
        RuntimeHelpers.RunClassConstructor(typeof(TItemSetNotifier).TypeHandle);
      }
    }


  }
}

namespace FenbeBex
{
  using ArrayList = System.Collections.ArrayList;
  using String = System.String;
  using Object = System.Object;

  public partial class TLibrarySectionTools : Galretia.TSectionTools
  {
    [ComVisible(false)]
    [CLSCompliant(false)]
    public partial class MetaTLibrarySectionTools : Galretia.TSectionTools.__nf0b19b00c4569babe6bd64e8
    {
      /// <summary>
      /// Factory with no arguments, because TLibrarySectionTools is built with its parameterless
      /// constructor.
      /// </summary>
      public virtual Object __n44d8890f883820620ec58307()
      {
        return new TLibrarySectionTools();
      }



      /// <summary>
      /// FClassParent takes the __nb235c1e93c71e7796b98d39c member of
      /// Galretia.TSectionTools.__nf0b19b00c4569babe6bd64e8, the type this metaclass derives from,
      /// so the chain continues into that base.
      /// </summary>
      public MetaTLibrarySectionTools()
      {
        FInstanceTypeHandle = typeof(TLibrarySectionTools).TypeHandle;
        FClassParent = Galretia.TSectionTools.__nf0b19b00c4569babe6bd64e8.__nb235c1e93c71e7796b98d39c;
      }

      /// <summary>
      /// One-time setup: Instance first, then TLibrarySectionTools' static initialisation.
      /// </summary>
      static MetaTLibrarySectionTools()
      {
        MetaTLibrarySectionTools.Instance = new MetaTLibrarySectionTools();
        RuntimeHelpers.RunClassConstructor(typeof(TLibrarySectionTools).TypeHandle);
      }
    }


  }

  public partial class TLib
  {
    [ComVisible(false)]
    [CLSCompliant(false)]
    public partial class MetaTLib : Borland.Delphi.__na21253d601aa31a4612b438b
    {
      /// <summary>
      /// Builds a TLib with its parameterless constructor.
      /// </summary>
      public virtual Object __n44d8890f883820620ec58307()
      {
        return new TLib();
      }



      /// <summary>
      /// The described type is TLib; no FClassParent is set here.
      /// </summary>
      public MetaTLib()
      {
        FInstanceTypeHandle = typeof(TLib).TypeHandle;
      }

      /// <summary>
      /// Stores Instance before forcing TLib's static constructor, so code there can already read
      /// it.
      /// </summary>
      static MetaTLib()
      {
        MetaTLib.Instance = new MetaTLib();
        RuntimeHelpers.RunClassConstructor(typeof(TLib).TypeHandle);
      }
    }


  }
}

namespace FenbeBex.ViewModel
{
  using ArrayList = System.Collections.ArrayList;
  using Model = GalreTia.Gateway.Client.Delphi.Model;
  using String = System.String;
  using Object = System.Object;
  using Guid = System.Guid;

  public partial class TMaterialSelectionViewModel : TBasicLibrarySelectionViewModel
  {
    [ComVisible(false)]
    [CLSCompliant(false)]
    public partial class MetaTMaterialSelectionViewModel : TBasicLibrarySelectionViewModel.MetaTBasicLibrarySelectionViewModel
    {
      /// <summary>
      /// Builds a TMaterialSelectionViewModel without a settingsLibrary; useAliases is true when
      /// omitted and is passed on unchanged.
      /// </summary>
      public virtual Object __n44d8890f883820620ec58307(Model model, String settingsPath, ArrayList programFilters, ArrayList userFilters, Guid selected, bool useAliases = true)
      {
        return new TMaterialSelectionViewModel(model, settingsPath, programFilters, userFilters, selected, useAliases);
      }

      /// <summary>
      /// Because this overrides the root's virtual seven-argument factory, a call through a
      /// MetaTBasicLibrarySelectionViewModel reference that holds this metaclass ends up here and
      /// gets a real object instead of the root's null.
      /// </summary>
      public override Object __n44d8890f883820620ec58307(Model model, String settingsLibrary, String settingsPath, ArrayList programFilters, ArrayList userFilters, Guid selected, bool useAliases = true)
      {
        return new TMaterialSelectionViewModel(model, settingsLibrary, settingsPath, programFilters, userFilters, selected, useAliases);
      }



      /// <summary>
      /// The parent is the root library-selection metaclass, so this chain has two levels.
      /// </summary>
      public MetaTMaterialSelectionViewModel()
      {
        FInstanceTypeHandle = typeof(TMaterialSelectionViewModel).TypeHandle;
        FClassParent = TBasicLibrarySelectionViewModel.MetaTBasicLibrarySelectionViewModel.Instance;
      }

      /// <summary>
      /// Instance is assigned before TMaterialSelectionViewModel's static constructor is forced to
      /// run.
      /// </summary>
      static MetaTMaterialSelectionViewModel()
      {
        Instance = new MetaTMaterialSelectionViewModel();
        RuntimeHelpers.RunClassConstructor(typeof(TMaterialSelectionViewModel).TypeHandle);
      }
    }


  }

  public partial class TMaterialLibraryViewModel : TMaterialSelectionViewModel, ILibraryViewModel, IBasicItemList, ILibrarySelectionViewModel
  {
    [ComVisible(false)]
    [CLSCompliant(false)]
    public partial class MetaTMaterialLibraryViewModel : TMaterialSelectionViewModel.MetaTMaterialSelectionViewModel
    {
      /// <summary>
      /// Takes a TUsedMaterialFinder in addition and no useAliases flag; as a new overload rather
      /// than an override, it is reached only through a MetaTMaterialLibraryViewModel reference or
      /// one of its descendants.
      /// </summary>
      public virtual Object __n44d8890f883820620ec58307(Model model, TUsedMaterialFinder materialFinder, String settingsPath, ArrayList programFilters, ArrayList userFilters, Guid selected)
      {
        return new TMaterialLibraryViewModel(model, materialFinder, settingsPath, programFilters, userFilters, selected);
      }



      /// <summary>
      /// FClassParent chains to MetaTMaterialSelectionViewModel.Instance, whose own parent is the
      /// root library-selection metaclass.
      /// </summary>
      public MetaTMaterialLibraryViewModel()
      {
        FInstanceTypeHandle = typeof(TMaterialLibraryViewModel).TypeHandle;
        FClassParent = TMaterialSelectionViewModel.MetaTMaterialSelectionViewModel.Instance;
      }

      /// <summary>
      /// One-time setup for the material library metaclass and its described class.
      /// </summary>
      static MetaTMaterialLibraryViewModel()
      {
        Instance = new MetaTMaterialLibraryViewModel();
        RuntimeHelpers.RunClassConstructor(typeof(TMaterialLibraryViewModel).TypeHandle);
      }
    }


  }
}

namespace FenbeBex
{
  using ArrayList = System.Collections.ArrayList;
  using String = System.String;
  using Object = System.Object;

  public partial class TLibOpTools
  {
    [ComVisible(false)]
    [CLSCompliant(false)]
    public partial class MetaTLibOpTools : Borland.Delphi.__na21253d601aa31a4612b438b
    {
      /// <summary>
      /// Builds a TLibOpTools with no arguments.
      /// </summary>
      public virtual Object __n44d8890f883820620ec58307()
      {
        return new TLibOpTools();
      }



      /// <summary>
      /// Records TLibOpTools as the described type, with no parent metaclass.
      /// </summary>
      public MetaTLibOpTools()
      {
        FInstanceTypeHandle = typeof(TLibOpTools).TypeHandle;
      }

      /// <summary>
      /// Instance first, then TLibOpTools' static constructor.
      /// </summary>
      static MetaTLibOpTools()
      {
        MetaTLibOpTools.Instance = new MetaTLibOpTools();
        RuntimeHelpers.RunClassConstructor(typeof(TLibOpTools).TypeHandle);
      }
    }


  }
}

namespace FenbeBex.ViewModel
{
  using Model = GalreTia.Gateway.Client.Delphi.Model;
  using String = System.String;
  using Object = System.Object;

  public partial class TImportMaterialManager : IImportDatabaseItems
  {
    [ComVisible(false)]
    [CLSCompliant(false)]
    public partial class MetaTImportMaterialManager : Borland.Delphi.__na21253d601aa31a4612b438b
    {
      /// <summary>
      /// Passes the model straight to TImportMaterialManager's constructor and returns the result
      /// as Object.
      /// </summary>
      public virtual Object __n44d8890f883820620ec58307(Model model)
      {
        return new TImportMaterialManager(model);
      }



      /// <summary>
      /// Only the type handle is set; TImportMaterialManager has no parent metaclass here.
      /// </summary>
      public MetaTImportMaterialManager()
      {
        FInstanceTypeHandle = typeof(TImportMaterialManager).TypeHandle;
      }

      /// <summary>
      /// Sets Instance, then forces TImportMaterialManager's static initialisation.
      /// </summary>
      static MetaTImportMaterialManager()
      {
        MetaTImportMaterialManager.Instance = new MetaTImportMaterialManager();
        RuntimeHelpers.RunClassConstructor(typeof(TImportMaterialManager).TypeHandle);
      }
    }


  }
}

namespace ImportLibrary
{
  using Model = GalreTia.Gateway.Client.Delphi.Model;
  using String = System.String;
  using Object = System.Object;

  public partial class TImportLibrary
  {
    [ComVisible(false)]
    [CLSCompliant(false)]
    public partial class MetaTImportLibrary : Borland.Delphi.__na21253d601aa31a4612b438b
    {
      /// <summary>
      /// Builds a TImportLibrary for the given model.
      /// </summary>
      public virtual Object __n44d8890f883820620ec58307(Model model)
      {
        return new TImportLibrary(model);
      }



      /// <summary>
      /// The described type is TImportLibrary; no FClassParent.
      /// </summary>
      public MetaTImportLibrary()
      {
        FInstanceTypeHandle = typeof(TImportLibrary).TypeHandle;
      }

      /// <summary>
      /// Instance is ready before TImportLibrary's static constructor runs.
      /// </summary>
      static MetaTImportLibrary()
      {
        MetaTImportLibrary.Instance = new MetaTImportLibrary();
        RuntimeHelpers.RunClassConstructor(typeof(TImportLibrary).TypeHandle);
      }
    }


  }
}

namespace ItemSetItemList
{
  using ArrayList = System.Collections.ArrayList;
  using IEditableItemList = FenbeBex.ViewModel.IEditableItemList;
  using ICloneable = System.ICloneable;
  using Object = System.Object;

  public partial class TEditableItemSetItemList : TItemSetItemList, IEditableItemList, ICloneable, FenbeBex.ViewModel.IBasicItemList
  {
    [ComVisible(false)]
    [CLSCompliant(false)]
    public partial class MetaTEditableItemSetItemList : TItemSetItemList.MetaTItemSetItemList
    {
      /// <summary>
      /// Passes the items list to TEditableItemSetItemList's constructor; this method makes no
      /// copy, so the new object receives the caller's ArrayList reference.
      /// </summary>
      public virtual Object __n44d8890f883820620ec58307(ArrayList items)
      {
        return new TEditableItemSetItemList(items);
      }



      /// <summary>
      /// The parent is MetaTItemSetItemList.Instance, whose constructor sets no parent, so the
      /// chain has two levels.
      /// </summary>
      public MetaTEditableItemSetItemList()
      {
        FInstanceTypeHandle = typeof(TEditableItemSetItemList).TypeHandle;
        FClassParent = TItemSetItemList.MetaTItemSetItemList.Instance;
      }

      /// <summary>
      /// One-time setup: Instance first, then TEditableItemSetItemList's static constructor.
      /// </summary>
      static MetaTEditableItemSetItemList()
      {
        MetaTEditableItemSetItemList.Instance = new MetaTEditableItemSetItemList();
        RuntimeHelpers.RunClassConstructor(typeof(TEditableItemSetItemList).TypeHandle);
      }
    }


  }

  public partial class TItemSetItemList : FenbeBex.ViewModel.IBasicItemList
  {
    [ComVisible(false)]
    [CLSCompliant(false)]
    public partial class MetaTItemSetItemList : Borland.Delphi.__na21253d601aa31a4612b438b
    {
      /// <summary>
      /// Builds a plain TItemSetItemList from the same kind of items list that the editable variant
      /// accepts.
      /// </summary>
      public virtual Object __n44d8890f883820620ec58307(ArrayList items)
      {
        return new TItemSetItemList(items);
      }



      /// <summary>
      /// Root of the item-list chain: the type handle is set and no FClassParent is assigned.
      /// </summary>
      public MetaTItemSetItemList()
      {
        FInstanceTypeHandle = typeof(TItemSetItemList).TypeHandle;
      }

      /// <summary>
      /// Instance first, then TItemSetItemList's static initialisation.
      /// </summary>
      static MetaTItemSetItemList()
      {
        MetaTItemSetItemList.Instance = new MetaTItemSetItemList();
        RuntimeHelpers.RunClassConstructor(typeof(TItemSetItemList).TypeHandle);
      }
    }


  }
}

namespace Dlg_ListBoxSelection
{
  using Component = System.ComponentModel.Component;
  using Object = System.Object;
  using String = System.String;
  using TCustomForm = Borland.Vcl.TCustomForm;

  public partial class TListBoxSelection : TForm
  {
    [ComVisible(false)]
    [CLSCompliant(false)]
    public partial class MetaTListBoxSelection : Borland.Vcl.TForm.__n5b1e0a34e8ae09a62a0eb5a3
    {
      /// <summary>
      /// Overrides the inherited one-argument form factory, so any code that creates forms through
      /// the base form metaclass gets a TListBoxSelection owned by AOwner.
      /// </summary>
      public override Object __n44d8890f883820620ec58307(Component AOwner)
      {
        return new TListBoxSelection(AOwner);
      }

      /// <summary>
      /// Second form factory that passes AOwner, Dummy and b on unchanged; when they are omitted,
      /// Dummy is 0 and b is the default value of its type.
      /// </summary>
      public override Object __n031d950c2947446590b0e203(Component AOwner, Int32 Dummy = default(Int32), [In] TCustomForm.__n0be0df517a220723ab663310 b = default(TCustomForm.__n0be0df517a220723ab663310))
      {
        return new TListBoxSelection(AOwner, Dummy, b);
      }



      /// <summary>
      /// The parent is read from the __nb235c1e93c71e7796b98d39c member of the form metaclass type
      /// this class derives from.
      /// </summary>
      public MetaTListBoxSelection()
      {
        FInstanceTypeHandle = typeof(TListBoxSelection).TypeHandle;
        FClassParent = Borland.Vcl.TForm.__n5b1e0a34e8ae09a62a0eb5a3.__nb235c1e93c71e7796b98d39c;
      }

      /// <summary>
      /// Sets Instance before forcing TListBoxSelection's static constructor.
      /// </summary>
      static MetaTListBoxSelection()
      {
        MetaTListBoxSelection.Instance = new MetaTListBoxSelection();
        RuntimeHelpers.RunClassConstructor(typeof(TListBoxSelection).TypeHandle);
      }
    }


  }
}

namespace FenbeBex.GUI
{
  using Component = System.ComponentModel.Component;
  using Object = System.Object;

  public partial class TListBoxItemsSelectionFrame : TFrame
  {
    [ComVisible(false)]
    [CLSCompliant(false)]
    public partial class MetaTListBoxItemsSelectionFrame : Borland.Vcl.TFrame.__nfdc455896f880c51fe8dffc6
    {
      /// <summary>
      /// Overrides the frame metaclass's one-argument factory and returns a
      /// TListBoxItemsSelectionFrame owned by AOwner.
      /// </summary>
      public override Object __n44d8890f883820620ec58307(Component AOwner)
      {
        return new TListBoxItemsSelectionFrame(AOwner);
      }



      /// <summary>
      /// Links the chain to the frame base metaclass through its __nb235c1e93c71e7796b98d39c
      /// member.
      /// </summary>
      public MetaTListBoxItemsSelectionFrame()
      {
        FInstanceTypeHandle = typeof(TListBoxItemsSelectionFrame).TypeHandle;
        FClassParent = Borland.Vcl.TFrame.__nfdc455896f880c51fe8dffc6.__nb235c1e93c71e7796b98d39c;
      }

      /// <summary>
      /// One-time setup for the list-box frame metaclass.
      /// </summary>
      static MetaTListBoxItemsSelectionFrame()
      {
        MetaTListBoxItemsSelectionFrame.Instance = new MetaTListBoxItemsSelectionFrame();
        RuntimeHelpers.RunClassConstructor(typeof(TListBoxItemsSelectionFrame).TypeHandle);
      }
    }


  }
}

namespace FenbeBex.ViewModel
{
  using Model = GalreTia.Gateway.Client.Delphi.Model;
  using String = System.String;
  using Object = System.Object;

  public partial class TImportSectionManager : IImportDatabaseItems
  {
    [ComVisible(false)]
    [CLSCompliant(false)]
    public partial class MetaTImportSectionManager : Borland.Delphi.__na21253d601aa31a4612b438b
    {
      /// <summary>
      /// Builds a TImportSectionManager for the model; it mirrors the material import manager's
      /// factory.
      /// </summary>
      public virtual Object __n44d8890f883820620ec58307(Model model)
      {
        return new TImportSectionManager(model);
      }



      /// <summary>
      /// No parent metaclass is set for TImportSectionManager.
      /// </summary>
      public MetaTImportSectionManager()
      {
        FInstanceTypeHandle = typeof(TImportSectionManager).TypeHandle;
      }

      /// <summary>
      /// Instance first, then TImportSectionManager's static constructor.
      /// </summary>
      static MetaTImportSectionManager()
      {
        MetaTImportSectionManager.Instance = new MetaTImportSectionManager();
        RuntimeHelpers.RunClassConstructor(typeof(TImportSectionManager).TypeHandle);
      }
    }


  }
}

namespace FenbeBex
{
  using Model = GalreTia.Gateway.Client.Delphi.Model;
  using String = System.String;
  using Object = System.Object;

  public partial class TImportSectionLibrary
  {
    [ComVisible(false)]
    [CLSCompliant(false)]
    public partial class MetaTImportSectionLibrary : Borland.Delphi.__na21253d601aa31a4612b438b
    {
      /// <summary>
      /// TImportSectionLibrary is created with its parameterless constructor, even though Model is
      /// imported in this namespace block.
      /// </summary>
      public virtual Object __n44d8890f883820620ec58307()
      {
        return new TImportSectionLibrary();
      }



      /// <summary>
      /// Records TImportSectionLibrary as the described type.
      /// </summary>
      public MetaTImportSectionLibrary()
      {
        FInstanceTypeHandle = typeof(TImportSectionLibrary).TypeHandle;
      }

      /// <summary>
      /// Sets Instance, then forces TImportSectionLibrary's static initialisation.
      /// </summary>
      static MetaTImportSectionLibrary()
      {
        MetaTImportSectionLibrary.Instance = new MetaTImportSectionLibrary();
        RuntimeHelpers.RunClassConstructor(typeof(TImportSectionLibrary).TypeHandle);
      }
    }


  }
}

namespace FenbeBex.ViewModel
{
  using Object = System.Object;

  public partial class TTestImportDatabaseItems : IImportDatabaseItems
  {
    [ComVisible(false)]
    [CLSCompliant(false)]
    public partial class MetaTTestImportDatabaseItems : Borland.Delphi.__na21253d601aa31a4612b438b
    {
      /// <summary>
      /// Builds a TTestImportDatabaseItems with no arguments.
      /// </summary>
      public virtual Object __n44d8890f883820620ec58307()
      {
        return new TTestImportDatabaseItems();
      }



      /// <summary>
      /// The described type is TTestImportDatabaseItems, with no parent metaclass.
      /// </summary>
      public MetaTTestImportDatabaseItems()
      {
        FInstanceTypeHandle = typeof(TTestImportDatabaseItems).TypeHandle;
      }

      /// <summary>
      /// One-time setup: Instance, then the described class's static constructor.
      /// </summary>
      static MetaTTestImportDatabaseItems()
      {
        MetaTTestImportDatabaseItems.Instance = new MetaTTestImportDatabaseItems();
        RuntimeHelpers.RunClassConstructor(typeof(TTestImportDatabaseItems).TypeHandle);
      }
    }


  }
}

namespace FenbeBex
{
  using String = System.String;
  using Object = System.Object;

  public partial class TMeasurementMatrix
  {
    [ComVisible(false)]
    [CLSCompliant(false)]
    public partial class MetaTMeasurementMatrix : Borland.Delphi.__na21253d601aa31a4612b438b
    {
      /// <summary>
      /// Passes the parametric section and the row and column counts on unchanged; no range check
      /// happens here, so any Int32, including 0 or a negative count, reaches the
      /// TMeasurementMatrix constructor.
      /// </summary>
      public virtual Object __n44d8890f883820620ec58307(GalreTia.TParametricSection section, Int32 rows, Int32 columns)
      {
        return new TMeasurementMatrix(section, rows, columns);
      }



      /// <summary>
      /// Only the type handle is set for TMeasurementMatrix.
      /// </summary>
      public MetaTMeasurementMatrix()
      {
        FInstanceTypeHandle = typeof(TMeasurementMatrix).TypeHandle;
      }

      /// <summary>
      /// Instance is assigned before TMeasurementMatrix's static constructor runs.
      /// </summary>
      static MetaTMeasurementMatrix()
      {
        MetaTMeasurementMatrix.Instance = new MetaTMeasurementMatrix();
        RuntimeHelpers.RunClassConstructor(typeof(TMeasurementMatrix).TypeHandle);
      }
    }


  }
}

namespace FenbeBex.GUI
{
  using Component = System.ComponentModel.Component;
  using Object = System.Object;
  using String = System.String;

  public partial class TSectionOverviewFrame : TFrame
  {
    [ComVisible(false)]
    [CLSCompliant(false)]
    public partial class MetaTSectionOverviewFrame : Borland.Vcl.TFrame.__nfdc455896f880c51fe8dffc6
    {
      /// <summary>
      /// Overrides the frame factory to return a TSectionOverviewFrame owned by AOwner.
      /// </summary>
      public override Object __n44d8890f883820620ec58307(Component AOwner)
      {
        return new TSectionOverviewFrame(AOwner);
      }



      /// <summary>
      /// Chains to the frame base metaclass through its __nb235c1e93c71e7796b98d39c member.
      /// </summary>
      public MetaTSectionOverviewFrame()
      {
        FInstanceTypeHandle = typeof(TSectionOverviewFrame).TypeHandle;
        FClassParent = Borland.Vcl.TFrame.__nfdc455896f880c51fe8dffc6.__nb235c1e93c71e7796b98d39c;
      }

      /// <summary>
      /// One-time setup for the section overview frame metaclass.
      /// </summary>
      static MetaTSectionOverviewFrame()
      {
        MetaTSectionOverviewFrame.Instance = new MetaTSectionOverviewFrame();
        RuntimeHelpers.RunClassConstructor(typeof(TSectionOverviewFrame).TypeHandle);
      }
    }


  }

  public partial class TSectionOverviewFrameDrawer : Galretia.TItemDrawer
  {
    [ComVisible(false)]
    [CLSCompliant(false)]
    public partial class MetaTSectionOverviewFrameDrawer : Galretia.TItemDrawer.__n4b3d3d3e291fa7c4580b9466
    {
      /// <summary>
      /// Returns a section overview frame that is owned by parent and shown inside it, loaded with
      /// item, or null when loading fails.
      /// </summary>
      public override System.ComponentModel.Component GetVisualisation(Object item, Borland.Vcl.TWinControl parent, params Galretia.TItemDrawer.__n4b3d3d3e291fa7c4580b9466[] drawers)
      {
        // The params array is copied, so later changes to the caller's array do not reach this
        // method's copy.
        if (drawers != null)
          drawers = (Galretia.TItemDrawer.__n4b3d3d3e291fa7c4580b9466[])drawers.Clone();

        // The frame is created and given its parent outside the try block, so an exception from
        // the constructor or from setting Parent is not caught here and goes to the caller.
        TSectionOverviewFrame Frame = new TSectionOverviewFrame(parent);
        Frame.Parent = parent;
        try
        {
          // Load gets the global units when they are set and otherwise a new TBasicUnits, so in
          // both branches it receives a units object and null as its third argument.
          if (GalreTia.TGlobalVariables.Units != null)
          {
            Frame.Load(item, GalreTia.TGlobalVariables.Units, null);
          }
          else
          {
            Frame.Load(item, new GalreTia.TBasicUnits(), null);
          }
          // On success the frame stays attached to parent and is handed back to the caller.
          return Frame;
        }
        catch (Exception)
        {
          // An exception from Load is swallowed: the frame is first detached from parent and then
          // destroyed, so no half-loaded frame is left in parent, and the method falls through to
          // return null.
          Frame.Parent = null;
          Frame.Destroy();
        }
        return null;
      }

      /// <summary>
      /// This is a pure type test: a null item gives false, because is never matches null, and an
      /// item type not listed here is not drawn by this drawer.
      /// </summary>
      public override Boolean CanDraw(Object item)
      {
        // Both GalreTia.Gateway.Client.Data and GalreTia.Gateway.Client carry parametric and
        // custom section item types, and both namespaces are accepted; Galretia.TSection and
        // GalreTia.TParametricSection are accepted as well.
        return (item is Galretia.TSection) || (item is GalreTia.TParametricSection) || (item is GalreTia.Gateway.Client.Data.ParametricSectionItem) || (item is GalreTia.Gateway.Client.Data.CustomSectionItem) || (item is GalreTia.Gateway.Client.ParametricSectionItem) || (item is GalreTia.Gateway.Client.CustomSectionItem);
      }

      /// <summary>
      /// Builds a TSectionOverviewFrameDrawer with no arguments.
      /// </summary>
      public virtual Object __n44d8890f883820620ec58307()
      {
        return new TSectionOverviewFrameDrawer();
      }



      /// <summary>
      /// The parent comes from the __nb235c1e93c71e7796b98d39c member of the item-drawer metaclass
      /// type this class derives from.
      /// </summary>
      public MetaTSectionOverviewFrameDrawer()
      {
        FInstanceTypeHandle = typeof(TSectionOverviewFrameDrawer).TypeHandle;
        FClassParent = Galretia.TItemDrawer.__n4b3d3d3e291fa7c4580b9466.__nb235c1e93c71e7796b98d39c;
      }

      /// <summary>
      /// Sets Instance before forcing TSectionOverviewFrameDrawer's static constructor.
      /// </summary>
      static MetaTSectionOverviewFrameDrawer()
      {
        MetaTSectionOverviewFrameDrawer.Instance = new MetaTSectionOverviewFrameDrawer();
        RuntimeHelpers.RunClassConstructor(typeof(TSectionOverviewFrameDrawer).TypeHandle);
      }
    }


  }
}

namespace Dlg_FunctionEditor
{
  using Component = System.ComponentModel.Component;
  using Object = System.Object;
  using Interpolation = GalreTia.UBSM.Math.Interpolation;
  using TCustomForm = Borland.Vcl.TCustomForm;

  public partial class TFunctionEditorForm : TForm
  {
    [ComVisible(false)]
    [CLSCompliant(false)]
    public partial class MetaTFunctionEditorForm : Borland.Vcl.TForm.__n5b1e0a34e8ae09a62a0eb5a3
    {
      /// <summary>
      /// A call with no extra arguments gives an empty interpolationMethods array, which is null
      /// only if null is passed explicitly; a non-null array is cloned (a shallow copy) so the form
      /// does not hold the caller's array.
      /// </summary>
      public virtual Object __n44d8890f883820620ec58307(TFunctionData FunctionData, TAxisXY axisProperties, params Interpolation[] interpolationMethods)
      {
        if (interpolationMethods != null)
          interpolationMethods = (Interpolation[])interpolationMethods.Clone();
        return new TFunctionEditorForm(FunctionData, axisProperties, interpolationMethods);
      }

      /// <summary>
      /// Overrides the base form factory and passes AOwner, Dummy and b on, so this path builds the
      /// form without FunctionData or axis properties.
      /// </summary>
      public override Object __n031d950c2947446590b0e203(Component AOwner, Int32 Dummy = default(Int32), [In] TCustomForm.__n0be0df517a220723ab663310 b = default(TCustomForm.__n0be0df517a220723ab663310))
      {
        return new TFunctionEditorForm(AOwner, Dummy, b);
      }



      /// <summary>
      /// Chains to the base form metaclass, like the other form metaclasses here.
      /// </summary>
      public MetaTFunctionEditorForm()
      {
        FInstanceTypeHandle = typeof(TFunctionEditorForm).TypeHandle;
        FClassParent = Borland.Vcl.TForm.__n5b1e0a34e8ae09a62a0eb5a3.__nb235c1e93c71e7796b98d39c;
      }

      /// <summary>
      /// Instance first, then TFunctionEditorForm's static constructor.
      /// </summary>
      static MetaTFunctionEditorForm()
      {
        Instance = new MetaTFunctionEditorForm();
        RuntimeHelpers.RunClassConstructor(typeof(TFunctionEditorForm).TypeHandle);
      }
    }


  }
}

namespace Frm_ThermalProperties
{
  using Component = System.ComponentModel.Component;
  using Object = System.Object;

  public partial class TThermalPropertiesFrame : TFrame
  {
    [ComVisible(false)]
    [CLSCompliant(false)]
    public partial class MetaTThermalPropertiesFrame : Borland.Vcl.TFrame.__nfdc455896f880c51fe8dffc6
    {
      /// <summary>
      /// Overrides the frame factory to return a TThermalPropertiesFrame owned by AOwner.
      /// </summary>
      public override Object __n44d8890f883820620ec58307(Component AOwner)
      {
        return new TThermalPropertiesFrame(AOwner);
      }



      /// <summary>
      /// Links to the frame base metaclass through its __nb235c1e93c71e7796b98d39c member.
      /// </summary>
      public MetaTThermalPropertiesFrame()
      {
        FInstanceTypeHandle = typeof(TThermalPropertiesFrame).TypeHandle;
        FClassParent = Borland.Vcl.TFrame.__nfdc455896f880c51fe8dffc6.__nb235c1e93c71e7796b98d39c;
      }

      /// <summary>
      /// One-time setup for the thermal properties frame metaclass.
      /// </summary>
      static MetaTThermalPropertiesFrame()
      {
        MetaTThermalPropertiesFrame.Instance = new MetaTThermalPropertiesFrame();
        RuntimeHelpers.RunClassConstructor(typeof(TThermalPropertiesFrame).TypeHandle);
      }
    }


  }
}

namespace Dlg_ConnectionStatus
{
  using Component = System.ComponentModel.Component;
  using Object = System.Object;
  using String = System.String;
  using TCustomForm = Borland.Vcl.TCustomForm;

  public partial class TConnectionStatusForm : TForm
  {
    [ComVisible(false)]
    [CLSCompliant(false)]
    public partial class MetaTConnectionStatusForm : Borland.Vcl.TForm.__n5b1e0a34e8ae09a62a0eb5a3
    {
      /// <summary>
      /// One-argument factory: a TConnectionStatusForm owned by AOwner.
      /// </summary>
      public override Object __n44d8890f883820620ec58307(Component AOwner)
      {
        return new TConnectionStatusForm(AOwner);
      }

      /// <summary>
      /// Passes AOwner, Dummy and b to the three-argument TConnectionStatusForm constructor; Dummy
      /// is 0 when omitted.
      /// </summary>
      public override Object __n031d950c2947446590b0e203(Component AOwner, Int32 Dummy = default(Int32), [In] TCustomForm.__n0be0df517a220723ab663310 b = default(TCustomForm.__n0be0df517a220723ab663310))
      {
        return new TConnectionStatusForm(AOwner, Dummy, b);
      }



      /// <summary>
      /// Records the described type and chains to the base form metaclass.
      /// </summary>
      public MetaTConnectionStatusForm()
      {
        FInstanceTypeHandle = typeof(TConnectionStatusForm).TypeHandle;
        FClassParent = Borland.Vcl.TForm.__n5b1e0a34e8ae09a62a0eb5a3.__nb235c1e93c71e7796b98d39c;
      }

      /// <summary>
      /// Sets Instance, then forces TConnectionStatusForm's static initialisation.
      /// </summary>
      static MetaTConnectionStatusForm()
      {
        MetaTConnectionStatusForm.Instance = new MetaTConnectionStatusForm();
        RuntimeHelpers.RunClassConstructor(typeof(TConnectionStatusForm).TypeHandle);
      }
    }


  }
}

namespace Dlg_Login
{
  using Component = System.ComponentModel.Component;
  using Object = System.Object;
  using String = System.String;
  using TCustomForm = Borland.Vcl.TCustomForm;

  public partial class TLoginForm : TForm
  {
    [ComVisible(false)]
    [CLSCompliant(false)]
    public partial class MetaTLoginForm : Borland.Vcl.TForm.__n5b1e0a34e8ae09a62a0eb5a3
    {
      /// <summary>
      /// One-argument factory: a TLoginForm owned by AOwner.
      /// </summary>
      public override Object __n44d8890f883820620ec58307(Component AOwner)
      {
        return new TLoginForm(AOwner);
      }

      /// <summary>
      /// Passes AOwner, Dummy and b on unchanged; b is the default value of its type when omitted.
      /// </summary>
      public override Object __n031d950c2947446590b0e203(Component AOwner, Int32 Dummy = default(Int32), [In] TCustomForm.__n0be0df517a220723ab663310 b = default(TCustomForm.__n0be0df517a220723ab663310))
      {
        return new TLoginForm(AOwner, Dummy, b);
      }



      /// <summary>
      /// Records the described type and chains to the base form metaclass.
      /// </summary>
      public MetaTLoginForm()
      {
        FInstanceTypeHandle = typeof(TLoginForm).TypeHandle;
        FClassParent = Borland.Vcl.TForm.__n5b1e0a34e8ae09a62a0eb5a3.__nb235c1e93c71e7796b98d39c;
      }

      /// <summary>
      /// Instance is assigned before TLoginForm's static constructor is forced to run.
      /// </summary>
      static MetaTLoginForm()
      {
        MetaTLoginForm.Instance = new MetaTLoginForm();
        RuntimeHelpers.RunClassConstructor(typeof(TLoginForm).TypeHandle);
      }
    }


  }
}

namespace Frm_LoginStatus
{
  using Component = System.ComponentModel.Component;
  using Object = System.Object;

  public partial class TLoginStatusFrame : TFrame
  {
    [ComVisible(false)]
    [CLSCompliant(false)]
    public partial class MetaTLoginStatusFrame : Borland.Vcl.TFrame.__nfdc455896f880c51fe8dffc6
    {
      /// <summary>
      /// Overrides the frame factory to return a TLoginStatusFrame owned by AOwner.
      /// </summary>
      public override Object __n44d8890f883820620ec58307(Component AOwner)
      {
        return new TLoginStatusFrame(AOwner);
      }



      /// <summary>
      /// Chains to the frame base metaclass through its __nb235c1e93c71e7796b98d39c member.
      /// </summary>
      public MetaTLoginStatusFrame()
      {
        FInstanceTypeHandle = typeof(TLoginStatusFrame).TypeHandle;
        FClassParent = Borland.Vcl.TFrame.__nfdc455896f880c51fe8dffc6.__nb235c1e93c71e7796b98d39c;
      }

      /// <summary>
      /// One-time setup: Instance first, then TLoginStatusFrame's static constructor.
      /// </summary>
      static MetaTLoginStatusFrame()
      {
        MetaTLoginStatusFrame.Instance = new MetaTLoginStatusFrame();
        RuntimeHelpers.RunClassConstructor(typeof(TLoginStatusFrame).TypeHandle);
      }
    }


  }
}
