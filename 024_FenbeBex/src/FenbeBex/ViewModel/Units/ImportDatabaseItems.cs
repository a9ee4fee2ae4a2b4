/*
 * Builds file-dialog filter strings from a TStringList whose strings are descriptions and whose
 * attached objects hold extensions. ToFilter joins the entries with "|" as description, mask in
 * parentheses, then the bare mask, and calls ToExtensionMask to turn an extension list into
 * "*.ext" patterns joined by ";". An empty list yields "".
 */
using Borland.Vcl;
using Borland.Vcl.Units;

namespace FenbeBex.ViewModel.Units
{
    public sealed class ImportDatabaseItems
    {
        internal static string ToExtensionMask(TStringList value)
        {
            string mask = "";
            for (int i = 0; i < value.Count; i++)
            {
                // The separator is skipped for the first entry, so {"png","jpg"} becomes
                // "*.png;*.jpg".
                mask = string.Concat(mask, StrUtils.IfThen(i == 0, "", ";"), "*.", value.get_Strings(i));
            }
            return mask;
        }

        internal static string ToFilter(TStringList value)
        {
            string filter = "";
            for (int i = 0; i < value.Count; i++)
            {
                TStringList extensions = null;
                filter = string.Concat(filter, StrUtils.IfThen(i == 0, "", "|"), value.get_Strings(i));
                // A single string is wrapped in a new list. Any other object, or none, leaves
                // extensions null and gives an empty mask, e.g. "Text ()|".
                object item = value.get_Objects(i);
                if (item is string)
                {
                    extensions = new TStringList();
                    extensions.Add((string)item);
                }
                else if (item is TStringList)
                {
                    extensions = (TStringList)item;
                }
                string mask;
                if ((object)extensions != null)
                    mask = ToExtensionMask(extensions);
                else
                    mask = "";
                // For "Images" with {"png","jpg"} this appends "Images (*.png;*.jpg)|*.png;*.jpg".
                filter = string.Concat(filter, " (", mask, ")|", mask);
            }
            return filter;
        }

        private static class Declarations
        {
            private static IImportDatabaseItems IImportDatabaseItems;
            private static TTestImportDatabaseItems TTestImportDatabaseItems;
            private static TImportMaterialManager TImportMaterialManager;
            private static DOnGroupsImported DOnGroupsImported;
            private static TImportSectionManager TImportSectionManager;
        }
    }
}
