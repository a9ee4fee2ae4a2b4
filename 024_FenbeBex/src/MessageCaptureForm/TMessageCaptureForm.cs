using System;
using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;
using GalreTia;
using GalreTia.Gateway.Client;

namespace MessageCaptureForm
{
    /// <summary>
    /// Hands events raised on another thread (the Gateway's, a painter's) to the UI thread: the
    /// handlers post window message 1025 (property changed) or 1026 (collection changed) to this
    /// form, whose message methods call PropertyChanged / CollectionChanged when the queue is
    /// delivered. The event arguments and the sender travel through TMessageWrapper handles.
    /// </summary>
    [TUnitName("MessageCaptureForm")]
    public partial class TMessageCaptureForm : TForm
    {
        public const int WM_PROPERTYCHANGED = 1025, WM_COLLECTIONCHANGED = 1026;

        /// <summary>When false, posted notices are dropped on arrival.</summary>
        public bool HandlePropertyChanged = true;
        public PropertyChangedEventHandler PropertyChanged;
        public NotifyCollectionChangedEventHandler CollectionChanged;

        /// <summary>The window is made with the form, so notices go to the thread that made it.</summary>
        public TMessageCaptureForm(System.ComponentModel.Component AOwner) : base(AOwner) { HandleNeeded(); }

        public void set_PropertyChanged(PropertyChangedEventHandler value) { PropertyChanged = value; }
        public void set_CollectionChanged(NotifyCollectionChangedEventHandler value) { CollectionChanged = value; }

        public void PropertyChangedHandler(object Sender, PropertyChangedEventArgs e)
        {
            Borland.Vcl.Units.Windows.PostMessage(Handle, WM_PROPERTYCHANGED, TMessageWrapper.GetHandle(e), TMessageWrapper.GetHandle(Sender));
        }

        public void CollectionChangedHandler(object Sender, NotifyCollectionChangedEventArgs e)
        {
            Borland.Vcl.Units.Windows.PostMessage(Handle, WM_COLLECTIONCHANGED, TMessageWrapper.GetHandle(e), TMessageWrapper.GetHandle(Sender));
        }

        [MessageMethod(WM_PROPERTYCHANGED)]
        public virtual void WMPropertyChanged(ref TMessage Msg)
        {
            object sender = Sender(ref Msg);
            var e = (PropertyChangedEventArgs)TMessageWrapper.GetData(ref Msg.WParam);
            if (HandlePropertyChanged && PropertyChanged != null)
                PropertyChanged(sender, e);
        }

        [MessageMethod(WM_COLLECTIONCHANGED)]
        public virtual void WMCollectionChanged(ref TMessage Msg)
        {
            object sender = Sender(ref Msg);
            var e = (NotifyCollectionChangedEventArgs)TMessageWrapper.GetData(ref Msg.WParam);
            if (CollectionChanged != null)
                CollectionChanged(sender, e);
        }

        /// <summary>The sender posted in LParam; a notice posted without one comes from this form.</summary>
        internal object Sender(ref TMessage Msg) => Msg.LParam == IntPtr.Zero ? this : TMessageWrapper.GetData(ref Msg.LParam);
    }

    /// <summary>
    /// The same hand-off for a control (a filter button or list): a windowed control parented to the
    /// control's form, which forwards posted property changes to PropertyChanged.
    /// </summary>
    [TUnitName("MessageCaptureForm")]
    public partial class TMessageCapture : TWinControl
    {
        public bool HandlePropertyChanged = true;
        public PropertyChangedEventHandler PropertyChanged;

        public TMessageCapture(System.ComponentModel.Component AOwner) : base(AOwner) { HandleNeeded(); }

        public void set_PropertyChanged(PropertyChangedEventHandler value) { PropertyChanged = value; }

        public void PropertyChangedHandler(object Sender, PropertyChangedEventArgs e)
        {
            Borland.Vcl.Units.Windows.PostMessage(Handle, TMessageCaptureForm.WM_PROPERTYCHANGED, TMessageWrapper.GetHandle(e), TMessageWrapper.GetHandle(Sender));
        }

        [MessageMethod(TMessageCaptureForm.WM_PROPERTYCHANGED)]
        public virtual void WMPropertyChanged(ref TMessage Msg)
        {
            object sender = Msg.LParam == IntPtr.Zero ? this : TMessageWrapper.GetData(ref Msg.LParam);
            var e = (PropertyChangedEventArgs)TMessageWrapper.GetData(ref Msg.WParam);
            if (HandlePropertyChanged && PropertyChanged != null)
                PropertyChanged(sender, e);
        }
    }
}
