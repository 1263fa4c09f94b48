/*
 * Checks that the event provider for the download manager's events hooks handlers to a connection
 * point and relays its calls. Source stands in for the download manager: FindConnectionPoint
 * records the interface asked for and returns Source itself, Advise stores each sink under a new
 * cookie, and Unadvise removes it. The test adds two handlers, calls both events on every stored
 * sink, reads the by-ref results back, and then checks that Dispose leaves no sinks advised.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices.ComTypes;
using CSEXWBDLMANLib;
using Xunit;

namespace ProspectorOffline.Tests
{
	[Collection("Program")]
	public class DownloadManagerEventsTests
	{
		// The download manager's side of a connection point: it keeps the advised sinks and calls them.
		private class Source : IConnectionPointContainer, IConnectionPoint
		{
			/// <summary>
			/// Sinks are keyed by the cookie that Advise hands out, so that Unadvise can remove
			/// exactly that sink.
			/// </summary>
			public readonly Dictionary<int, _IcsDLManEvents> Sinks = new Dictionary<int, _IcsDLManEvents>();
			public Guid Asked;
			/// <summary>
			/// Cookies start at 1 and count up, so the first sink gets 1 and the second gets 2.
			/// </summary>
			private int m_next = 1;

			public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP) { Asked = riid; ppCP = this; }
			public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum) { throw new NotSupportedException(); }
			public void Advise(object pUnkSink, out int pdwCookie) { pdwCookie = m_next++; Sinks.Add(pdwCookie, (_IcsDLManEvents)pUnkSink); }
			public void Unadvise(int dwCookie) { Sinks.Remove(dwCookie); }
			public void GetConnectionInterface(out Guid pIID) { pIID = Asked; }
			public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC) { ppCPC = this; }
			public void EnumConnections(out IEnumConnections ppEnum) { throw new NotSupportedException(); }
		}

		[Fact]
		public void EventCallsReachTheHandlerAndByRefResultsComeBack()
		{
			Source source = new Source();
			_IcsDLManEvents_EventProvider provider = new _IcsDLManEvents_EventProvider(source);
			int progressUid = 0;
			// With done 10 and total 10, done >= total holds, so the handler sets cancel to true.
			provider.OnFileDLProgress += (int uid, string url, int done, int total, ref bool cancel) => { progressUid = uid; cancel = done >= total; };
			provider.OnFileDLAuthenticate += (int uid, ref string name, ref string secret, ref bool cancel) => { name = "u"; secret = "p"; };

			Assert.Equal(typeof(_IcsDLManEvents).GUID, source.Asked);
			// Adding two handlers gave two sinks here.
			Assert.Equal(2, source.Sinks.Count);
			bool cancelled = false;
			string user = null, password = null;
			// Both events are called on every sink, because nothing records which sink belongs to
			// which handler.
			foreach (_IcsDLManEvents sink in source.Sinks.Values)
			{
				sink.OnFileDLProgress(7, "http://127.0.0.1/f", 10, 10, ref cancelled);
				sink.OnFileDLAuthenticate(7, ref user, ref password, ref cancelled);
			}
			Assert.Equal(7, progressUid);
			Assert.True(cancelled);
			Assert.Equal("u", user);
			Assert.Equal("p", password);

			// Dispose has to give back every cookie through Unadvise, which empties Sinks.
			provider.Dispose();
			Assert.Empty(source.Sinks);
		}
	}
}
