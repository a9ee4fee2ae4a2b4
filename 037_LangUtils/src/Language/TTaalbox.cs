using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading;
using LangUtils;

namespace Language
{
	/// <summary>
	/// TTaalbox is the main component in this package.
	/// <para>Implements all parts to add language support to your project.</para>
	/// </summary>
	[Borland.Delphi.TUnitName("Language")]
	public partial class TTaalbox : System.ComponentModel.Component, IDisposable
	{
	private bool fDesign;
	internal bool Vertaald;
	internal Borland.Vcl.TList Vertalingen;
	internal Borland.Vcl.TList AlleVertalingen;
	internal Borland.Vcl.TList IndexLijst;
	internal Borland.Vcl.TList StringLijst;
	internal int fMinLength;
	private string fExclusionChars;
	private bool fContainStrings;
	private bool FOnlyPositiveTag;
	internal System.Object readLock;
	private TOnFormTranslated FOnFormTranslated;
	private string FTranslationFile;

		/// <summary>
		/// Checks all local translations for a match with the component name of Vertaling (LangUtil Type).
		/// </summary>
		/// <returns>Whether a precice match is found or not.</returns>
	internal bool ZoekComponentNaam(TVertaling Vertaling)
	{
	bool Result = false;
	TVertaling Verta = null;
		if(Vertalingen.Count >= 1)
			for(int I = 1; I <= Vertalingen.Count; I++) {
				Verta = Vertalingen[I-1] as LangUtils.TVertaling;
				if((Verta.NaamComponent ?? "") == (Vertaling.NaamComponent ?? "")) {
					Result = true;
					// Language 1 is kept as it is and languages 2..15 are copied from the stored
					// entry, so the caller's own first text survives.
					for(int J = 2; J <= 15; J++)
						Vertaling.Vertalingen[J-1] = Verta.Vertalingen[J-1];
					break;
				}
			}
		return Result;
	}

		/// <summary>
		/// Checks all global translations for a match with the first translation of Vertaling (LangUtil Type).
		/// </summary>
		/// <returns>Whether a precice match is found or not.</returns>
	internal bool ZoekComponentVertaling(TVertaling Vertaling)
	{
	bool Result = false;
	TVertaling Verta = null;
		if(AlleVertalingen.Count >= 1)
			for(int I = 1; I <= AlleVertalingen.Count; I++) {
				Verta = AlleVertalingen[I-1] as LangUtils.TVertaling;
				// Matching is on the first-language text, not on the component name, so any
				// control with the same base text gets the same translation.
				if((Verta.Vertalingen[0] ?? "") == (Vertaling.Vertalingen[0] ?? "")) {
					Result = true;
					for(int J = 2; J <= 15; J++)
						Vertaling.Vertalingen[J-1] = Verta.Vertalingen[J-1];
					break;
				}
			}
		return Result;
	}

	internal bool Exclude(string Tekst)
	{
	bool Result = false;
	int I;
		if((fExclusionChars?.Length ?? 0) > 0) {
			// Slides a window the width of fExclusionChars across the text. With text "abc" and
			// "bc" the positions tried are 1 and 2. A text shorter than the exclusion string gives
			// no iterations and returns false.
			for(I = 1; I <= (Tekst?.Length ?? 0) + 1 - fExclusionChars.Length; I++) {
				if(Tekst.Substring(I-1, fExclusionChars.Length) == fExclusionChars) {
					Result = true;
					break;
				}
			}
		}
		return Result;
	}

