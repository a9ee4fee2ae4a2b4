using Borland.Delphi;
using Borland.Vcl;

namespace LangUtils.Units
{
	public sealed partial class LangUtils
	{
		/// <summary>
		/// Reads one line written by SchrijfVertaling: form name, then component, text type and up to
		/// fifteen translations, tab separated; "*" stands for an empty translation. Compatibel tells
		/// whether the form name ended with "|" (a compatible line) rather than a tab.
		/// </summary>
		public static TVertaling LeesVertaling(ref Text Bestand, ref bool Compatibel)
		{
			TVertaling Result = new TVertaling();
			string Buffer = Bestand.ReadWideString();
			Bestand.ReadLn();
			string Stuk = "";
			int Pipe = Borland.Delphi.Units.System.Pos("|", Buffer);
			int Tab = Borland.Delphi.Units.System.Pos("\t", Buffer);
			Compatibel = Pipe > 0 && (Tab == 0 || Pipe < Tab);
			if (!SplitString(ref Buffer, Compatibel ? "|" : "\t", ref Stuk))
			{
				Result.NaamForm = Buffer;
				return Result;
			}
			Result.NaamForm = Stuk;
			Result.NaamComponent = LeesVeld(ref Buffer);
			Result.TypeVertaling = LeesVeld(ref Buffer);
			for (int i = 1; i <= AantalTalen; i++)
			{
				Stuk = LeesVeld(ref Buffer);
				Result.Vertalingen[i - 1] = Stuk == "*" ? "" : Stuk;
			}
			return Result;
		}

		/// <summary>
		/// The next tab-separated field; the last field runs to the end of the line.
		/// </summary>
		internal static string LeesVeld(ref string Buffer)
		{
			string Stuk = "";
			if (!SplitString(ref Buffer, "\t", ref Stuk))
			{
				Stuk = Buffer;
				Buffer = "";
			}
			return Stuk;
		}

		/// <summary>
		/// Opens the file and moves to a section, a run of lines with one form name: the SectieLijn-th
		/// run (1-based, as the index lists them) when it is known, else the first line whose form name
		/// is Naam. Returns false when there is no such section; the next LeesVertaling then reads the
		/// section's first line.
		/// </summary>
		public static bool ZoekSectie(ref Text Bestand, int SectieLijn, string Naam)
		{
			Borland.Delphi.Units.System.Reset(Bestand);
			int Lijn = 0;
			int Sectie = 0;
			string Vorige = "";
			bool Gevonden = false;
			while (!Gevonden && !Bestand.Eof())
			{
				Lijn++;
				string FormNaam = LeesVertaling(ref Bestand).NaamForm;
				if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(FormNaam, Vorige) != 0)
				{
					Sectie++;
					Vorige = FormNaam;
				}
				if (SectieLijn == -1)
					Gevonden = Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(FormNaam, Naam) == 0;
				else
					Gevonden = Sectie == SectieLijn;
			}
			if (!Gevonden)
			{
				return false;
			}
			Borland.Delphi.Units.System.Reset(Bestand);
			for (int i = 1; i < Lijn; i++)
			{
				Bestand.ReadLn();
			}
			return true;
		}
	}
}
