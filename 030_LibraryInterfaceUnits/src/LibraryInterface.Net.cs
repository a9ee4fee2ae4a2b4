/*
 * Starts a VCL application, lets Runner.RunInterface do all its work from command-line parameters,
 * and only then enters the application message loop. RunInterface starts a library with a settings
 * file and shows a section or material editor or selector, picked by words in the first parameter.
 * A section picked in the selector is written to the output file, and can first be rebuilt as a
 * custom outline. The exit code is 2 when there are too few parameters or an exception is caught,
 * and 1 when a selector pass returns no item.
 */
using System;
using System.Linq;
using System.IO;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Delphi.Units;
using Borland.Vcl.Units;

namespace LibraryInterface.Units {
  public sealed class LibraryInterface {
    [STAThread]
    public static void Main() {
      Borland.Vcl.Units.Forms.Application.Initialize();

      Borland.Vcl.Units.Forms.Application.MainFormOnTaskBar = true;

      // All the editing, selection and file writing happens inside this call, before
      // Application.Run is reached, so the exit code is already set when the message loop starts.
      Runner.Units.Runner.RunInterface();

      Borland.Vcl.Units.Forms.Application.Run();
    }
  }
  


}

namespace Runner.Units {
  using System;
  using System.Linq;
  using System.Collections;
  using Borland.Delphi;
  using Borland.Vcl;
  using Borland.Delphi.Units;
  using Borland.Vcl.Units;
  using bsm = GalreTia.UBSM.Units;
  using boum = GalreTia.Units;
  using bsvum = FenbeBex.View.Units;
  using guc = FenbeBex.GUI.Units;
  using bvm = FenbeBex.ViewModel;
  using bsum = FenbeBex;
  using bgg = GalreTia.Gateway.Client.Delphi;
  using omu = FenbeBex.View.Units;
  using bsvmu = FenbeBex.ViewModel.Units;
  using bsgu = FenbeBex.GUI.Units;
  public sealed class Runner {
    public static void RunInterface() {

      try {
        // The error box is created before anything else so the catch block below can show it for
        // any later exception.
        GalreTia.Units.Dlg_ErrorBox.ErrorBox = new GalreTia.TErrorbox(null);

        // With fewer than four parameters nothing is shown and the exit code becomes 2.
        if(Borland.Delphi.Units.System.ParamCount() >= 4) {
          Guid itemId = Guid.Empty;
          // The first parameter is upper-cased and tested for substrings; for example "sectionlib"
          // gives the section branch in editor mode, and "materialloop" gives the material
          // selector, looping.
          bool doMaterials = Galretia.Units.GeneralTools.ToUpperCase(Borland.Delphi.Units.System.ParamStr(1)).Contains("section".ToUpper());
          bool isTabStrokEditor = (Galretia.Units.GeneralTools.ToUpperCase(Borland.Delphi.Units.System.ParamStr(1)).EndsWith("lib".ToUpper()));
          bool doLoop = Galretia.Units.GeneralTools.ToUpperCase(Borland.Delphi.Units.System.ParamStr(1)).Contains("loop".ToUpper());
          bool repeat = true;


          // Environment variables are expanded, so a value such as "%TEMP%\out" becomes a real
          // path.
          String outputFile = Environment.ExpandEnvironmentVariables(Borland.Delphi.Units.System.ParamStr(2));
          // StrToInt throws on text that is not a number; the catch block then gives exit code 2.
          int company = Borland.Vcl.Units.SysUtils.StrToInt(Borland.Delphi.Units.System.ParamStr(3));
          String libSettingsFile = Environment.ExpandEnvironmentVariables(Borland.Delphi.Units.System.ParamStr(4));

          Guid databaseItemToSelect = Guid.Empty;
          // The Guid constructor throws on a badly formed fifth parameter, which also ends in exit
          // code 2.
          if(Borland.Delphi.Units.System.ParamCount() >= 5 && Borland.Delphi.Units.System.ParamStr(5) != "") {
            databaseItemToSelect = new Guid(Borland.Delphi.Units.System.ParamStr(5));
          }

          bool convertToCustomSections = false;
          if(Borland.Delphi.Units.System.ParamCount() >= 6 && Borland.Delphi.Units.System.ParamStr(6) == "SU") {
            convertToCustomSections = true;
          }

          // The model is registered with DatabaseItem before TLib.Start receives the same model.
          bgg.Model model = new bgg.Model(null, GalreTia.Gateway.Client.HostType.TypeDll, "LibraryInterface", new Version("1.0"));
          GalreTia.Units.DatabaseItem.SetItemModel(model);

          bsum.TLibOpSettings libOpsSettings = new bsum.TLibOpSettings() { libSettings = libSettingsFile, defaultLibSettings = "" };
          // From here on the library is running. The finally block stops it, even when a dialog
          // throws.
          bsum.TLib.Start(bsum.TLib.MetaTLib.Instance, model, libOpsSettings);

          try {

            // repeat stays true only when the first parameter contains "loop"; otherwise the body
            // runs once.
            while(repeat) {
              if(doMaterials) {
                bvm.ILibrarySelectionViewModel vm;
                if(isTabStrokEditor) {
                  vm = bsum.TLib.Ops.SectionEditorViewModel;
                } else {
                  vm = bsum.TLib.Ops.SectionLibraryViewModel;
                }

                if(isTabStrokEditor) {
                  bsvum.SectionLibrary.ShowSectionLibraryInterface((bvm.ILibraryViewModel)vm, bsgu.FilterDrawers.SECTIONFILTERDRAWERS, FenbeBex.GUI.TSectionOverviewFrameDrawer.MetaTSectionOverviewFrameDrawer.Instance);
                } else {
                  itemId = bsvum.LibrarySelection.SelectItemFromDatabase(vm, new FenbeBex.IListBoxItemDrawer[] { new FenbeBex.TDatabaseItemDrawer() },
                                                       bsgu.FilterDrawers.SECTIONFILTERDRAWERS, FenbeBex.GUI.TSectionOverviewFrameDrawer.MetaTSectionOverviewFrameDrawer.Instance, false);
                }

                // itemId is assigned only by the selector, so an editor pass keeps the id from the
                // previous pass, or Guid.Empty on the first pass.
                if(itemId != Guid.Empty) {
                  //The *Guid must be fetched from the database, otherwise the referencing items are not refrenced to defintions properly.
                  object completeSection = vm.GetCompleteItem(itemId);
                  Galretia.TSection section;
                  // A parametric item from the database becomes a TParametricSection; every other
                  // item becomes a TCustomSection.
                  if(completeSection is GalreTia.Gateway.Client.ParametricSectionItem) {
                    section = new GalreTia.TParametricSection(true);
                  } else {
                    section = new GalreTia.TCustomSection(true);
                  }
                  section.SetSection(completeSection);

                  // The list always ends up with exactly one section, either the original or its
                  // rebuilt copy.
                  ArrayList sections = new ArrayList();
                  if(!(convertToCustomSections)) {
                    sections.Add(section);
                  } else if((section is GalreTia.TParametricSection)) {
                    Galretia.ESectionType sectionType = ((GalreTia.TParametricSection)section).SectionType;
                    // Only parametric types outside the range from SolidRectangular up to (not
                    // including) Custom, and not None, are rebuilt as custom outlines. All
                    // other sections are written unchanged.
                    if(sectionType != Galretia.ESectionType.None && (sectionType < Galretia.ESectionType.SolidRectangular || sectionType >= Galretia.ESectionType.Custom)) {
                      // The copy takes the parametric properties, material and production method,
                      // then receives the section's outlines as polygons.
                      GalreTia.TCustomSection unparametrised = new GalreTia.TCustomSection(true);
                      unparametrised.SetSection(((GalreTia.TParametricSection)section).Properties);
                      ((Galretia.TSection)unparametrised).DefaultMaterial = ((Galretia.TSection)section).DefaultMaterial;
                      ((Galretia.TSection)unparametrised).ProductionMethod = ((Galretia.TSection)section).ProductionMethod;
                      // Outlines are taken at high quality and added one by one to the custom
                      // copy.
                      ArrayList polys = section.GetOutlines(GalreTia.UBSM.Tools.Sections.SectionQuality.sqHigh, false, true);
                      for(int i = 0; i <= (polys.Count - 1); i++) {
                        GalreTia.Math.Geometry.Polygon<GalreTia.Math.LinAlg.Vector2> poly = ((GalreTia.Math.Geometry.Polygon<GalreTia.Math.LinAlg.Vector2>)(polys[i]));
                        unparametrised.AddPolygon(poly, false);
                      }
                      ((Galretia.TSection)unparametrised).DefaultMaterial = ((Galretia.TSection)section).DefaultMaterial;
                      sections.Add(unparametrised);
                    } else {
                      sections.Add(section);
                    }
                  } else {
                    sections.Add(section);
                  }
                  // The section list is passed between two empty lists, so only sections are
                  // written to the output file.
                  GalreTia.UBSM.TUBSMIO IO = new GalreTia.UBSM.TUBSMIO(outputFile);
                  IO.Write(new ArrayList(), sections, new ArrayList());
                }
              } else {
                // The material branch never writes a file; it only sets itemId, which drives the
                // exit code.
                FenbeBex.ViewModel.ILibrarySelectionViewModel vm;
                if(isTabStrokEditor) {
                  vm = bsum.TLib.Ops.MaterialEditorViewModel;
                } else {
                  vm = bsum.TLib.Ops.MaterialLibraryViewModel;
                }

                if(isTabStrokEditor) {
                  omu.MaterialLibrary.ShowMaterialLibraryForm((bvm.TMaterialLibraryViewModel)vm, FenbeBex.GUI.Units.FilterDrawers.MATERIALFILTERDRAWERS, null);
                } else {
                  itemId = bsvum.LibrarySelection.SelectItemFromDatabase(vm, new FenbeBex.IListBoxItemDrawer[] { new FenbeBex.TDatabaseItemDrawer() },
                                                    FenbeBex.GUI.Units.FilterDrawers.MATERIALFILTERDRAWERS, null, false);
                }


              }

              // Exit code 1 means the selector of this pass gave no item id; 0 is left as the
              // default.
              Environment.ExitCode = (itemId == Guid.Empty && !isTabStrokEditor) ? 1 : 0;
              // Without "loop" the while ends after this pass; with it, no step inside the loop
              // clears repeat, so only an exception leaves it.
              repeat = doLoop;
              // Flipping the flag makes a looping run alternate between the editor and the
              // selector.
              isTabStrokEditor = !isTabStrokEditor;
            }

          } finally { bsum.TLib.Stop(bsum.TLib.MetaTLib.Instance); }
        } else {
          // Too few parameters: exit code 2, no library is started.
          Environment.ExitCode = 2;
        }
      }
      catch(Exception e) {
        // The exception is kept in the Delphi system variable while the error box shows it, and
        // cleared afterwards.
        Borland.Delphi.Units.System.Exception = e;
        Environment.ExitCode = 2;
        GalreTia.Units.Dlg_ErrorBox.ErrorBox.Show(e, "");
        Borland.Delphi.Units.System.Exception = null;
      }
    }
  }
}