		/// <summary>
		/// Read the list of global strings from the translation file.
		/// <para>After LeesStrings object reference StringLijst TList will not be nil unless some exception has occured. StringLijst is done through this routine alone.</para>
		/// </summary>
	internal void LeesStrings()
	{
	Borland.Delphi.Text VertalingenSource = default(Borland.Delphi.Text);
		// The lock makes concurrent first calls load the list only once; the null test inside the
		// lock is what prevents a second load.
		Monitor.Enter(readLock);
		try {
			if(StringLijst == null) {
	TVertaling T;
	Borland.Vcl.TList Lijst = new Borland.Vcl.TList();
				Borland.Delphi.Units.System.AssignFile(ref VertalingenSource, fPathTaalStr + FTranslationFile);
				try {
					if(LangUtils.Units.LangUtils.ZoekSectie(ref VertalingenSource, -1, "Strings")) {
						while(!VertalingenSource.Eof()) {
							T = LangUtils.Units.LangUtils.LeesVertaling(ref VertalingenSource);
							Lijst.Add(T);
						}
					} else
						Borland.Vcl.Units.Dialogs.ShowMessage("Problem while trying to acces the translation file\n\r" + fPathTaalStr + FTranslationFile);
				}
				finally {
					Borland.Delphi.Units.System.CloseFile(VertalingenSource);
				}
				// StringLijst is assigned only after the file is fully read and closed, so other
				// readers never see a half-filled list. It is set even when the section is
				// missing, leaving an empty list.
				StringLijst = Lijst;
			}
		}
		finally {
			Monitor.Exit(readLock);
		}
	}

		/// <summary>
		/// Loads all global translations from the translationfile.
		/// <para>After LeesAlleVertalingen AlleVertalingen TList is not Nil.</para>
		/// </summary>
	internal void LeesAlleVertalingen()
	{
	Borland.Delphi.Text VertalingenSource = default(Borland.Delphi.Text);
	bool IsGlobal = false;
		// When the file does not exist the list stays empty and no message is shown.
		if(Borland.Vcl.Units.SysUtils.FileExists(fPathTaalStr + FTranslationFile)) {
			Borland.Delphi.Units.System.AssignFile(ref VertalingenSource, fPathTaalStr + FTranslationFile);
			Borland.Delphi.Units.System.Reset(VertalingenSource);
			try {
				while(!VertalingenSource.Eof()) {
	// Only entries flagged global and with a non-empty first language are kept; the first language
	// is the key that ZoekComponentVertaling matches on.
	TVertaling T = LangUtils.Units.LangUtils.LeesVertaling(ref VertalingenSource, ref IsGlobal);
					if(IsGlobal && !string.IsNullOrEmpty(T.Vertalingen[0])) {
						AlleVertalingen.Add(T);
					}
				}
			}
			finally {
				Borland.Delphi.Units.System.CloseFile(VertalingenSource);
			}
		}
	}

		/// <summary>
		/// Applies the stored caption or hint translation in Vertaling to the control.
		/// </summary>
		/// <param name="Comp">The component to be changed.</param>
		/// <param name="Vertaling">The translation to give this component.</param>
	internal void SetControlTranslation(Borland.Vcl.TControl Comp, TVertaling Vertaling)
	{
		if(Vertaling.TypeVertaling == "Caption") {
			TCaptionControl.ChangeCaption(Comp, Vertaling.Vertalingen[fTaalNummer-1]);
		} else {
			if(Vertaling.TypeVertaling == "Hint")
				Comp.Hint = Vertaling.Vertalingen[fTaalNummer-1];
		}
	}

		/// <summary>
		/// Replaces every language version of the item in the radiogroup by the current translation.
		/// </summary>
		/// <param name="Comp">The radiogroup to be changed.</param>
		/// <param name="Vertaling">The strings to adjust this radiogroup.</param>
	internal void SetVertalingRadioGroup(TVertaling Vertaling, Borland.Vcl.TRadioGroup Comp)
	{
	int I;
	int T;
		// The selected index is saved before items are removed and re-added and then restored, so
		// the selection points to the same index, which may now hold a different item because the
		// new text is appended at the end.
		T = Comp.ItemIndex;
		// Every language version of the item is removed first, so switching language repeatedly
		// never leaves duplicates.
		for(I = 1; I <= 15; I++) {
			if(Comp.Items.IndexOf(Vertaling.Vertalingen[I-1]) > -1)
				Comp.Items.Delete(Comp.Items.IndexOf(Vertaling.Vertalingen[I-1]));
		}
		// Only "Item" entries add the new text back; other types just remove it.
		if(Vertaling.TypeVertaling == "Item")
			Comp.Items.Add(Vertaling.Vertalingen[fTaalNummer-1]);
		Comp.ItemIndex = T;
	}

