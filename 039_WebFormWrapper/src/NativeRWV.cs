using System;
using System.Runtime.InteropServices;

// Internal

internal static class NativeRWV
{
    /// <summary>
    /// Every entry point and the callback use Cdecl and UTF-16 strings. Both must match the native
    /// exports, or the stack or the text is corrupted.
    /// </summary>
    private const string DllName = "WebView2Export.dll";

    // RWV_Create:
    // Create and return an RWV handle for the WebView2 instance connected to a
    // web app at webRoot, using given message handler.

    [DllImport(DllName,
         EntryPoint = "RWV_Create",
         CharSet = CharSet.Unicode,
         CallingConvention = CallingConvention.Cdecl)]
    internal static extern IntPtr RWV_Create(
        IntPtr hInstance,
        [MarshalAs(UnmanagedType.LPWStr)] string webRoot,
        [MarshalAs(UnmanagedType.LPWStr)] string userDataFolder,
        RWV_Callback callback);


    // RWV_Destroy:
    // Destroy the RWV instance and free resources.

    [DllImport(DllName,
               EntryPoint = "RWV_Destroy",
               CallingConvention = CallingConvention.Cdecl)]
    internal static extern void RWV_Destroy(IntPtr handle);


    // RWV_GetHwnd:
    // Get the HWND of the WebView2 window.

    [DllImport(DllName,
               EntryPoint = "RWV_GetHwnd",
               CallingConvention = CallingConvention.Cdecl)]
    internal static extern IntPtr RWV_GetHwnd(IntPtr handle);


    // RWV_Show:
    // Show the WebView2 window.

    [DllImport(DllName,
               EntryPoint = "RWV_Show",
               CallingConvention = CallingConvention.Cdecl)]
    internal static extern void RWV_Show(IntPtr handle);


    // RWV_Hide:
    // Hide the WebView2 window.

    [DllImport(DllName,
               EntryPoint = "RWV_Hide",
               CallingConvention = CallingConvention.Cdecl)]
    internal static extern void RWV_Hide(IntPtr handle);


    // RWV_Resize:
    // Resize the WebView2 window.

    [DllImport(DllName,
               EntryPoint = "RWV_Resize",
               CallingConvention = CallingConvention.Cdecl)]
    internal static extern void RWV_Resize(
        IntPtr handle,
        int width,
        int height);


    // RWV_SendLanguage:
    // Send language message to loaded web app.

    [DllImport(DllName,
               EntryPoint = "RWV_SendLanguage",
               CharSet = CharSet.Unicode,
               CallingConvention = CallingConvention.Cdecl)]
    internal static extern void RWV_SendLanguage(
        IntPtr handle,
        [MarshalAs(UnmanagedType.LPWStr)] string language);
    

    // RWV_SendTokenServiceInfo:
    // Send TokenService licensing message to loaded web app.

    [DllImport(DllName,
         EntryPoint = "RWV_SendTokenServiceInfo",
         CharSet = CharSet.Unicode,
         CallingConvention = CallingConvention.Cdecl)]
    internal static extern void RWV_SendTokenServiceInfo(
        IntPtr handle,
        [MarshalAs(UnmanagedType.LPWStr)] string license,
        [MarshalAs(UnmanagedType.LPWStr)] string machineName,
        [MarshalAs(UnmanagedType.LPWStr)] string instanceID);

    // RWV_SetCallback:
    // Set a new callback function for web->host messages from the web app.

    [DllImport(DllName,
               EntryPoint = "RWV_SetCallback",
               CallingConvention = CallingConvention.Cdecl)]
    internal static extern void RWV_SetCallback(
        IntPtr handle,
        RWV_Callback callback,
        IntPtr userData);

    // RWV_Callback:
    // A delegate function for receiving web->host messages from the web app.

    [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
    internal delegate void RWV_Callback(
        [MarshalAs(UnmanagedType.LPWStr)] string message,
        IntPtr userData);
}
