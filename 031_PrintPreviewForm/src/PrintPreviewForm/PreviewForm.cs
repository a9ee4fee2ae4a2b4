/*
 * Adapts a metafile canvas so that its font follows a stored resolution, declares the native GDI
 * and user32 functions for regions, device capabilities and mouse capture, registers a component
 * on the "Samples" palette page, and defines cursor constants, preview event delegates and a
 * language enumeration. The canvas keeps its resolution in FResolutie. Its font is brought in line
 * with that value before the handle is created and after each change notification, so text drawn
 * into the metafile keeps its point size at the recorded resolution.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using PrintPreview.Units;

namespace PrintPreviewForm
{
    [Borland.Delphi.TUnitNameAttribute("PrintPreviewForm")]
    public partial class TMetaFileCanvasModified : Borland.Vcl.TMetafileCanvas
    {
        public int FResolutie;
        /// <summary>
        /// Stores the given resolution, so the first font update already scales to it.
        /// </summary>
        public TMetaFileCanvasModified(Borland.Vcl.TMetafile AMetafile, [Borland.Vcl.THandle] nint ReferenceDevice, int hResolutie)
            : base(AMetafile, ReferenceDevice)
        {
            this.FResolutie = hResolutie;
        }
        /// <summary>
        /// Passes creator and description text to the base metafile canvas. FResolutie keeps its
        /// default of zero here unless Resolutie is assigned afterwards.
        /// </summary>
        [Borland.Delphi.TIdentifierAttribute("CreateWithComment")]
        public TMetaFileCanvasModified(Borland.Vcl.TMetafile AMetafile, [Borland.Vcl.THandle] IntPtr ReferenceDevice, [System.Runtime.InteropServices.In] string CreatedBy, [System.Runtime.InteropServices.In] string Description, [System.Runtime.InteropServices.In] Borland.Vcl.TMetafileCanvas.__n9598f66a9c9815cfb7198fd8 Flags = default(Borland.Vcl.TMetafileCanvas.__n9598f66a9c9815cfb7198fd8))
            : base(AMetafile, ReferenceDevice, CreatedBy, Description, Flags)
        {
        }
        /// <summary>
        /// The font is adjusted before the base creates the device context, so the handle starts
        /// with the rescaled font.
        /// </summary>
        public override void CreateHandle()
        {
            this.UpdateFont();
            base.CreateHandle();
        }
        /// <summary>
        /// Runs after the base notification so each drawing step sees a font scaled to Resolutie.
        /// </summary>
        public override void Changing()
        {
            base.Changing();
            this.UpdateFont();
        }
        /// <summary>
        /// Setting PixelsPerInch alone would keep the pixel height and so change the point size;
        /// saving Size first and writing it back recomputes the height for the new resolution. For
        /// example, a 10 point font moved from 96 to 600 pixels per inch stays 10 point and becomes
        /// about 83 pixels high. When the values already match, nothing is written.
        /// </summary>
        public void UpdateFont()
        {
            if (this.Resolutie != Font.PixelsPerInch)
            {
                int vFontSize = Font.Size;
                Font.PixelsPerInch = this.Resolutie;
                Font.Size = vFontSize;
            }
        }
        [System.ComponentModel.Browsable(false)]
        public int Resolutie
        {
            get
            {
                int result = this.FResolutie;
                return result;
            }
            set
            {
                this.FResolutie = value;
            }
        }
    } 
}

namespace Borland.Vcl.Units
{
    internal sealed partial class Windows
    {
        /// <summary>
        /// Combines the regions p2 and p3 into p1 using the mode in p4.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("gdi32.dll", EntryPoint = "CombineRgn", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true), System.Security.SuppressUnmanagedCodeSecurityAttribute()]
        internal static extern Int32 CombineRgn([Borland.Vcl.THandleAttribute()] IntPtr p1, [Borland.Vcl.THandleAttribute()] IntPtr p2, [Borland.Vcl.THandleAttribute()] IntPtr p3, Int32 p4);

        /// <summary>
        /// Returns a new rectangular region handle that the caller must free with DeleteObject.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("gdi32.dll", EntryPoint = "CreateRectRgnIndirect", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true), System.Security.SuppressUnmanagedCodeSecurityAttribute()]
        [return: Borland.Vcl.THandleAttribute()]
        internal static extern IntPtr CreateRectRgnIndirect([System.Runtime.InteropServices.In] ref Borland.Vcl.TRect p1);

        /// <summary>
        /// Frees a GDI object such as a region.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("gdi32.dll", EntryPoint = "DeleteObject", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true), System.Security.SuppressUnmanagedCodeSecurityAttribute()]
        internal extern static Borland.Delphi.LongBool DeleteObject([Borland.Vcl.THandleAttribute()] IntPtr p1);

        /// <summary>
        /// Reads the device capability selected by Index for the given device context.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("gdi32.dll", EntryPoint = "GetDeviceCaps", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true), System.Security.SuppressUnmanagedCodeSecurityAttribute()]
        internal static extern Int32 GetDeviceCaps([Borland.Vcl.THandleAttribute()] IntPtr DC, Int32 Index);

        /// <summary>
        /// Makes Region the clipping region of DC.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("gdi32.dll", EntryPoint = "SelectClipRgn", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true), System.Security.SuppressUnmanagedCodeSecurityAttribute()]
        internal static extern Int32 SelectClipRgn([Borland.Vcl.THandleAttribute()] IntPtr DC, [Borland.Vcl.THandleAttribute()] IntPtr Region);

        /// <summary>
        /// Ends mouse capture taken by SetCapture.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("user32.dll", EntryPoint = "ReleaseCapture", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true), System.Security.SuppressUnmanagedCodeSecurityAttribute()]
        internal extern static Borland.Delphi.LongBool ReleaseCapture();

        /// <summary>
        /// Routes mouse input to hWnd until capture is released, and returns the window that held
        /// it before.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("user32.dll", EntryPoint = "SetCapture", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true), System.Security.SuppressUnmanagedCodeSecurityAttribute()]
        [return: Borland.Vcl.THandleAttribute()]
        internal static extern IntPtr SetCapture([Borland.Vcl.THandleAttribute()] IntPtr hWnd);
    }
}

namespace PrintPreview.Units
{
    public sealed class PrintPreview
    {
        public static void Register()
        {
                // Adds the listed component class to the "Samples" page of the component palette.
                Borland.Vcl.Units.Classes.RegisterComponents("Samples", new Borland.Delphi.__na21253d601aa31a4612b438b[] { TPrintPreviewBox.a.h });
        }
    }
}

namespace PrintPreviewForm.Units
{
    public sealed class PrintPreviewForm
    {
        /// <summary>
        /// Three distinct cursor values, 50 to 52.
        /// </summary>
        public const byte crHandNotGrab = 50;

        public const byte crHandGrab = 51;

        public const byte crZoom = 52;
    }
}

namespace PrintPreview
{
    [Borland.Delphi.TUnitNameAttribute("PrintPreview")]
    public delegate void TCanvasChangeEvent(
        System.Object Sender,
        Borland.Vcl.TCanvas NewCanvas);

    [Borland.Delphi.TUnitNameAttribute("PrintPreview")]
    public delegate void TClosePreviewEvent(
        System.Object Sender,
        Borland.Vcl.TCanvas OriginalCanvas);

    /// <summary>
    /// Both parameters are by reference, so a handler can replace the canvas and the caption text.
    /// </summary>
    [Borland.Delphi.TUnitNameAttribute("PrintPreview")]
    public delegate void TOpenPreviewEvent(
        System.Object Sender,
        ref Borland.Vcl.TCanvas OriginalCanvas,
        ref string CaptionText);

    /// <summary>
    /// Hands a handler the canvas to draw on together with its resolution.
    /// </summary>
    [Borland.Delphi.TUnitNameAttribute("PrintPreview")]
    public delegate void TPreviewEvent(
        System.Object Sender,
        Borland.Vcl.TCanvas Canvas,
        int Resolutie);

    /// <summary>
    /// Continue is by reference, so a handler can pass a decision back to the caller.
    /// </summary>
    [Borland.Delphi.TUnitNameAttribute("PrintPreview")]
    public delegate void TPrintEvent(
        System.Object Sender,
        ref bool Continue);

    [Borland.Delphi.TUnitNameAttribute("PrintPreview")]
    public delegate void TPrintingDoneEvent(
        System.Object Sender);

    /// <summary>
    /// Stored as a byte; values run from 0 for laEnglish to 4 for laEspanol.
    /// </summary>
    [Borland.Delphi.TUnitNameAttribute("PrintPreview")]
    public enum TTaal : byte
    {
        laEnglish,
        laFrancais,
        laDeutch,
        laNederlands,
        laEspanol,
    }
}