		/// <summary>
		/// Sets the caption of the menuitem to the current translation.
		/// </summary>
		/// <param name="Comp">The menuitem to be changed.</param>
		/// <param name="Vertaling">The strings to adjust this menuitem.</param>
	internal void SetVertalingMenuItem(TVertaling Vertaling, Borland.Vcl.TMenuItem Comp)
	{
		if(Vertaling.TypeVertaling == "Caption") {
			Comp.Caption = Vertaling.Vertalingen[fTaalNummer-1];
		}
	}

		/// <summary>
		/// Replaces every language version of the item in the combobox by the current translation.
		/// </summary>
		/// <param name="Comp">The combobox to be changed.</param>
		/// <param name="Vertaling">The strings to adjust this combobox.</param>
	internal void SetVertalingComboBox(TVertaling Vertaling, Borland.Vcl.TComboBox Comp)
	{
	int I;
	int T;
		T = Comp.ItemIndex;
		for(I = 1; I <= 15; I++) {
			if(Comp.Items.IndexOf(Vertaling.Vertalingen[I-1]) > -1)
				Comp.Items.Delete(Comp.Items.IndexOf(Vertaling.Vertalingen[I-1]));
		}
		if(Vertaling.TypeVertaling == "Item")
			Comp.Items.Add(Vertaling.Vertalingen[fTaalNummer-1]);
		Comp.ItemIndex = T;
	}

		/// <summary>
		/// Replaces every language version of the item in the listbox by the current translation.
		/// </summary>
		/// <param name="Comp">The listbox to be changed.</param>
		/// <param name="Vertaling">The strings to adjust this listbox.</param>
	internal void SetVertalingListBox(TVertaling Vertaling, Borland.Vcl.TListBox Comp)
	{
	int I;
	int T;
		T = ((Borland.Vcl.TCustomListControl)Comp).ItemIndex;
		for(I = 1; I <= 15; I++) {
			if(Comp.Items.IndexOf(Vertaling.Vertalingen[I-1]) > -1)
				Comp.Items.Delete(Comp.Items.IndexOf(Vertaling.Vertalingen[I-1]));
		}
		if(Vertaling.TypeVertaling == "Item")
			Comp.Items.Add(Vertaling.Vertalingen[fTaalNummer-1]);
		((Borland.Vcl.TCustomListControl)Comp).ItemIndex = T;
	}

		/// <summary>
		/// SetContainStrings is an internal routine.
		/// <para>It handles the assignment of a new ContainStrings value.</para>
		/// </summary>
	internal void SetContainStrings(bool Value)
	{
		fContainStrings = Value;
	}

		/// <summary>
		/// SetOnlyPositiveTag is an internal routine.
		/// <para>It handles the assignment of a new OnlyPositiveTag value.</para>
		/// </summary>
	internal void SetOnlyPositiveTag(bool Value)
	{
		FOnlyPositiveTag = Value;
	}

	internal void SetOnFormTranslated(TOnFormTranslated Value)
	{
		FOnFormTranslated = Value;
	}

		/// <summary>
		/// Set the value of FTranslationFile.
		/// <para>Note the path ('C:\xyz\') is not part of the assigned value.</para>
		/// </summary>
		/// <param name="Value">Filename of the translation file.</param>
	internal void SetTranslationFile(string Value)
	{
		FTranslationFile = Value;
	}

		/// <summary>
		/// Get the value of FTranslationFile, or the default file name when it is empty.
		/// <para>Note the path ('C:\xyz\') is not included in the return value.</para>
		/// </summary>
	internal string GetTranslationFile()
	{
	string Result;
		// An empty name falls back to the default file name; the getter never returns an empty
		// string.
		if(string.IsNullOrEmpty(FTranslationFile))
			Result = "TaalStr.Txt";
		else
			Result = FTranslationFile;
		return Result;
	}

