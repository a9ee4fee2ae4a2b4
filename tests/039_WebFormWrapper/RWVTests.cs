/*
 * Drives one RWV through each public member with a zero parent handle and checks that the JSON
 * built by SendLanguage and SendTokenServiceInfo reaches whichever callback is current at the
 * time.
 */
using System;
using System.Collections.Generic;
using WebFormWrapper;
using Xunit;

namespace Tests.WebFormWrapper
{
    /// <summary>Runs the README example against the native stand-in (stubs/WebView2Export).</summary>
    public class RWVTests
    {
        [Fact]
        public void ExampleRunsEveryMemberAndPageMessagesReachTheCurrentHandler()
        {
            var got = new List<string>();
            var view = new RWV(IntPtr.Zero, "web", "userdata", got.Add);
            Assert.NotEqual(IntPtr.Zero, view.Hwnd);
            view.Show();
            view.Resize(800, 600);
            view.Hide();
            view.SendLanguage("de");
            view.SetCallback(m => got.Add("new " + m));
            view.SendTokenServiceInfo("key", "pc1", "7");
            view.Dispose();
            // A second Dispose must not throw, but any later call such as Show must raise
            // ObjectDisposedException.
            view.Dispose();

            Assert.Equal(new[] { "{\"language\":\"de\"}", "new {\"license\":\"key\",\"machineName\":\"pc1\",\"instanceID\":\"7\"}" }, got);
            Assert.Throws<ObjectDisposedException>(() => view.Show());
        }
    }
}
