/*
 * Checks that loading data over an emptied data folder opens the login dialog, which the dialog
 * watcher records and closes.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace ProspectorOffline.Tests
{
	[Collection("Program")]
	public class StartTests
	{
		[Fact]
		public void AFirstStartWithNoDataShowsLogin()
		{
			TestSupport.ClearData();
			// The watcher must exist before LoadData, because its timer fires only while the
			// dialog's modal loop runs.
			using (Prospector prospector = TestSupport.NewProspector())
			using (DialogWatcher dialogs = new DialogWatcher())
			{
				prospector.LoadData();
				Assert.Contains(dialogs.Dialogs, d => d is Login);
			}
		}
	}
}
