using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using LangUtils;

namespace Language
{
	public partial class TTaalbox
	{
		internal string fPathTaalStr = "";

		/// <summary>
		/// Language in use, 1..15.
		/// </summary>
		internal byte fTaalNummer = 1;

		internal TOnFindStringEvent fOnFindString;

		internal TOnTranslateComponentEvent fOnTranslateComponent;

		internal TOnProcessNewComponentEvent fOnProcessNewComponent;

		protected internal bool Disposed_;

		/// <summary>
		/// Metaclass of the language box, as Register puts it on the palette.
		/// </summary>
		public class MetaClass : TComponentClass
		{
			public static readonly MetaClass Instance = new MetaClass();

			public MetaClass()
			{
				this.FInstanceTypeHandle = typeof(TTaalbox).TypeHandle;
			}

			public override object __n44d8890f883820620ec58307(Component AOwner)
			{
				return new TTaalbox(AOwner);
			}
		}

		/// <summary>
		/// Translates the owner form into language TaalNummer from the translation file in
		/// PathTaalStr: each line of the form's section goes to the owned component of that name;
		/// a control without a line of its own takes a global translation of its caption.
		/// </summary>
		public void Execute(byte TaalNummer, bool Design, string PathTaalStr)
		{
			SetLanguageNumber(TaalNummer);
			fDesign = Design;
			SetPathTaalBestand(PathTaalStr);
			Component Form = TComponentHelper.get_Owner(this);
			if (Form == null)
				return;
			string FormNaam = TComponentHelper.GetName(Form);
			string Bestand = fPathTaalStr + GetTranslationFile();
			Vertalingen.Clear();
			if (SysUtils.FileExists(Bestand)) {
				LeesFormVertalingen(Bestand, FormNaam);
				if (AlleVertalingen.Count == 0)
					LeesAlleVertalingen();
			}
			for (int I = 0; I < TComponentHelper.get_ComponentCount(Form); I++) {
				Component Comp = TComponentHelper.get_Components(Form, I);
				if (FOnlyPositiveTag && TComponentHelper.GetTag(Comp) is int Tag && Tag < 0)
					continue;
				if (fOnProcessNewComponent != null)
					fOnProcessNewComponent(this, Comp);
				bool Gevonden = false;
				foreach (TVertaling Vertaling in Vertalingen) {
					if (Vertaling.NaamComponent == TComponentHelper.GetName(Comp)) {
						Vertaal(Comp, Vertaling);
						Gevonden = true;
					}
				}
				TControl Control = Comp as TControl;
				if (!Gevonden && Control != null && (Control.Caption?.Length ?? 0) >= fMinLength && !Exclude(Control.Caption)) {
					TVertaling Globaal = new TVertaling();
					Globaal.NaamForm = FormNaam;
					Globaal.NaamComponent = TComponentHelper.GetName(Comp);
					Globaal.TypeVertaling = "Caption";
					Globaal.Vertalingen[0] = Control.Caption;
					if (ZoekComponentVertaling(Globaal))
						Vertaal(Comp, Globaal);
				}
			}
			Vertaald = true;
			if (FOnFormTranslated != null)
				FOnFormTranslated(this, FormNaam);
		}

		/// <summary>
		/// Reads the lines of the form's section into Vertalingen, found through the file's index.
		/// </summary>
		internal void LeesFormVertalingen(string Bestand, string FormNaam)
		{
			Text Source = default(Text);
			if (IndexLijst.Count == 0)
				LangUtils.Units.LangUtils.IndexeerBestandAdvList(Bestand, ref IndexLijst);
			Borland.Delphi.Units.System.AssignFile(ref Source, Bestand);
			try {
				if (LangUtils.Units.LangUtils.ZoekSectieAdvList(ref Source, -1, FormNaam, IndexLijst)) {
					while (!Source.Eof()) {
						TVertaling Vertaling = LangUtils.Units.LangUtils.LeesVertaling(ref Source);
						if (Vertaling.NaamForm != FormNaam)
							break;
						Vertalingen.Add(Vertaling);
					}
				}
			}
			finally {
				Borland.Delphi.Units.System.CloseFile(Source);
			}
		}

		/// <summary>
		/// Gives Comp the text of the current language, after OnTranslateComponent; an empty text
		/// leaves the component as it is.
		/// </summary>
		internal void Vertaal(Component Comp, TVertaling Vertaling)
		{
			string Tekst = Vertaling.Vertalingen[fTaalNummer - 1];
			if (fOnTranslateComponent != null)
				fOnTranslateComponent(this, Comp, Vertaling.TypeVertaling, ref Tekst);
			if (string.IsNullOrEmpty(Tekst))
				return;
			Vertaling.Vertalingen[fTaalNummer - 1] = Tekst;
			if (Comp is TRadioGroup)
				SetVertalingRadioGroup(Vertaling, (TRadioGroup)Comp);
			else if (Comp is TComboBox)
				SetVertalingComboBox(Vertaling, (TComboBox)Comp);
			else if (Comp is TListBox)
				SetVertalingListBox(Vertaling, (TListBox)Comp);
			else if (Comp is TMenuItem)
				SetVertalingMenuItem(Vertaling, (TMenuItem)Comp);
			else if (Comp is TControl)
				SetControlTranslation((TControl)Comp, Vertaling);
		}
	}
}