	public TTaalbox(System.ComponentModel.Component AOwner)
	{
		Borland.Vcl.TComponentHelper.Create(this, AOwner);
		readLock = new Object();
		Vertalingen = new Borland.Vcl.TList();
		AlleVertalingen = new Borland.Vcl.TList();
		IndexLijst = new Borland.Vcl.TList();
		Vertaald = false;
		// Texts shorter than two characters are not translated by default.
		fMinLength = 2;
		fContainStrings = false;
		// Only positive tags are handled by default.
		FOnlyPositiveTag = true;
		FTranslationFile = "TaalStr.Txt";
	}

		/// <summary>
		/// Clean up all instances in memory created and destroy other variables.
		/// </summary>
	public new virtual void Dispose()
	{
		// Guarded by Disposed_ so a second Dispose call frees nothing twice.
		if(!(Disposed_)) {
			Vertalingen.Free();
			AlleVertalingen.Free();
			IndexLijst.Free();
			// StringLijst is freed only when ContainStrings is set, since only then is it filled.
			if(fContainStrings && (StringLijst != null))
				StringLijst.Free();
			base.Dispose();
			Disposed_ = true;
		}
	}

		/// <summary>
		/// Return the global string specified.
		/// <para>Nummer is the number of the global string to translate.</para>
		/// </summary>
		/// <seealso cref="TOnFindStringEvent">TOnFindStringEvent</seealso>
		/// <seealso cref="SetLanguageNumber">SetLanguageNumber</seealso>
		/// <seealso cref="ContainStrings">ContainStrings</seealso>
		/// <seealso cref="GetString(int, byte)">GetString(int, byte)</seealso>
	public string GetString(int Nummer)
	{
		TVertaling Vertaling = null;
		int I2;
		string Result = default;
		Borland.Delphi.Text VertalingenSource = default(Borland.Delphi.Text);
		// The string list is loaded lazily on first use and then kept for the life of the
		// component.
		if(fContainStrings && StringLijst == null)
			LeesStrings();
		if(fContainStrings) {
			// Nummer is zero based: with 40 strings loaded the valid range is 0..39.
			if(Language.Units.Language.IsInInterval(Nummer, 0, StringLijst.Count-1)) {
				Vertaling = StringLijst[Nummer] as LangUtils.TVertaling;
				if(Language.Units.Language.IsInInterval(fTaalNummer, 1, 15)) {
					Result = Vertaling.Vertalingen[fTaalNummer-1];
					if((Result?.Length ?? 0) > 0 && Result[0] == '"') {
						if(Result[Result.Length - 1] == '"') {
							// Math.Max guards the one-character value made of a single quote,
							// where both ends are the same character; it yields an empty string.
							Result = Result.Substring(1, Math.Max(0, Result.Length - 2));
							while(Result.IndexOf("\"\"", StringComparison.Ordinal) >= 0) {
								// Unquotes a value wrapped in double quotes and collapses each
								// doubled quote to one. Example: "say ""hi""" becomes say "hi".
								// The check on the closing quote keeps a value like "abc
								// unchanged.
								Result = Result.Substring(0, Result.IndexOf("\"\"", StringComparison.Ordinal)) + Result.Substring(Result.IndexOf("\"\"", StringComparison.Ordinal) + 1, Result.Length - Result.IndexOf("\"\"", StringComparison.Ordinal) - 1);
							}
						}
					}
					if(fOnFindString != null) {
						fOnFindString(this, Nummer, ref Result);
					}
				} else {
					Borland.Vcl.Units.Dialogs.ShowMessage("Language number is invalid : " + Borland.Vcl.Units.SysUtils.IntToStr((int)fTaalNummer) + " (" + "1" + " - " + Borland.Vcl.Units.SysUtils.IntToStr(15) + ")");
					Result = "";
				}
			} else {
				Borland.Vcl.Units.Dialogs.ShowMessage("Invalid language file. You probably need an update.\n\r" + Borland.Vcl.Units.SysUtils.Format("String number %d is required, but only %d strings available.", new object[] { Nummer, StringLijst.Count }));
				Result = "";
			}
		} else {
			Borland.Delphi.Units.System.AssignFile(ref VertalingenSource, fPathTaalStr + FTranslationFile);
			try {
				if(LangUtils.Units.LangUtils.ZoekSectie(ref VertalingenSource, -1, "Strings")) {
					// Without ContainStrings the file is read from the start of the Strings
					// section on every call, so string number N costs N+1 reads. Nummer 0 reads
					// one entry.
					for(I2 = 1; I2 <= Nummer+1; I2++)
						Vertaling = LangUtils.Units.LangUtils.LeesVertaling(ref VertalingenSource);
					// The language number is not range checked here, unlike the cached path;
					// fTaalNummer must be 1..15.
					string Tekst = Vertaling.Vertalingen[fTaalNummer-1];
					if(fOnFindString != null) {
						fOnFindString(this, Nummer, ref Tekst);
					}
					Result = Tekst;
				} else
					Borland.Vcl.Units.Dialogs.ShowMessage("Problem while trying to acces the translationfile.\n\r" + fPathTaalStr + FTranslationFile);
			}
			finally {
				Borland.Delphi.Units.System.CloseFile(VertalingenSource);
			}
		}
		return Result;
	}

