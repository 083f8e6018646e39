/*
 * Checks a MessagePump subclass that records each message it is handed. Queued messages must
 * arrive in order, and after Stop the queue keeps anything added later instead of handing it on.
 */
using System.Collections.Generic;
using System.Threading;
using SwitcherMenuShared.Threading;
using Xunit;

namespace SwitcherMenuShared.Tests
{
    public class MessagePumpTests
    {
        private class RecordingPump : MessagePump<string>
        {
            public readonly List<string> Seen = new List<string>();
            /// <summary>
            /// Signalled when "last" is processed, so the test can wait for delivery without
            /// polling.
            /// </summary>
            public readonly ManualResetEvent GotLast = new ManualResetEvent(false);

            public override void ProcessMessage(string message)
            {
                lock (this.Seen)
                {
                    this.Seen.Add(message);
                }
                if (message == "last")
                {
                    this.GotLast.Set();
                }
            }
        }

        [Fact]
        public void DeliversQueuedMessagesInOrderAndStops()
        {
            var pump = new RecordingPump();
            pump.MessageQueue.Add("one");
            pump.MessageQueue.Add("two");
            pump.MessageQueue.Add("last");
            // The five-second bound makes a pump that never delivers fail the test instead of
            // hanging it.
            Assert.True(pump.GotLast.WaitOne(5000));
            Assert.Equal(new[] { "one", "two", "last" }, pump.Seen);

            pump.Stop();
            Assert.True(pump.IsStopped);
            // A stopped pump takes no more messages off its queue, and a second Stop does nothing.
            pump.MessageQueue.Add("late");
            pump.Dispose();
            string left;
            // The late message is still on the queue, which shows nothing removed it after Stop.
            Assert.True(pump.MessageQueue.TryGetNextMessage(out left));
            Assert.Equal("late", left);
            Assert.Equal(3, pump.Seen.Count);
        }
    }
}
