/*
 * Produces unused copy names and reads localized names for library items. The string GetNextName
 * strips a trailing numeric "(n)" suffix, then probes the base name and "base(n)" forms against a
 * name list until one is free. The AliasedString overload runs that probe once for the default
 * name and once per alias, asking the supplied delegate for each language key's name list. GetName
 * resolves a language key to the default name or an alias value, and GetMaterialNames and
 * GetSectionNames gather such names across the model's databases. CloneCache copies the editable
 * entries of a cached item list.
 */
using System;
using System.Collections;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using GalreTia;
using GalreTia.Gateway.Client;
using GalreTia.Gateway.Client.Delphi;
using GalreTia.UBSM.General;
using Model = GalreTia.Gateway.Client.Delphi.Model;


namespace FenbeBex {
    [TUnitName("FenbeBex.LibraryOperations")]
    public partial class TLibOpTools {
        /// <summary>
        /// Returns name unchanged when it is free, otherwise the first free "base(n)". existingName
        /// ends true only when probing ran past 100 without finding a free name, and then the
        /// stripped base comes back with no suffix. Example: with List holding "Steel" and
        /// "Steel(1)", "Steel" matches and counter goes to 1, "Steel(1)" matches and counter goes
        /// to 2, and "Steel(2)" is free and is returned.
        /// </summary>
        internal static string GetNextName(bt Self, string name, TStrings List, ref bool existingName) {
            Int32 i = 0;
            Int32 counter = 0;
            // Only names that end in ")" and contain a "(" are stripped, so Split yields at least
            // two parts and the rebuild keeps at least one.
            if (((((name.EndsWith(")")))) && ((((name.Contains("(")))))))
            {
                {
                    String[] list;
                    String strnum;
                    String tempname;
                    tempname = name;
                    Char[] splitChars = new Char[1]{'('};
                    list = tempname.Split(splitChars);
                    if (((((list == null ? 0 : list.Length) > 0))))
                    {
                        // The last part holds whatever followed the final '(', such as "3)" for
                        // "Steel(3)".
                        strnum = list[(list == null ? 0 : list.Length) - 1];
                        if (((((strnum.EndsWith(")")))))) {
                            String startText = strnum;
                            Char[] openChars = new Char[1]{'('};
                            strnum = startText.TrimStart(openChars);
                            String endText = strnum;
                            Char[] closeChars = new Char[1]{')'};
                            strnum = endText.TrimEnd(closeChars);
                            // A non-numeric suffix such as "A(b)" throws here. That leaves counter
                            // at 0 and name untouched, because name is cleared only after the
                            // parse succeeds.
                            try {
                                counter = SysUtils.StrToInt(strnum);
                                name = "";
                                {
                                    Int32 b__1 = 0;
                                    // This rebuilds the base from every part except the last,
                                    // putting back the '(' characters the split removed, so
                                    // "A(b)(3)" becomes "A(b)".
                                    Int32 b__2 = (list == null ? 0 : list.Length) - 2;
            
                                    if (b__1 <= b__2){
                                        i = b__1;
                                        b__2++;
                                        do {
                                            name += (i > 0 ? "(" : "") + list[i];
                                            i++;
                                        } while (!(i == b__2));
                                    }
            
                                }
                            }
                            catch (Exception) {
                                counter = 0;
                            }
                        }
                    }
                }
            }
            // Each pass rescans the whole list for one candidate. Counter 0 stands for the bare
            // name and any other value for name plus "(counter)", compared with String.Compare's
            // default case-sensitive rules.
            do {
                existingName = false;
                {
                    Int32 b__3 = 0;
                    Int32 b__4 = List.Count;
            
                    for (i = b__3; i < b__4 && ((!(existingName))); ++ i)
                    {
                        if (((((counter == 0))))) {
                            if (((((System.String.Compare(List.get_Strings(i), name) == 0))))) {
                                existingName = true;
                            }
                        }
                        else {
                            if (((((System.String.Compare(List.get_Strings(i), name + "(" + SysUtils.IntToStr(counter) + ")") == 0))))) {
                                existingName = true;
                            }
                        }
                    }
            
                }
                if (((existingName))) {
                    counter ++ ;
                }
                else {
                    // The suffix is appended only once a free candidate is found. A stripped
                    // number is kept when it is free: "Steel(3)" with no "Steel(3)" in List
                    // returns "Steel(3)".
                    if (((((counter > 0))))) {
                        name+= "(" + SysUtils.IntToStr(counter) + ")";
                    }
                }
            } while (((((((existingName))) && ((((counter <= 100))))))));
            return name;
        }
        /// <summary>
        /// An empty l selects the default name. Any other l is matched against alias keys in order,
        /// the first equal key wins, and "" is returned when no alias has that key. l must not be
        /// null, since l.Equals is called on it.
        /// </summary>
        public static string GetName(bt Self, IItem item, string l) {
            if (((((l.Equals(""))))))
            {
                return item.Name.Default;
            }
            else {
                Int32 i = 0;
                Boolean found = false;
                {
                    Int32 b__1 = 0;
                    Int32 b__2 = item.Name.Aliases.Count;
            
                    // The match is tested in the increment step, which moves i one past the
                    // matching alias; that is why the result reads Aliases[i - 1].
                    for (i = b__1; i < b__2 && ((!(found))); found = item.Name.Aliases[i].Key.Equals(l), ++ i)
                    {
                    }
            
                }
                if (((found))) {
                    return item.Name.Aliases[i - 1].Value;
                }
                else {
                    return "";
                }
            }
        }
        /// <summary>
        /// Same lookup as the IItem overload, applied to overview items.
        /// </summary>
        public static string GetName(bt Self, OverviewItemBase item, string l) {
            if (((((l.Equals(""))))))
            {
                return item.Name.Default;
            }
            else {
                Int32 i = 0;
                Boolean found = false;
                {
                    Int32 b__1 = 0;
                    Int32 b__2 = item.Name.Aliases.Count;
            
                    for (i = b__1; i < b__2 && ((!(found))); found = item.Name.Aliases[i].Key.Equals(l), ++ i)
                    {
                    }
            
                }
                if (((found))) {
                    return item.Name.Aliases[i - 1].Value;
                }
                else {
                    return "";
                }
            }
        }
        /// <summary>
        /// Items whose lookup returns "" (no alias for l) are skipped, so the list can be shorter
        /// than the database; an empty database gives an empty list.
        /// </summary>
        public static TStringList GetMaterialNames(bt Self, Model model, string l) {
            Int32 i = 0;
            MaterialOverviewItem db;
            TStringList names = new TStringList();
            {
                Int32 b__1 = 0;
                // Count - 1 is the last index and skips the loop when below zero; it is then
                // raised by one to act as the exclusive stop value.
                Int32 b__2 = model.MaterialDatabase.Items.Count - 1;
        
                if (b__1 <= b__2){
                    i = b__1;
                    b__2++;
                    do {
                        db = model.MaterialDatabase.Items[i].Overview;
                        String name = GetName(Self, (IItem)db, l);
                        if (((((System.String.Compare(name, "") != 0))))) {
                            names.Add(name);
                        }
                        i++;
                    } while (!(i == b__2));
                }
        
            }
            return names;
        }
        /// <summary>
        /// Appends names from the parametric, custom and variable section databases, in that order.
        /// A name found in more than one database appears more than once.
        /// </summary>
        public static TStringList GetSectionNames(bt Self, Model model, string l) {
            Int32 i = 0;
            TStringList names = new TStringList();
            {
                Int32 b__1 = 0;
                Int32 b__2 = model.ParametricSectionDatabase.Items.Count - 1;
        
                if (b__1 <= b__2){
                    i = b__1;
                    b__2++;
                    do {
                        String name = GetName(Self, (IItem)model.ParametricSectionDatabase.Items[i].Overview, l);
                        if (((((System.String.Compare(name, "") != 0))))) {
                            names.Add(name);
                        }
                        i++;
                    } while (!(i == b__2));
                }
        
            }
            {
                Int32 b__3 = 0;
                Int32 b__4 = model.CustomSectionDatabase.Items.Count - 1;
        
                if (b__3 <= b__4){
                    i = b__3;
                    b__4++;
                    do {
                        String name = GetName(Self, (IItem)model.CustomSectionDatabase.Items[i].Overview, l);
                        if (((((System.String.Compare(name, "") != 0))))) {
                            names.Add(name);
                        }
                        i++;
                    } while (!(i == b__4));
                }
        
            }
            {
                Int32 b__5 = 0;
                Int32 b__6 = model.VariableSectionDatabase.Items.Count - 1;
        
                if (b__5 <= b__6){
                    i = b__5;
                    b__6++;
                    do {
                        String name = GetName(Self, (IItem)model.VariableSectionDatabase.Items[i].Overview, l);
                        if (((((System.String.Compare(name, "") != 0))))) {
                            names.Add(name);
                        }
                        i++;
                    } while (!(i == b__6));
                }
        
            }
            return names;
        }
        /// <summary>
        /// Makes the default and each alias value unique within its own language. The default is
        /// checked against the delegate's names for key "", and each alias against the names for
        /// its own key. Alias keys and their order are copied unchanged.
        /// </summary>
        public static AliasedString GetNextName(bt Self, Model model, AliasedString name, TGetNamesDelegate GetNamesDelegate) {
            Int32 i = 0;
            KeyStringValue alias;
            AliasedString output = new AliasedString();
            // Each probe overwrites existingName, and its value is never read here.
            Boolean existingName = default;
            output.Default = GetNextName(Self, name.Default, GetNamesDelegate(model, ""), ref existingName);
            {
                Int32 b__1 = 0;
                Int32 b__2 = name.Aliases.Count - 1;
        
                if (b__1 <= b__2){
                    i = b__1;
                    b__2++;
                    do {
                        alias = new KeyStringValue();
                        alias.Key = name.Aliases[i].Key;
                        alias.Value = GetNextName(Self, name.Aliases[i].Value, GetNamesDelegate(model, name.Aliases[i].Key), ref existingName);
                        output.Aliases.Add(alias);
                        i++;
                    } while (!(i == b__2));
                }
        
            }
            return output;
        }
        /// <summary>
        /// Clones only the entries that are not read-only, so output positions need not line up
        /// with value. Every element must implement IDatabaseItem, because the as cast gives null
        /// otherwise and reading IsReadOnly then throws.
        /// </summary>
        public static ArrayList CloneCache(bt Self, ArrayList value) {
            Int32 i = 0;
            ArrayList output = new ArrayList();
            Int32 b__1 = 0;
            Int32 b__2 = value.Count - 1;
            
            if (b__1 <= b__2){
                i = b__1;
                b__2++;
                do {
                    if (((((!((value[i] as IDatabaseItem).IsReadOnly))))))
                    {
                        output.Add((value[i] as IDatabaseItem).Clone());
                    }
                    i++;
                } while (!(i == b__2));
            }
            
            return output;
        }
    }
}
