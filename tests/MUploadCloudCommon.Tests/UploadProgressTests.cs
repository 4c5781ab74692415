/*
 * xUnit tests of the progress event on BaseUploadConfig, driven through ReportingUpload. The first
 * checks that every subscribed handler receives each report in order with the provider as sender,
 * that removing one handler stops only its calls, and that removing the last leaves the underlying
 * handler null. The second subscribes the same handler from two threads at once and expects no
 * subscription to be lost.
 */
using MCore.Model;
using MUploadCloudCommon.Event;

using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

namespace MUploadCloudCommon.Tests
{
    public class UploadProgressTests
    {
        [Fact]
        public async Task SubscribedHandlersReceiveEachReportUntilRemoved()
        {
            var provider = new ReportingUpload();
            provider.Reports.Add(new UploadEventArgs { TotalSize = 200, UploadSize = 50 });
            provider.Reports.Add(new UploadEventArgs { TotalSize = 200, UploadSize = 200 });
            var first = new List<string>();
            var second = new List<string>();
            UploadProcessing firstHandler = (sender, args) => { Assert.Same(provider, sender); first.Add(args.UploadSize + "/" + args.TotalSize); };
            UploadProcessing secondHandler = (sender, args) => { Assert.Same(provider, sender); second.Add(args.UploadSize + "/" + args.TotalSize); };
            // The upload is called through the IUploadCloud interface, so the test covers dispatch
            // to the override rather than a direct call.
            IUploadCloud cloud = provider;

            provider.UploadProcessingEventHandler += firstHandler;
            provider.UploadProcessingEventHandler += secondHandler;
            await cloud.UploadFiles(new UploadParam(), new CancellationTokenSource());
            Assert.Equal(new[] { "50/200", "200/200" }, first);
            Assert.Equal(new[] { "50/200", "200/200" }, second);

            provider.UploadProcessingEventHandler -= firstHandler;
            await cloud.UploadFiles(new UploadParam(), new CancellationTokenSource());
            // After its removal first keeps the two entries from the first run, while second gains
            // two more for a total of four.
            Assert.Equal(2, first.Count);
            Assert.Equal(4, second.Count);

            provider.UploadProcessingEventHandler -= secondHandler;
            // Removing the last handler must leave the delegate null, which is what lets
            // UploadFiles skip the invoke.
            Assert.Null(provider.OnUploadProcessingEventHandler);
        }

        [Fact]
        public void ConcurrentSubscriptionsAreAllKept()
        {
            const int perThread = 100000;
            var provider = new ReportingUpload();
            int calls = 0;
            UploadProcessing handler = (sender, args) => calls++;
            ThreadStart subscribe = () =>
            {
                for (int i = 0; i < perThread; i++)
                {
                    // Each += adds another entry even for the same handler, so the invocation list
                    // should end with 200000 copies.
                    provider.UploadProcessingEventHandler += handler;
                }
            };
            var threads = new[] { new Thread(subscribe), new Thread(subscribe) };
            foreach (Thread thread in threads)
            {
                thread.Start();
            }
            foreach (Thread thread in threads)
            {
                thread.Join();
            }

            // Invoked once on one thread, so calls counts exactly the entries that survived in the
            // invocation list.
            provider.OnUploadProcessingEventHandler(provider, new UploadEventArgs());
            Assert.Equal(2 * perThread, calls);
        }
    }
}