		/// <summary>
		/// Return the global string specified.
		/// </summary>
		/// <param name="Nummer">specifies the number of the global string to translate.</param>
		/// <param name="TaalNummer">is the taalnummer to use in this case and the global TaalNummer is not reassigned.</param>
		/// <seealso cref="TOnFindStringEvent">TOnFindStringEvent</seealso>
		/// <seealso cref="SetLanguageNumber">SetLanguageNumber</seealso>
		/// <seealso cref="ContainStrings">ContainStrings</seealso>
		/// <seealso cref="GetString(int)">GetString(int)</seealso>
		/// <seealso cref="GetLanguageNumber">GetLanguageNumber</seealso>
	public string GetString(int Nummer, byte TaalNummer)
	{
		TVertaling Vertaling = null;
		int I2;
		string Result = default;
		Borland.Delphi.Text VertalingenSource = default(Borland.Delphi.Text);
		if(fContainStrings && StringLijst == null)
			LeesStrings();
		if(fContainStrings) {
			// This overload does no range check on Nummer or TaalNummer, so both must be valid
			// indexes (Nummer 0..Count-1, TaalNummer 1..15).
			Vertaling = StringLijst[Nummer] as LangUtils.TVertaling;
			Result = Vertaling.Vertalingen[TaalNummer-1];
			// An empty translation falls back to the first language, so a missing entry still
			// shows text.
			if(string.IsNullOrEmpty(Result)) {
				Result = Vertaling.Vertalingen[0];
			}
			if(fOnFindString != null) {
				fOnFindString(this, Nummer, ref Result);
			}
		} else {
			Borland.Delphi.Units.System.AssignFile(ref VertalingenSource, fPathTaalStr + FTranslationFile);
			try {
				if(LangUtils.Units.LangUtils.ZoekSectie(ref VertalingenSource, -1, "Strings")) {
					for(I2 = 1; I2 <= Nummer+1; I2++)
						Vertaling = LangUtils.Units.LangUtils.LeesVertaling(ref VertalingenSource);
					string Tekst = Vertaling.Vertalingen[TaalNummer-1];
					if(fOnFindString != null) {
						fOnFindString(this, Nummer, ref Tekst);
					}
					Result = Tekst;
				} else
					Borland.Vcl.Units.Dialogs.ShowMessage("Problem while trying to acces the translationfile\n\r" + fPathTaalStr + FTranslationFile);
			}
			finally {
				Borland.Delphi.Units.System.CloseFile(VertalingenSource);
			}
		}
		return Result;
	}

		/// <summary>
		/// Return the current language number.
		/// </summary>
	public byte GetLanguageNumber()
	{
		byte Result = fTaalNummer;
		return Result;
	}

		/// <summary>
		/// Set the languagenumber that must be used by the component. Only Values in the following range 1..15 are taken, otherwise 1 is used.
		/// </summary>
	public void SetLanguageNumber(byte Value)
	{
		// Values outside 1..15 reset to language 1 rather than raising an error.
		if(Language.Units.Language.IsInInterval(Value, 1, 15))
			fTaalNummer = Value;
		else {
			fTaalNummer = 1;
		}
	}

