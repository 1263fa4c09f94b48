/*
 * Checks that the Office event sinks turn calls made through their COM event interfaces into .NET
 * events. The explorer sink uses the explorer it was built over as the sender and hands a
 * handler's Cancel back through the ref argument. The sync-object sink raises SyncEnd once per
 * call.
 */
using System;
using ManagedOffice;
using Xunit;

namespace ProspectorOffline.Tests
{
	[Collection("Program")]
	public class ManagedOfficeSinkTests
	{
		[Fact]
		public void ExplorerSinkRaisesEventsAndReturnsTheHandlersCancel()
		{
			object explorer = new object();
			ExplorerEventSink sink = new ExplorerEventSink(explorer);
			object sender = null;
			string view = null;
			sink.FolderSwitch += (s, e) => sender = s;
			sink.BeforeViewSwitch += (s, e) => { view = e.NewView; e.Cancel = true; };

			UCOMIExplorerEvents source = sink;
			source.FolderSwitch();
			bool cancel = false;
			source.BeforeViewSwitch("Day", ref cancel);

			Assert.Same(explorer, sender);
			Assert.Equal("Day", view);
			Assert.True(cancel);
			// ExplorerEvents must name this sink type in its ComEvents attribute.
			Assert.Equal(typeof(ExplorerEventSink), ((ComEventsAttribute)Attribute.GetCustomAttribute(typeof(ExplorerEvents), typeof(ComEventsAttribute))).SinkType);
		}

		[Fact]
		public void SyncObjectSinkRaisesSyncEnd()
		{
			SyncObjectEventSink sink = new SyncObjectEventSink("sync");
			int ended = 0;
			sink.SyncEnd += (s, e) => ended++;
			((UCOMISyncObjectEvents)sink).SyncEnd();
			Assert.Equal(1, ended);
		}
	}
}
