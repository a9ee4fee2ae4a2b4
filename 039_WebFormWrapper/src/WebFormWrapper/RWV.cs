/*
 * Wraps a native WebView2 instance in a disposable class. The constructor builds a marshalled
 * delegate from a managed handler and creates the native handle, most public members check the
 * handle and forward to the matching export, and Dispose destroys it. A zero handle marks the
 * object as disposed, and the _callback field keeps the delegate referenced while native code may
 * call it.
 */
using System;
using System.ComponentModel;

namespace WebFormWrapper
{
    public delegate void RWVMessageHandler(string message);

    public sealed class RWV : IDisposable
    {
        public RWV(IntPtr hInstance, string webRoot, string userDataFolder, RWVMessageHandler handler)
        {
            // This must run before RWV_Create, which is passed _callback.
            CreateCallbackForHandler(handler);
            _handle = NativeRWV.RWV_Create(hInstance, webRoot, userDataFolder, _callback);
            if (_handle == IntPtr.Zero)
            {
                throw new Win32Exception("RWV_Create failed.");
            }
        }

        public IntPtr Hwnd
        {
            get
            {
                CheckDisposed();
                return NativeRWV.RWV_GetHwnd(_handle);
            }
        }

        public void Show()
        {
            CheckDisposed();
            NativeRWV.RWV_Show(_handle);
        }

        public void Hide()
        {
            CheckDisposed();
            NativeRWV.RWV_Hide(_handle);
        }

        public void Resize(int width, int height)
        {
            CheckDisposed();
            NativeRWV.RWV_Resize(_handle, width, height);
        }

        public void SendLanguage(string language)
        {
            CheckDisposed();
            NativeRWV.RWV_SendLanguage(_handle, language);
        }

        public void SendTokenServiceInfo(string license, string machineName, string instanceID)
        {
            NativeRWV.RWV_SendTokenServiceInfo(_handle, license, machineName, instanceID);
        }

        private void CreateCallbackForHandler(RWVMessageHandler handler)
        {
            // The lambda ignores userData, and messages are dropped when handler is null.
            _callback = (string message, IntPtr userData) =>
            {
                if (handler != null)
                {
                    handler(message);
                }
            };
        }

        public void SetCallback(RWVMessageHandler handler)
        {
            CheckDisposed();
            // The field now references the new delegate instead of the old one, and userData is
            // passed as zero.
            CreateCallbackForHandler(handler);
            NativeRWV.RWV_SetCallback(_handle, _callback, IntPtr.Zero);
        }

        private void CheckDisposed()
        {
            if (_handle == IntPtr.Zero)
            {
                throw new ObjectDisposedException("RWV");
            }
        }

        ~RWV()
        {
            Dispose();
        }

        public void Dispose()
        {
            // The zero check makes a second call skip RWV_Destroy.
            if (_handle != IntPtr.Zero)
            {
                NativeRWV.RWV_Destroy(_handle);
                _handle = IntPtr.Zero;
                _callback = null;
            }
            GC.SuppressFinalize(this);
        }

        private IntPtr _handle;
        private NativeRWV.RWV_Callback _callback;
    }
}
