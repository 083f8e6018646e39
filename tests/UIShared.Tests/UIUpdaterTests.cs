/*
 * Tests the UI update path. Messages posted to the shared UIUpdater must be applied in posting
 * order on the thread that owns their target. UIUpdateQueue must merge an equal waiting message
 * and keep only the latest show-page request.
 */
using System.Collections.Generic;
using System.Threading;
using System.Windows.Threading;
using UIShared.UIUpdate;
using Xunit;

namespace UIShared.Tests
{
    public class UIUpdaterTests
    {
        /// <summary>
        /// A control stand-in: what a message updates, owned by the thread that made it.
        /// </summary>
        private class Target : DispatcherObject
        {
            public readonly List<string> Applied = new List<string>();
            /// <summary>
            /// One entry per applied step, taken from CheckAccess, which is true only on the thread
            /// that created the target.
            /// </summary>
            public readonly List<bool> OnOwnThread = new List<bool>();
        }

        private class Step : UIUpdateMessage<Target>
        {
            public string Name { get; set; }

            public override void UpdateUI()
            {
                TargetControl.OnOwnThread.Add(TargetControl.CheckAccess());
                TargetControl.Applied.Add(Name);
            }

            public override int GetHashCode()
            {
                // The merge test expects two "a" steps on one target to count as equal and "a" and
                // "b" to stay distinct; folding Name into the hash is part of that.
                return base.GetHashCode() ^ Name.GetHashCode();
            }
        }

        [Fact]
        public void PostedMessagesAreAppliedInOrderOnTheTargetsThread()
        {
            Target target = null;
            Dispatcher dispatcher = null;
            var ready = new ManualResetEvent(false);
            // This thread plays the UI thread. It creates the target so the target belongs to it,
            // then runs a dispatcher loop until InvokeShutdown in the finally block. As a
            // background thread it cannot keep the test process alive.
            var uiThread = new Thread(() =>
            {
                target = new Target();
                dispatcher = Dispatcher.CurrentDispatcher;
                ready.Set();
                Dispatcher.Run();
            });
            uiThread.IsBackground = true;
            uiThread.Start();
            // Ensures target and dispatcher are set before any message refers to them.
            Assert.True(ready.WaitOne(5000));
            try
            {
                foreach (string name in new[] { "one", "two", "three" })
                {
                    UIUpdater.Instance.MessageQueue.Add(new Step { TargetControl = target, Name = name });
                }
                UIUpdater.Instance.MessageQueue.Add(new Step { TargetControl = target, Name = "last" });
                // The pump waits for each message, so once "last" is in, all are.
                for (int i = 0; i < 100 && !target.Applied.Contains("last"); i++)
                {
                    Thread.Sleep(50);
                }
                // The polling loop above waits at most 100 × 50 ms, about five seconds.
                Assert.Equal(new[] { "one", "two", "three", "last" }, target.Applied);
                Assert.All(target.OnOwnThread, Assert.True);
            }
            finally
            {
                // UIUpdater.Instance is shared, so its pump is stopped here even when an assertion
                // fails.
                UIUpdater.Instance.Stop();
                dispatcher.InvokeShutdown();
            }
        }

        [Fact]
        public void AnEqualMessageStillWaitingTakesTheWaitingOnesPlace()
        {
            var target = new Target();
            var queue = new UIUpdateQueue();
            var first = new Step { TargetControl = target, Name = "a" };
            var other = new Step { TargetControl = target, Name = "b" };
            var again = new Step { TargetControl = target, Name = "a" };
            queue.Add(first);
            queue.Add(other);
            queue.Add(again);

            UIUpdateMessage next;
            Assert.True(queue.TryGetNextMessage(out next));
            // Queued as first, other, again: again replaced first in its slot, so it comes out
            // ahead of other, and the queue is empty after two messages.
            Assert.Same(again, next);
            Assert.True(queue.TryGetNextMessage(out next));
            Assert.Same(other, next);
            Assert.False(queue.TryGetNextMessage(out next));
        }

        private class PageStep : Step
        {
        }

        [Fact]
        public void DropTabStepsAreNeverMergedAndOnlyTheLastPageAskedForIsShown()
        {
            var target = new Target();
            var queue = new UIUpdateQueue();
            var down = new Step { TargetControl = target, Name = "down" };
            var pageA = new PageStep { TargetControl = target, Name = "pageA" };
            var pageB = new PageStep { TargetControl = target, Name = "pageB" };
            queue.AddDropTabMessage(down);
            queue.AddShowPageMessage(pageA);
            queue.AddDropTabMessage(down);
            queue.AddShowPageMessage(pageB);

            var seen = new List<UIUpdateMessage>();
            UIUpdateMessage next;
            while (queue.TryGetNextMessage(out next))
            {
                seen.Add(next);
            }
            // Both drop-tab adds of the same step come out, while pageA is gone and pageB follows
            // the second drop-tab step rather than taking pageA's earlier slot.
            Assert.Equal(new UIUpdateMessage[] { down, down, pageB }, seen);
        }
    }
}