		/// <summary>
		/// Set the path of the translationfile into fpathtaalstr based on the value given.
		/// </summary>
		/// <param name="Value">The path to the translationfile.</param>
	public void SetPathTaalBestand(string Value)
	{
		fPathTaalStr = Value;
	}

	/// <summary>
	/// The default value is given as a short 0, which stands for false.
	/// </summary>
	[DefaultValue((short)0)]
	[Browsable(true)]
	public bool Design
	{
		get {
			bool Result = fDesign;
			return Result;
		}
		set {
			fDesign = value;
		}
	}

		/// <summary>
		/// Exclusionchars is the string containing a string that might not be in the text to translate.
		/// </summary>
	[Browsable(true)]
	public string ExclusionChars
	{
		get {
			string Result = fExclusionChars;
			return Result;
		}
		set {
			fExclusionChars = value;
		}
	}

		/// <summary>
		/// Minimal length of a string to be translated.
		/// </summary>
	[DefaultValue(2)]
	[Browsable(true)]
	public int MinLength
	{
		get {
			int Result = fMinLength;
			return Result;
		}
		set {
			fMinLength = value;
		}
	}

		/// <summary>
		/// If set to true all strings are placed in memory instead of being accessed form the translationfile directly.
		/// </summary>
	[DefaultValue((short)0)]
	[Browsable(true)]
	public bool ContainStrings
	{
		get {
			bool Result = fContainStrings;
			return Result;
		}
		set {
			SetContainStrings(value);
		}
	}

	[Browsable(true)]
	[DefaultValue((short)(-1))]
	public bool OnlyPositiveTag
	{
		get {
			bool Result = FOnlyPositiveTag;
			return Result;
		}
		set {
			SetOnlyPositiveTag(value);
		}
	}

