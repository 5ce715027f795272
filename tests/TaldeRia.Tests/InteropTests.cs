using System;
using System.Linq;
using System.Reflection;
using Xunit;

namespace TaldeRia.Tests
{
    /// <summary>
    /// The media player library's COM event providers, made directly: there is no COM here to hand
    /// them out.
    /// </summary>
    public class InteropTests
    {
        [Fact]
        public void RemovingAHandlerThatWasNeverAddedChangesNothing()
        {
            foreach (string provider in new[] { "iTunesLib._IiTunesEvents_EventProvider", "iTunesLib._IITConvertOperationStatusEvents_EventProvider" })
            {
                Type type = typeof(iTunesLib.iTunesAppClass).Assembly.GetType(provider);
                object events = Activator.CreateInstance(type, new object[] { null });
                foreach (MethodInfo remove in type.GetMethods().Where(m => m.Name.StartsWith("remove_")))
                    remove.Invoke(events, new object[] { null });
            }
        }
    }
}
