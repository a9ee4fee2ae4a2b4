/*
 * Holds shared constants: window message ids, file and folder names, text colors and a dash
 * character. Its static constructor only triggers the Windows, Messages, Classes, Graphics,
 * Controls and Types units and then calls the empty wb.
 */
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl;


using Borland.Vcl.Units;

namespace Galretia.Units {
    #region Class DefinitionType
    public sealed class DefinitionType {

        #region Consts
        public const byte NumberOfUsedCombinationTypes = 13;
        /// <summary>
        /// 1025 is WM_USER (1024) plus one, and WM_ITEMSCHANGED follows at 1026.
        /// </summary>
        public const ushort WM_PROPERTYCHANGED = 1025;
        public const ushort WM_ITEMSCHANGED = 1026;
        /// <summary>
        /// This evaluates to 1034. Below, WM_GATEWAY_ERROR is 34127, WM_GATEWAY_LOGINUPDATE is
        /// 34128 and WM_ERROR is 1037, and all of these fit in a ushort.
        /// </summary>
        public const ushort CM_SET_SELECTION = 1027 + 7;
        public const ushort WM_GATEWAY_ERROR = 1025 + 33102;
        public const ushort WM_GATEWAY_LOGINUPDATE = 1027 + 33101;
        public const ushort WM_ERROR = 1025 + 12;
        /// <summary>
        /// The leading space keeps the suffix apart from the name it follows.
        /// </summary>
        public const string DUPLICATENAMEADDITION = " [MODIFIED]";
        public const string SETTINGSLIB = "LibrarySettings.xml";
        public const string SERVICETOOL = "GalreTia.Gateway.ConfigurationTool.exe";
        public const string SERVICETOOLFOLDER = "ConfigurationTool";
        /// <summary>
        /// TColor packs $00BBGGRR, so 8421504 ($808080) is mid gray, 255 is pure red and 0 is
        /// black.
        /// </summary>
        public const TColor DEFTEXTCOLOR = (TColor)8421504;
        public const TColor ERRORTEXTCOLOR = (TColor)255;
        public const TColor TEXTCOLOR = (TColor)0;
        public const char DEFTEXT = '-';
        #endregion

        static DefinitionType() {
            RuntimeHelpers.RunClassConstructor(typeof(DefinitionType).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Messages).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Types).TypeHandle);
            Galretia.Units.DefinitionType.wb();
        }

        public static void wb() {
        }
    }
    #endregion
}
