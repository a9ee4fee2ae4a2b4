using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;
using Borland.Delphi;
using Borland.Vcl;
using GalreTia.UBSM.Physical;
namespace Borland.Vcl.Units
{
    sealed partial class Windows
    {
        /// <summary>
        /// With CharSet.Auto the buffer length is counted in characters; the StringBuilder passed
        /// in must have at least nBufferLength capacity.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint="GetTempPath", CharSet=CharSet.Auto, SetLastError=true)]
        [SuppressUnmanagedCodeSecurityAttribute]
        internal static extern uint GetTempPath(uint nBufferLength,StringBuilder lpBuffer);
#if false // also in 027's piece of this partial class, which builds
        [DllImport("gdi32.dll", EntryPoint="CreateRectRgn", CharSet=CharSet.Ansi, SetLastError=true)]
        [SuppressUnmanagedCodeSecurityAttribute]
        [return: THandle]
        internal static extern IntPtr CreateRectRgn(int p1,int p2,int p3,int p4);
#endif
#if false // also in 031's piece of this partial class, which builds
        [DllImport("gdi32.dll", EntryPoint="SelectClipRgn", CharSet=CharSet.Ansi, SetLastError=true)]
        [SuppressUnmanagedCodeSecurityAttribute]
        internal static extern int SelectClipRgn([THandle]IntPtr DC,[THandle]IntPtr Region);
#endif
#if false // a stand-in in stubs/Borland/Units (user32 is not here), which builds
        [DllImport("user32.dll", EntryPoint="DrawFocusRect", CharSet=CharSet.Ansi, SetLastError=true)]
        [SuppressUnmanagedCodeSecurityAttribute]
        internal static extern LongBool DrawFocusRect([THandle]IntPtr hDC,[In]ref TRect lprc);
#endif
#if false // a stand-in in stubs/Borland/Units (user32 is not here), which builds
        /// <summary>
        /// Passing -1 as nCount makes DrawText treat lpString as null-terminated; the rectangle is
        /// passed by ref because some uFormat flags write back into it.
        /// </summary>
        [DllImport("user32.dll", EntryPoint="DrawText", CharSet=CharSet.Auto, SetLastError=true)]
        [SuppressUnmanagedCodeSecurityAttribute]
        internal static extern int DrawText([THandle]IntPtr hDC,string lpString,int nCount,ref TRect lpRect,uint uFormat);
#endif
#if false // a stand-in in stubs/Borland/Units (user32 is not here), which builds
        [DllImport("user32.dll", EntryPoint="GetCursorPos", CharSet=CharSet.Ansi, SetLastError=true)]
        [SuppressUnmanagedCodeSecurityAttribute]
        internal static extern LongBool GetCursorPos(out TPoint lpPoint);
#endif
        [DllImport("user32.dll", EntryPoint="GetForegroundWindow", CharSet=CharSet.Ansi, SetLastError=true)]
        [SuppressUnmanagedCodeSecurityAttribute]
        [return: THandle]
        internal static extern IntPtr GetForegroundWindow();
        /// <summary>
        /// The high bit of the result, which makes the short negative, means the key is down; the
        /// low bit is the toggle state.
        /// </summary>
        [DllImport("user32.dll", EntryPoint="GetKeyState", CharSet=CharSet.Ansi, SetLastError=true)]
        [SuppressUnmanagedCodeSecurityAttribute]
        internal static extern short GetKeyState(int nVirtKey);
#if false // a stand-in in stubs/Borland/Units (user32 is not here), which builds
        [DllImport("user32.dll", EntryPoint="GetSysColor", CharSet=CharSet.Ansi, SetLastError=true)]
        [SuppressUnmanagedCodeSecurityAttribute]
        internal static extern uint GetSysColor(int nIndex);
#endif
        /// <summary>
        /// This returns a pointer-sized value, but on 64-bit Windows user32 exports GetWindowLong
        /// only as a 32-bit call, and GetWindowLongPtr is the pointer-sized one.
        /// </summary>
        [DllImport("user32.dll", EntryPoint="GetWindowLong", CharSet=CharSet.Auto, SetLastError=true)]
        [SuppressUnmanagedCodeSecurityAttribute]
        [return: THandle]
        internal static extern IntPtr GetWindowLong([THandle]IntPtr hWnd,int nIndex);
#if false // a stand-in in stubs/Borland/Units (user32 is not here), which builds
        [DllImport("user32.dll", EntryPoint="LoadBitmap", CharSet=CharSet.Auto, SetLastError=true)]
        [SuppressUnmanagedCodeSecurityAttribute]
        [return: THandle]
        internal static extern IntPtr LoadBitmap([THandle]IntPtr hInstance,string lpBitmapName);
#endif
#if false // a stand-in in stubs/Borland/Units (user32 is not here), which builds
        [DllImport("user32.dll", EntryPoint="MessageBox", CharSet=CharSet.Auto, SetLastError=true)]
        [SuppressUnmanagedCodeSecurityAttribute]
        internal static extern int MessageBox([THandle]IntPtr hWnd,string lpText,string lpCaption,uint uType);
#endif
#if false // a stand-in in stubs/Borland/Units (user32 is not here), which builds
        /// <summary>
        /// PostMessage queues the message and returns at once; SendMessage below waits until the
        /// target window has handled it and returns its result.
        /// </summary>
        [DllImport("user32.dll", EntryPoint="PostMessage", CharSet=CharSet.Auto, SetLastError=true)]
        [SuppressUnmanagedCodeSecurityAttribute]
        internal static extern LongBool PostMessage([THandle]IntPtr hWnd,uint Msg,[THandle]IntPtr wParam,[THandle]IntPtr lParam);
#endif
#if false // a stand-in in stubs/Borland/Units (user32 is not here), which builds
        [DllImport("user32.dll", EntryPoint="SendMessage", CharSet=CharSet.Auto, SetLastError=true)]
        [SuppressUnmanagedCodeSecurityAttribute]
        [return: THandle]
        internal static extern IntPtr SendMessage([THandle]IntPtr hWnd,uint Msg,[THandle]IntPtr wParam,[THandle]IntPtr lParam);
#endif
#if false // a stand-in in stubs/Borland/Units (user32 is not here), which builds
        /// <summary>
        /// uFlags controls which of the position, size and z-order arguments are used; the rest are
        /// ignored.
        /// </summary>
        [DllImport("user32.dll", EntryPoint="SetWindowPos", CharSet=CharSet.Ansi, SetLastError=true)]
        [SuppressUnmanagedCodeSecurityAttribute]
        internal static extern LongBool SetWindowPos([THandle]IntPtr hWnd,[THandle]IntPtr hWndInsertAfter,int X,int Y,int cx,int cy,uint uFlags);
#endif
#if false // also in 027's piece of this partial class, which builds
        static Windows()
        {
            // A class constructor runs at most once per type, so asking the runtime to run this
            // type's own constructor from inside it does not recurse; the later calls make sure
            // the listed units are initialised before this one.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Types).TypeHandle);
            // The static constructor ends by calling the empty type() hook, so anything added to
            // type() runs after every unit listed above has been initialised.
            type();
        }
#endif
#if false // also in 027's piece of this partial class, which builds
        internal static uint RGB(byte r,byte g,byte b)
        {
            // Windows COLORREF layout: red in the low byte, green in bits 8-15, blue in bits
            // 16-23, top byte zero. Example: RGB(0x12, 0x34, 0x56) gives 0x00563412, so do not
            // swap the shift amounts to match a written "RRGGBB" order.
            return (uint)((r | (g << 8)) | (b << 16));
        }
#endif
        internal static void type()
        {
        }
        /// <summary>
        /// Only records the names declared by this unit; the fields are never read.
        /// </summary>
        class Types
        {
            LongBool BOOL;
            IntPtr LPCWSTR;
            IntPtr PSID;
            IntPtr PSECURITY_DESCRIPTOR;
            IntPtr FARPROC;
            IntPtr TFarProc;
            IntPtr PROC_22;
            TPoint TPoint;
            TRect TRect;
            TPoint tagPoint;
            TPoint _POINTL;
            TPoint TPointL;
            IntPtr ENUMRESTYPEPROC;
            IntPtr ENUMRESNAMEPROC;
            IntPtr ENUMRESLANGPROC;
            IntPtr TWinTrustSubject;
            tagMSG TMsg;
            tagMSG MSG;
            IntPtr HDEVNOTIFY;
        }
    }
}
namespace MaterialTypeChooser.Units
{
    public sealed class MaterialTypeChooser
    {
        static MaterialTypeChooser()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MaterialTypeChooser).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Messages).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Variants).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ExtCtrls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Language.Units.Language).TypeHandle);
            type();
        }
        /// <summary>
        /// Shows the material dialog modally and maps the checked radio button to a MaterialType;
        /// unlike ShowUpdateLibForm the modal result is not checked, so closing the dialog still
        /// returns the selection that was last checked.
        /// </summary>
        public static MaterialType GiveMaterialTypeChoose(int language)
        {
            TMaterialTypeChooseForm MaterialTypeChooser;
            // The form is owned by the application object, yet it is still freed explicitly in the
            // finally block below once its state has been read.
            MaterialTypeChooser = new TMaterialTypeChooseForm(Borland.Vcl.Units.Forms.Application);
            try
            {
                // The language must be set before ShowModal so the form can use it while it is
                // shown.
                MaterialTypeChooser.language = language;
                // The radio buttons are read only after ShowModal returns, while the form still
                // exists and before Free runs in the finally block.
                MaterialTypeChooser.ShowModal();
                // The checks run in order, so if more than one button were checked the first in
                // this list wins; RadioButton4 is never tested and, like no selection, leads to
                // NotDefined.
                if (MaterialTypeChooser.RadioButton1.Checked)
                {
                    return MaterialType.Steel;
                }
                else if (MaterialTypeChooser.RadioButton2.Checked)
                {
                    return MaterialType.Concrete;
                }
                else if (MaterialTypeChooser.RadioButton3.Checked)
                {
                    return MaterialType.Timber;
                }
                else if (MaterialTypeChooser.RadioButton5.Checked)
                {
                    return MaterialType.Custom;
                }
                else
                {
                    // Returned when none of the tested buttons is checked.
                    return MaterialType.NotDefined;
                }
            }
            finally { MaterialTypeChooser.Free(); }
        }
        /// <summary>
        /// Empty hook that runs last in the static constructor; the same pattern recurs in every
        /// unit below.
        /// </summary>
        public static void type()
        {
        }
        class Types
        {
            TMaterialTypeChooseForm TMaterialTypeChooseForm;
        }
    }
}
namespace UpdateLib.Units
{
    public sealed class UpdateLib
    {
        static UpdateLib()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(UpdateLib).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Messages).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Variants).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ExtCtrls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Language.Units.Language).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Buttons).TypeHandle);
            type();
        }
        /// <summary>
        /// Shows the update-library dialog modally and returns a code from 0 to 4 built from the
        /// controls' state after it closes; 0 means nothing was chosen or the dialog was not
        /// confirmed with result 1.
        /// </summary>
        public static short ShowUpdateLibForm(int language)
        {
            TUpdateLibForm UpdateLibForm;
            // Starts at 0 so that every path through the nested checks that sets nothing returns
            // 0.
            short Result=(short)(0);
            UpdateLibForm = new TUpdateLibForm(Borland.Vcl.Units.Forms.Application);
            try
            {
                // Set before ShowModal for the same reason as in the material dialog.
                UpdateLibForm.language = language;
                // Only a modal result of 1 gives a non-zero code; any other way of closing the
                // form leaves the result at 0 whatever the controls show.
                if (UpdateLibForm.ShowModal() == 1)
                    if (UpdateLibForm.RadioButton1.Checked)
                        Result = (short)(1);
                    else
                        if (UpdateLibForm.CheckBox1.Checked)
                            if (UpdateLibForm.CheckBox2.Checked)
                                Result = (short)(4);
                            else
                                Result = (short)(2);
                        else
                            if (UpdateLibForm.CheckBox2.Checked)
                                Result = (short)(3);
            }
            finally { UpdateLibForm.Free(); }
            return Result;
        }
        public static void type()
        {
        }
        class Types
        {
            TUpdateLibForm TUpdateLibForm;
        }
    }
}
namespace FenbeBex.Units
{
    public sealed class CommonSection
    {
        static CommonSection()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CommonSection).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.Section).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.TypInfo).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.WinUtils).TypeHandle);
            type();
        }
        public static void type()
        {
        }
        class Types
        {
        }
    }
}
namespace MessageCaptureForm.Units
{
    public sealed class MessageCaptureForm
    {
        /// <summary>
        /// Shared form instance for this unit; it stays null until something assigns it.
        /// </summary>
        public static TMessageCaptureForm Form1;
        static MessageCaptureForm()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MessageCaptureForm).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Messages).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Variants).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.DefinitionType).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.MessageWrapper).TypeHandle);
            type();
        }
        public static void type()
        {
        }
        class Types
        {
            TMessageCaptureForm TMessageCaptureForm;
            TMessageCapture TMessageCapture;
        }
    }
}
namespace FenbeBex.Units
{
    public sealed class NotificationItem
    {
        static NotificationItem()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(NotificationItem).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ActnList).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.DefinitionType).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StrUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            type();
        }
        public static void type()
        {
        }
        class Types
        {
            ENotificationLevel ENotificationLevel;
            ENotificationInfo ENotificationInfo;
            INotificationItem INotificationItem;
            TNotificationItem TNotificationItem;
            TGeneralNotificationItem TGeneralNotificationItem;
            TDatabaseNotificationItem TDatabaseNotificationItem;
            TModelReceivedNotificationItem TModelReceivedNotificationItem;
        }
    }
}
namespace FenbeBex.GUI.Units
{
    public sealed class NotificationPanel
    {
        static NotificationPanel()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(NotificationPanel).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Messages).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Variants).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Buttons).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ExtCtrls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(FenbeBex.Units.NotificationItem).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.DefinitionType).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.GeneralTools).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.GlobalVariables).TypeHandle);
            type();
        }
        public static void type()
        {
        }
        class Types
        {
            TNotificationItemList TNotificationItemList;
            TNotificationFrame TNotificationFrame;
        }
    }
}
namespace FenbeBex.GUI.Units
{
    public sealed class NotificationDrawer
    {
        static NotificationDrawer()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(NotificationDrawer).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ExtCtrls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Buttons).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(FenbeBex.Units.NotificationItem).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.DefinitionType).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Math).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StrUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ActnList).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Types).TypeHandle);
            type();
        }
        public static void type()
        {
        }
        class Types
        {
            EPosition EPosition;
            TGeneralNotification TGeneralNotification;
            TGeneralNotificationDrawer TGeneralNotificationDrawer;
        }
    }
}
namespace FenbeBex.Units
{
    public sealed class NotificationModel
    {
        static NotificationModel()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(NotificationModel).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Messages).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Types).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.DefinitionType).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MessageCaptureForm.Units.MessageCaptureForm).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(FenbeBex.GUI.Units.NotificationPanel).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(FenbeBex.Units.NotificationItem).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.MessageWrapper).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.GeneralTools).TypeHandle);
            // NotificationDrawer is initialised after NotificationPanel and NotificationItem,
            // which it depends on too.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(FenbeBex.GUI.Units.NotificationDrawer).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
            type();
        }
        public static void type()
        {
        }
        class Types
        {
            TNotificationModel TNotificationModel;
        }
    }
}
namespace FenbeBex.ViewModel.Units
{
    public sealed class BasicItemList
    {
        static BasicItemList()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(BasicItemList).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            type();
        }
        public static void type()
        {
        }
        class Types
        {
            IBasicItemList IBasicItemList;
            IDynamicBasicItemList IDynamicBasicItemList;
        }
    }
}
