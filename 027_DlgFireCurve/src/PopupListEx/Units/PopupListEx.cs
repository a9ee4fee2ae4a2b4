/*
 * Replaces the global PopupList with a TPopupListEx the first time the class is used, and declares
 * three consecutive message constants.
 */
using System.Windows.Forms;
using Borland.Delphi;
using Borland.Vcl;
using static Borland.Vcl.Units.Menus;

namespace PopupListEx.Units
{
    public sealed class PopupListEx
    {

        public const ushort
            CM_MENU_CLOSED = 46057, 
            CM_ENTER_MENU_LOOP = 46058, 
            CM_EXIT_MENU_LOOP = 46059;

        static PopupListEx()
        {
            Initialize();
        }

        public static void Initialize()
        {
            // The existing list is freed before the new one is assigned, so the old instance is
            // released rather than dropped.
            PopupList.Free();
            PopupList = new TPopupListEx();
        }

    }
}