		/// <summary>
		/// Translation file name.
		/// TranslationFile is the name of the translationfile including extension of the file to use for translation.
		/// </summary>
	[Browsable(true)]
	public string TranslationFile
	{
		get {
			string Result = GetTranslationFile();
			return Result;
		}
		set {
			SetTranslationFile(value);
		}
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public TOnFindStringEvent get_OnFindString()
	{
		return fOnFindString;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void set_OnFindString(TOnFindStringEvent Value)
	{
		this.fOnFindString = Value;
	}

	public event TOnFindStringEvent OnFindString
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add {
			// Adding a handler replaces the previous one; only one handler is kept at a time.
			set_OnFindString(value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove {
			// Removal clears the handler only when the given one is the one currently stored.
			if(get_OnFindString() == value)
				set_OnFindString(null);
		}
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public TOnTranslateComponentEvent get_OnTranslateComponent()
	{
		return fOnTranslateComponent;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void set_OnTranslateComponent(TOnTranslateComponentEvent Value)
	{
		this.fOnTranslateComponent = Value;
	}

	public event TOnTranslateComponentEvent OnTranslateComponent
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add {
			set_OnTranslateComponent(value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove {
			if(get_OnTranslateComponent() == value)
				set_OnTranslateComponent(null);
		}
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public TOnProcessNewComponentEvent get_OnProcessNewComponent()
	{
		return fOnProcessNewComponent;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void set_OnProcessNewComponent(TOnProcessNewComponentEvent Value)
	{
		this.fOnProcessNewComponent = Value;
	}

	public event TOnProcessNewComponentEvent OnProcessNewComponent
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add {
			set_OnProcessNewComponent(value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove {
			if(get_OnProcessNewComponent() == value)
				set_OnProcessNewComponent(null);
		}
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public TOnFormTranslated get_OnFormTranslated()
	{
		return FOnFormTranslated;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void set_OnFormTranslated(TOnFormTranslated Value)
	{
		SetOnFormTranslated(Value);
	}

	public event TOnFormTranslated OnFormTranslated
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add {
			set_OnFormTranslated(value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove {
			if(get_OnFormTranslated() == value)
				set_OnFormTranslated(null);
		}
	}

	protected internal string GetName()
	{
		return Borland.Vcl.TComponentHelper.GetName(this);
	}

	public string Name
	{
		get => GetName();
		set => SetName(value);
	}

	protected internal virtual void SetName(string NewName)
	{
		Borland.Vcl.TComponentHelper.SetName(this, NewName);
	}

	public bool stored_Name()
	{
		return Borland.Vcl.TComponentHelper.stored_Name(this);
	}

	protected internal object GetTag()
	{
		return Borland.Vcl.TComponentHelper.GetTag(this);
	}

	[Browsable(true)]
	public object Tag
	{
		get {
			object Result = GetTag();
			return Result;
		}
		set {
			SetTag(value);
		}
	}

	protected internal void SetTag(object Value)
	{
		Borland.Vcl.TComponentHelper.SetTag(this, Value);
	}

	protected internal void ChangeName(string NewName)
	{
		Borland.Vcl.TComponentHelper.ChangeName(this, NewName);
	}

	protected internal virtual void DefineProperties(Borland.Vcl.TFiler Filer)
	{
		Borland.Vcl.TComponentHelper.DefineProperties(this, Filer);
	}

	protected internal virtual void GetChildren(Borland.Vcl.TGetChildProc Proc, System.ComponentModel.Component Root)
	{
		Borland.Vcl.TComponentHelper.GetChildren(this, Proc, Root);
	}

	protected internal virtual System.ComponentModel.Component GetChildOwner()
	{
		return Borland.Vcl.TComponentHelper.GetChildOwner(this);
	}

	protected internal virtual System.ComponentModel.Component GetChildParent()
	{
		return Borland.Vcl.TComponentHelper.GetChildParent(this);
	}

	protected internal virtual System.MarshalByRefObject GetOwner()
	{
		return Borland.Vcl.TComponentHelper.GetOwner(this);
	}

	protected internal Borland.Vcl.TComponentSite GetSiteObject()
	{
		return Borland.Vcl.TComponentHelper.GetSiteObject(this);
	}

	protected internal void HandleDisposed(object Sender, System.EventArgs Args)
	{
		Borland.Vcl.TComponentHelper.HandleDisposed(this, Sender, Args);
	}

	protected internal virtual void Loaded()
	{
		Borland.Vcl.TComponentHelper.Loaded(this);
	}

	protected internal virtual void Notification(System.ComponentModel.Component AComponent, Borland.Vcl.TOperation Operation)
	{
		Borland.Vcl.TComponentHelper.Notification(this, AComponent, Operation);
	}

	protected internal virtual void PaletteCreated()
	{
		Borland.Vcl.TComponentHelper.PaletteCreated(this);
	}

	protected internal virtual void ReadState(Borland.Vcl.TReader Reader)
	{
		Borland.Vcl.TComponentHelper.ReadState(this, Reader);
	}

	protected internal void SetAncestor(bool Value)
	{
		Borland.Vcl.TComponentHelper.SetAncestor(this, Value);
	}

	protected internal void SetDesigning(bool Value, bool SetChildren = true)
	{
		Borland.Vcl.TComponentHelper.SetDesigning(this, Value, SetChildren);
	}

	protected internal void SetInline(bool Value)
	{
		Borland.Vcl.TComponentHelper.SetInline(this, Value);
	}

	protected internal void SetDesignInstance(bool Value)
	{
		Borland.Vcl.TComponentHelper.SetDesignInstance(this, Value);
	}

	protected internal virtual void SetChildOrder(System.ComponentModel.Component Child, int Order)
	{
		Borland.Vcl.TComponentHelper.SetChildOrder(this, Child, Order);
	}

	protected internal virtual void Updating()
	{
		Borland.Vcl.TComponentHelper.Updating(this);
	}

	protected internal virtual void Updated()
	{
		Borland.Vcl.TComponentHelper.Updated(this);
	}

	protected internal virtual void ValidateRename(System.ComponentModel.Component AComponent, string CurName, string NewName)
	{
		Borland.Vcl.TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
	}

	protected internal virtual void ValidateContainer(System.ComponentModel.Component AComponent)
	{
		Borland.Vcl.TComponentHelper.ValidateContainer(this, AComponent);
	}

	protected internal virtual void ValidateInsert(System.ComponentModel.Component AComponent)
	{
		Borland.Vcl.TComponentHelper.ValidateInsert(this, AComponent);
	}

	protected internal virtual void WriteState(Borland.Vcl.TWriter Writer)
	{
		Borland.Vcl.TComponentHelper.WriteState(this, Writer);
	}

	public void DestroyComponents()
	{
		Borland.Vcl.TComponentHelper.DestroyComponents(this);
	}

	public void Destroying()
	{
		Borland.Vcl.TComponentHelper.Destroying(this);
	}

	public virtual bool ExecuteAction(Borland.Vcl.TBasicAction Action)
	{
		return Borland.Vcl.TComponentHelper.ExecuteAction(this, Action);
	}

	public System.ComponentModel.Component FindComponent(string AName)
	{
		return Borland.Vcl.TComponentHelper.FindComponent(this, AName);
	}

	public void FreeNotification(System.ComponentModel.Component AComponent)
	{
		Borland.Vcl.TComponentHelper.FreeNotification(this, AComponent);
	}

	public void RemoveFreeNotification(System.ComponentModel.Component AComponent)
	{
		Borland.Vcl.TComponentHelper.RemoveFreeNotification(this, AComponent);
	}

	public Borland.Vcl.TComponentEnumerator GetEnumerator()
	{
		return Borland.Vcl.TComponentHelper.GetEnumerator(this);
	}

	public virtual System.ComponentModel.Component GetParentComponent()
	{
		return Borland.Vcl.TComponentHelper.GetParentComponent(this);
	}

	public virtual string GetNamePath()
	{
		return Borland.Vcl.TComponentHelper.GetNamePath(this);
	}

	public virtual bool HasParent()
	{
		return Borland.Vcl.TComponentHelper.HasParent(this);
	}

	public void InsertComponent(System.ComponentModel.Component AComponent)
	{
		Borland.Vcl.TComponentHelper.InsertComponent(this, AComponent);
	}

	public void RemoveComponent(System.ComponentModel.Component AComponent)
	{
		Borland.Vcl.TComponentHelper.RemoveComponent(this, AComponent);
	}

	public virtual void SetParentComponent(System.ComponentModel.Component Value)
	{
		Borland.Vcl.TComponentHelper.SetParentComponent(this, Value);
	}

	public void SetSubComponent(bool IsSubComponent)
	{
		Borland.Vcl.TComponentHelper.SetSubComponent(this, IsSubComponent);
	}

	public virtual bool UpdateAction(Borland.Vcl.TBasicAction Action)
	{
		return Borland.Vcl.TComponentHelper.UpdateAction(this, Action);
	}

	public bool IsImplementorOf(object I)
	{
		return Borland.Vcl.TComponentHelper.IsImplementorOf(this, I);
	}

	public bool ReferenceInterface(object I, Borland.Vcl.TOperation Operation)
	{
		return Borland.Vcl.TComponentHelper.ReferenceInterface(this, I, Operation);
	}

	public static void ChangeComponentName(System.ComponentModel.Component Instance, string NewName)
	{
		Borland.Vcl.TComponentHelper.ChangeComponentName(Instance, NewName);
	}

	public static void SetComponentParent(System.ComponentModel.Component Instance, System.ComponentModel.Component Parent)
	{
		Borland.Vcl.TComponentHelper.SetComponentParent(Instance, Parent);
	}

	protected internal virtual void AssignTo(System.MarshalByRefObject Dest)
	{
		Borland.Vcl.TPersistentHelper.AssignTo(this, Dest);
	}

	public virtual void Assign(System.MarshalByRefObject Source)
	{
		Borland.Vcl.TPersistentHelper.Assign(this, Source);
	}

	public virtual Borland.Vcl.IDesignerNotify GetRootDesigner()
	{
		return Borland.Vcl.TPersistentHelper.GetRootDesigner(this);
	}

	public void Free()
	{
		Borland.Delphi.TObjectHelper.Free((System.Object)this);
	}

	public System.Object FieldAddress(string AName)
	{
		return Borland.Delphi.TObjectHelper.FieldAddress(this, AName);
	}

	public void Dispatch(ref System.Object Message)
	{
		Borland.Delphi.TObjectHelper.Dispatch(this, ref Message);
	}
}
}
