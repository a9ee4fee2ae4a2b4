// The main program's interface that 027's dialogs call (Diamonds.Units.MainInterface): the main form
// hands out the units, the language, the translation directory, the active structure, the train
// library and its file dialogs. The main program is not in the repository; this is its plainest form,
// set up by whoever starts the dialogs (the example, the tests).
using System.Collections.Generic;
using Borland.Vcl;

namespace Diamonds.Units
{
	public sealed partial class MainInterface
	{
		/// <summary>The main form's interface, as the main program sets it at start.</summary>
		public static TMainFormInterface MainFormInterface = new TMainFormInterface();
	}
}

namespace Diamonds
{
	/// <summary>The structure being edited in the main program, as far as the dialogs read it: its trains and its XY functions by unit category.</summary>
	public partial class TStructureBase
	{
		public TTrainList Trains = new TTrainList();
		readonly Dictionary<int, TXYFunctionCollection> FXYFunctions = new Dictionary<int, TXYFunctionCollection>();

		TXYFunctionCollection Functions(int Category) =>
			FXYFunctions.TryGetValue(Category, out var c) ? c : FXYFunctions[Category] = new TXYFunctionCollection { Category = Category };
		public int GetNumberOfXYFunctions(int Category) => Functions(Category).Count;
		public TXYFunction GetXYFunction(int Category, int Index) => Functions(Category).GetXYFunction(Index);
		/// <summary>The functions of their category become these.</summary>
		public void SetXYFunctions(TXYFunctionCollection Functions) => FXYFunctions[Functions.Category] = Functions;
	}

	/// <summary>The main form (messages for it go through Perform).</summary>
	public partial class TMainFormInterface : TForm
	{
		public TMainFormInterface() : base(null, 0) { }

		/// <summary>The program's numbered texts in the chosen language.</summary>
		public readonly Dictionary<int, string> LanguageStrings = new Dictionary<int, string>();
		public byte Language;
		/// <summary>The units the user chose for each category.</summary>
		public GalreTia.TBasicUnits UnitsParameters = new GalreTia.TBasicUnits();
		public string DirectoryTaalbox = "";
		public TStructureBase ActiveStructure = new TStructureBase();
		/// <summary>The program's library of load trains.</summary>
		public TTrainList LoadTrainLibrary = new TTrainList();
		public double RotationX, RotationY;
		public readonly TOpenDialog OpenDialog = new TOpenDialog(null);
		public readonly TSaveDialog SaveDialog = new TSaveDialog(null);
		public readonly TImageList LocksImageList = new TImageList(null);
		/// <summary>True while the main form's calculation timer runs.</summary>
		public bool TimerRunning;

		public string GetLanguageString(int Number) => LanguageStrings.TryGetValue(Number, out var s) ? s : "";
		public GalreTia.TBasicUnits GetUnitsParameters() => UnitsParameters;
		public byte GetLanguage() => Language;
		public string GetDirectoryTaalbox() => DirectoryTaalbox;
		public TStructureBase GetActiveStructure() => ActiveStructure;
		public double GetRotationX() => RotationX;
		public double GetRotationY() => RotationY;
		public TOpenDialog GetOpenDialog() => OpenDialog;
		public TSaveDialog GetSaveDialog() => SaveDialog;
		public TImageList GetLocksImageList() => LocksImageList;
		public void StopTimer() => TimerRunning = false;
		/// <summary>Opens a file dialog in Dir when it holds none yet.</summary>
		public void SetInitialDir(TOpenDialog Dialog, string Dir)
		{
			if (string.IsNullOrEmpty(Dialog.InitialDir)) Dialog.InitialDir = Dir;
		}
	}
}
