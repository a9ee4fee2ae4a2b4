/*
 * Supplies the program's fixed language tables and starts an outside initialization step. Two
 * lookups cover the same thirteen language codes: one gives each code a number and the other gives
 * each code its native-language name. Each lookup builds a new collection on every call. The
 * static constructor calls InitializeUnit once before the class is first used, and that call hands
 * setup to TGlobalVariables.
 */
using System.Collections.Generic;
using System.Collections;

namespace GalreTia.Units
{
    public sealed class GlobalVariables
    {
        /// <summary>
        /// The runtime runs this once, before the first access to any static member, so the
        /// TGlobalVariables setup happens before either table is built.
        /// </summary>
        static GlobalVariables()
        {
            InitializeUnit();
        }

        /// <summary>
        /// Entries are boxed KeyValuePair&lt;string, int&gt; values, so callers must cast each
        /// item. The numbers run from 1 to 13 in the order the entries are added, for example "en"
        /// is 1 and "ro" is 13.
        /// </summary>
        internal static ArrayList GetLanguageDictionary()
        {
            ArrayList resultLanguageDictionary = new ArrayList();
            resultLanguageDictionary.Add(new KeyValuePair<string, int>("en", 1));
            resultLanguageDictionary.Add(new KeyValuePair<string, int>("nl", 2));
            resultLanguageDictionary.Add(new KeyValuePair<string, int>("fr", 3));
            resultLanguageDictionary.Add(new KeyValuePair<string, int>("es", 4));
            resultLanguageDictionary.Add(new KeyValuePair<string, int>("de", 5));
            resultLanguageDictionary.Add(new KeyValuePair<string, int>("pl", 6));
            resultLanguageDictionary.Add(new KeyValuePair<string, int>("pt", 7));
            resultLanguageDictionary.Add(new KeyValuePair<string, int>("zh", 8));
            resultLanguageDictionary.Add(new KeyValuePair<string, int>("it", 9));
            resultLanguageDictionary.Add(new KeyValuePair<string, int>("lt", 10));
            resultLanguageDictionary.Add(new KeyValuePair<string, int>("ru", 11));
            resultLanguageDictionary.Add(new KeyValuePair<string, int>("lv", 12));
            resultLanguageDictionary.Add(new KeyValuePair<string, int>("ro", 13));
            return resultLanguageDictionary;
        }

        /// <summary>
        /// Dictionary.Add throws on a repeated key, so each code may appear only once here. The
        /// keys match the codes in GetLanguageDictionary.
        /// </summary>
        internal static Dictionary<string, string> GetNativeCultureDictionary()
        {
            Dictionary<string, string> resultLanguageDictionary = new Dictionary<string, string>();
            resultLanguageDictionary.Add("en", "English");
            resultLanguageDictionary.Add("nl", "Nederlands");
            resultLanguageDictionary.Add("fr", "Français");
            resultLanguageDictionary.Add("es", "Español");
            resultLanguageDictionary.Add("de", "Deutsch");
            resultLanguageDictionary.Add("pl", "Polski");
            resultLanguageDictionary.Add("pt", "Português");
            resultLanguageDictionary.Add("zh", "中文");
            resultLanguageDictionary.Add("it", "Italiano");
            resultLanguageDictionary.Add("lt", "Lietuviškai");
            resultLanguageDictionary.Add("ru", "Русский");
            resultLanguageDictionary.Add("lv", "Latviešu");
            resultLanguageDictionary.Add("ro", "Română");
            return resultLanguageDictionary;
        } 

        /// <summary>
        /// Because this method is public, callers can run it again after the static constructor has
        /// already called it.
        /// </summary>
        public static void InitializeUnit()
        {
            TGlobalVariables.Initialize(TGlobalVariables.es.rd);
        }
    }
}
