using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using GalreTia.Gateway.Client;
using MessageCaptureForm;
using Xunit;

namespace Tests.FenbeBex
{
    public class MessageCaptureTests
    {
        /// <summary>
        /// Gateway notices raised on another thread reach the capture form's handlers on the thread
        /// that made the form, when it delivers its messages (1025 property, 1026 collection), with
        /// their sender and arguments; notices arriving while HandlePropertyChanged is off are dropped.
        /// </summary>
        [Fact]
        public void NoticesFromAnotherThreadArriveOnTheFormsThreadWhenMessagesAreDelivered()
        {
            var form = new TMessageCaptureForm(null);
            var seen = new List<(object, string, int)>();
            form.set_PropertyChanged((s, e) => seen.Add((s, e.PropertyName, Thread.CurrentThread.ManagedThreadId)));
            form.set_CollectionChanged((s, e) => seen.Add((s, e.Action.ToString(), Thread.CurrentThread.ManagedThreadId)));
            var sender = new object();
            Task.Run(() =>
            {
                form.PropertyChangedHandler(sender, new PropertyChangedEventArgs("MaterialsLoaded"));
                form.CollectionChangedHandler(sender, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset, 0, null, null));
            }).Wait();
            Assert.Empty(seen);
            Borland.Vcl.Units.Forms.Application.ProcessMessages();
            int ui = Thread.CurrentThread.ManagedThreadId;
            Assert.Equal(new[] { (sender, "MaterialsLoaded", ui), (sender, "Reset", ui) }, seen);

            form.HandlePropertyChanged = false;
            Task.Run(() => form.PropertyChangedHandler(sender, new PropertyChangedEventArgs("IsOnline"))).Wait();
            Borland.Vcl.Units.Forms.Application.ProcessMessages();
            Assert.Equal(2, seen.Count);
        }
    }
}
