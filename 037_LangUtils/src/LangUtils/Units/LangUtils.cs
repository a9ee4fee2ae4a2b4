/*
 * Reads, rewrites and indexes translation files, where each entry is one TVertaling that
 * LeesVertaling reads and SchrijfVertaling writes back. KopieerBestand streams a whole file
 * through LeesVertaling. It copies the entries of every other section into TaalStr.TMP after the
 * bom bytes, and it collects the entries of the named section into a list. IndexeerBestand and
 * IndexeerBestandAdvList record where each run of entries with the same form name begins, either
 * in a .ind file or as TIndex objects. ZoekSectieAdvList uses such a list to choose a section line
 * before it calls ZoekSectie. The methods share no state except the AantalTalen and bom constants.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;
using LangUtils;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Delphi.Units;
using Borland.Vcl.Units;
namespace LangUtils.Units
{
	public sealed partial class LangUtils
	{
		/// <summary>
		/// Number of language slots. It must match the 15-element Vertalingen array and the end
		/// test of SchrijfVertaling's loop, which uses the literal 16, so all three must change
		/// together.
		/// </summary>
		public const byte AantalTalen = (byte)(15);

		/// <summary>
		/// KopieerBestand writes these bytes at the start of TaalStr.TMP before any text is
		/// appended.
		/// </summary>
		internal readonly static byte[] bom = new byte[]
		{ 239, 187, 191 };

		/// <summary>
		/// Pos is 1-based and returns 0 when the separator is absent. In that case Result is false,
		/// StringStuk is "" and VolledigeString is left untouched. On a match, the offsets Pos - 1
		/// and Pos + 1 step over exactly one character, so they fit a one-character separator.
		/// </summary>
		internal static bool SplitString(ref string VolledigeString, string SplitsString, ref string StringStuk)
		{
			bool Result = false;
			int Pos = 0;
			StringStuk = "";
			//uit de Buffer-String het deel 't/m het scheidingsteken splitsen
			Pos = Borland.Delphi.Units.System.Pos(SplitsString, VolledigeString);
			Result = Pos > 0;
			if (Result)
			{
				StringStuk = Borland.Delphi.Units.System.__n96faef23f3f411bd0cf79c45(VolledigeString, 1, Pos - 1);
				//resterende deel van de Buffer
				VolledigeString = Borland.Delphi.Units.System.__n96faef23f3f411bd0cf79c45(VolledigeString, (Pos + 1), VolledigeString.Length - Pos);
			}
			return Result;
		} //SplitString

		/// <summary>
		/// Like SplitString, this searches with Pos, so it splits at the first occurrence. Pos is
		/// re-evaluated in each expression, always on the string as it was before VolledigeString
		/// is reassigned.
		/// </summary>
		internal static bool SplitStringLast(ref string VolledigeString, string SplitsString, ref string StringStuk)
		{
			bool Result = Borland.Delphi.Units.System.Pos(SplitsString, VolledigeString) > 0;
			StringStuk = "";
			if (Result)
			{
				StringStuk = Borland.Delphi.Units.System.__n96faef23f3f411bd0cf79c45(VolledigeString, 1, Borland.Delphi.Units.System.Pos(SplitsString, VolledigeString) - 1);
				//resterende deel van de Buffer
				VolledigeString = Borland.Delphi.Units.System.__n96faef23f3f411bd0cf79c45(VolledigeString, Borland.Delphi.Units.System.Pos(SplitsString, VolledigeString) + 1, VolledigeString.Length - Borland.Delphi.Units.System.Pos(SplitsString, VolledigeString));
			}
			return Result;
		} //SplitStringLast

		/// <summary>
		/// Writes one entry as a single line. In compatible mode every field is written. Otherwise,
		/// empty component, type and translation fields are skipped.
		/// </summary>
		public static void SchrijfVertaling(ref Text Bestand, TVertaling Vertaling, [System.Runtime.InteropServices.DefaultParameterValueAttribute(true)] bool Compatibel)
		{
			string Buffer = null;
			int i = 0;
			// Only the form name's separator differs between the modes: "|" when compatible, a tab
			// otherwise.
			if (Compatibel)
				Buffer = Vertaling.NaamForm + "|";
			else
				Buffer = Vertaling.NaamForm + "\t";
			Bestand.WriteWideString(Buffer, 0).Flush();
			Borland.Delphi.Units.System.__n59b97438b7f5db8dad1b3afd();
			if (Compatibel || !Compatibel && Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Vertaling.NaamComponent, "") != 0)
			{
				Buffer = Vertaling.NaamComponent + "\t";
				Bestand.WriteWideString(Buffer, 0).Flush();
				Borland.Delphi.Units.System.__n59b97438b7f5db8dad1b3afd();
			}
			if (Compatibel || !Compatibel && Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Vertaling.TypeVertaling, "") != 0)
			{
				Buffer = Vertaling.TypeVertaling + "\t";
				Bestand.WriteWideString(Buffer, 0).Flush();
				Borland.Delphi.Units.System.__n59b97438b7f5db8dad1b3afd();
			}
			// i runs from 1 to 15, so Vertalingen[i - 1] covers indexes 0 to 14.
			i = 1;
			do
			{
				if (Compatibel || !Compatibel && Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Vertaling.Vertalingen[i - 1], "") != 0)
				{
					// The "*" placeholder can only be reached in compatible mode, because the
					// outer test skips empty slots in the other mode. It keeps all 15 columns
					// present.
					if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Vertaling.Vertalingen[i - 1], "") == 0)
						Buffer = "*";
					else
						Buffer = Vertaling.Vertalingen[i - 1];
					// Slots 1 to 14 end with a tab; slot 15 ends the line with CR LF.
					if (i < LangUtils.AantalTalen)
						Buffer = Buffer + "\t";
					else
						Buffer = Buffer + "\r" + "\n";
					Bestand.WriteWideString(Buffer, 0).Flush();
					Borland.Delphi.Units.System.__n59b97438b7f5db8dad1b3afd();
				}
				i++;
			}
			while (!(i == 16));
			// Non-compatible lines get an extra line break after the loop.
			if (!Compatibel)
			{
				Buffer = "\r\n";
				Bestand.WriteWideString(Buffer, 0).Flush();
				Borland.Delphi.Units.System.__n59b97438b7f5db8dad1b3afd();
			}
		} //SchrijfVertaling

		/// <summary>
		/// When BestandsNaam does not exist, nothing is written and VertalingenLijst is not
		/// changed.
		/// </summary>
		public static void KopieerBestand(string BestandsNaam, TList VertalingenLijst, string ExclForm)
		{
			Text Kopie = default(Text);
			Text Buffer2 = default(Text);
			TVertaling Vertaling = null;
			Stream MyStream = null;
			BinaryWriter Writer = null;
			string ExclSections = "";
			bool Dummy = false;
			ExclSections = ExclForm;
			if (SysUtils.FileExists(BestandsNaam))
			{
				Borland.Delphi.Units.System.__na044272106ae1f054dd32890(ref Kopie, BestandsNaam);
				Borland.Delphi.Units.System.__n35bc455062a619f2579e4bdf(Kopie);
				Borland.Delphi.Units.System.__n59b97438b7f5db8dad1b3afd();
				// Create truncates an older TaalStr.TMP, so only the BOM remains before the
				// text is appended.
				MyStream = new FileStream("TaalStr.TMP", FileMode.Create, FileAccess.ReadWrite);
				try
				{
					Writer = new BinaryWriter(MyStream);
					try
					{
						Writer.Write(bom);
					}
					finally
					{
						Writer.Close();
					}
				}
				finally
				{
					MyStream.Close();
				}
				Borland.Delphi.Units.System.__na044272106ae1f054dd32890(ref Buffer2, "TaalStr.TMP");
				Borland.Delphi.Units.System.__ncc5d4a011bd1f27e1864c81e(Buffer2);
				Borland.Delphi.Units.System.__n59b97438b7f5db8dad1b3afd();
				try
				{
					while (!Kopie.Eof())
					{
						// The flag is reset before each read so a value from the previous entry
						// cannot carry over.
						Dummy = false;
						Vertaling = LangUtils.LeesVertaling(ref Kopie, ref Dummy);
						if (Vertaling != null && Dummy)
						{
							//vertaling gelezen...
							if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Vertaling.NaamForm, ExclSections) != 0 && Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Vertaling.NaamForm, "") != 0)
							{ //section niet opgenomen in voedingslijst...
								// Entries outside the excluded section are copied in compatible
								// format and then freed, because nothing else keeps them.
								SchrijfVertaling(ref Buffer2, Vertaling, true);
								Vertaling.Free();
							}
							else
							{
								// Entries of the excluded section that have both a form and a
								// component name go to VertalingenLijst, which then holds them.
								// The other entries in that section are neither written nor added.
								if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Vertaling.NaamForm, "") != 0 && Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Vertaling.NaamComponent, "") != 0)
									VertalingenLijst.Add(Vertaling);
							}
						}
						else
						{
							//section: alles overzetten
							SchrijfVertaling(ref Buffer2, Vertaling, false);
						} //if vertaling <> nil
					} //while !Kopie.Eof() do
				}
				finally
				{
					// Both files are closed even if reading or writing throws.
					Borland.Delphi.Units.System.__nd73bff9837e11f3bfecdee3e(Buffer2);
					Borland.Delphi.Units.System.__n59b97438b7f5db8dad1b3afd();
					Borland.Delphi.Units.System.__nd73bff9837e11f3bfecdee3e(Kopie);
					Borland.Delphi.Units.System.__n59b97438b7f5db8dad1b3afd();
				}
			} //if SysUtils::FileExists(BestandsNaam) then ...
		} //KopieerBestand

		public static bool ZoekSectieAdvList(ref Text Bestand, int SectieLijn, string Naam, TList hIndex)
		{
			int i = 0;
			// The Count > 0 test is needed because the do-while body runs at least once and would
			// read item 0 of an empty list. A SectieLijn other than -1 skips the search.
			if (hIndex.Count > 0 && SectieLijn == -1)
			{
				i = 0;
				do
				{
					i++;
					// SectieLijn becomes the 1-based list position i, not TIndex.Positie. For the
					// list [A, B, C] and Naam "B", the loop stops with SectieLijn = 2. With no
					// match it stays -1.
					if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747((hIndex.get_Items(i - 1) as TIndex).Naam, Naam) == 0)
						SectieLijn = i;
				}
				while (!(!(SectieLijn == -1) || i == hIndex.Count));
			}
			bool Result = ZoekSectie(ref Bestand, SectieLijn, Naam);
			return Result;
		} //ZoekSectieAdvList

		public static void IndexeerBestand(string Naam)
		{
			Text Lezen = default(Text);
			Text SchrijfNaar = default(Text);
			string FormNaam = null;
			TVertaling Vertaling = null;
			int Index = 0;
			if (SysUtils.FileExists(Naam))
			{
				Borland.Delphi.Units.System.__na044272106ae1f054dd32890(ref Lezen, Naam);
				Borland.Delphi.Units.System.__n35bc455062a619f2579e4bdf(Lezen);
				Borland.Delphi.Units.System.__n59b97438b7f5db8dad1b3afd();
				// The name keeps Naam minus the length of its extension and appends ".ind". For
				// example, Taal.lng (8 - 4 = 4 characters kept) gives Taal.ind.
				FormNaam = Borland.Delphi.Units.System.__n96faef23f3f411bd0cf79c45(Naam, 1, Naam.Length - SysUtils.ExtractFileExt(Naam).Length) + ".ind";
				Borland.Delphi.Units.System.__na044272106ae1f054dd32890(ref SchrijfNaar, FormNaam);
				Borland.Delphi.Units.System.__n7dd30df0ee08fa2fa5829c2f(SchrijfNaar);
				Borland.Delphi.Units.System.__n59b97438b7f5db8dad1b3afd();
				try
				{
					// FormNaam is reused here to track the previous form name. Because it starts
					// as "", leading entries with an empty form name are not indexed.
					FormNaam = "";
					Index = 0;
					while (!Lezen.Eof())
					{
						Vertaling = LangUtils.LeesVertaling(ref Lezen);
						Index++;
						//vertaling gelezen...
						if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Vertaling.NaamForm, FormNaam) != 0)
						{ //tag gevonden...
							SchrijfNaar.WriteWideString(Vertaling.NaamForm, 0).WriteLn();
							Borland.Delphi.Units.System.__n59b97438b7f5db8dad1b3afd();
							SchrijfNaar.WriteInteger(Index, 0).WriteLn();
							Borland.Delphi.Units.System.__n59b97438b7f5db8dad1b3afd();
							FormNaam = Vertaling.NaamForm;
						}
					}
				}
				finally
				{
					Borland.Delphi.Units.System.__nd73bff9837e11f3bfecdee3e(Lezen);
					Borland.Delphi.Units.System.__n59b97438b7f5db8dad1b3afd();
					Borland.Delphi.Units.System.__nd73bff9837e11f3bfecdee3e(SchrijfNaar);
					Borland.Delphi.Units.System.__n59b97438b7f5db8dad1b3afd();
				}
			}
		} //IndexeerBestand

		public static void IndexeerBestandAdvList(string Naam, ref TList hIndex)
		{
			Text Lees = default(Text);
			// The list is cleared first, so it ends up empty when the file does not exist.
			hIndex.Clear();
			if (SysUtils.FileExists(Naam))
			{
				Borland.Delphi.Units.System.__na044272106ae1f054dd32890(ref Lees, Naam);
				Borland.Delphi.Units.System.__n35bc455062a619f2579e4bdf(Lees);
				Borland.Delphi.Units.System.__n59b97438b7f5db8dad1b3afd();
				try
				{
					TVertaling Vert = null;
					TIndex Ind = null;
					int Index = 0;
					string FormNaam = "";
					Index = 0;
					while (!Lees.Eof())
					{
						Vert = LangUtils.LeesVertaling(ref Lees);
						Index++;
						//vertaling gelezen...
						if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Vert.NaamForm, FormNaam) != 0)
						{ //FormTag gevonden...
							Ind = new TIndex();
							Ind.Naam = Vert.NaamForm;
							// Positie is the 1-based count of entries read up to and including
							// this one.
							Ind.Positie = Index;
							hIndex.Add(Ind);
							FormNaam = Vert.NaamForm;
						}
					}
				}
				finally
				{
					Borland.Delphi.Units.System.__nd73bff9837e11f3bfecdee3e(Lees);
					Borland.Delphi.Units.System.__n59b97438b7f5db8dad1b3afd();
				}
			} //FileExists
		} //IndexeerBestandAdvList

		/// <summary>
		/// Reads one entry and discards the extra flag that the two-argument overload returns by
		/// reference.
		/// </summary>
		public static TVertaling LeesVertaling(ref Text Bestand)
		{
			bool Dummy = false;
			TVertaling Result = LangUtils.LeesVertaling(ref Bestand, ref Dummy);
			return Result;
		} //LeesVertaling
	} //class LangUtils
} //namespace LangUtils.Units
