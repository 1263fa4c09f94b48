using System;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using ProspectorCommon;
using Xunit;

namespace ProspectorOffline.Tests
{
	/// <summary>
	/// The program's files: the zipped, password-protected data files, the zipped text of the web
	/// services, the stored password and the zipped attachments.
	/// </summary>
	[Collection("Program")]
	public class DataFileTests
	{
		private const string FileName = "prospector.dat";

		/// <summary>A data set with the program's schema, read as ReadData reads it.</summary>
		private static DataSet SchemaDataSet(Prospector prospector)
		{
			object[] args = { TestSupport.DataPath, new DataSet() };
			Assert.True((bool)TestSupport.Call(prospector, "ReadProspectorSchema", args));
			return (DataSet)args[1];
		}

		private static DataSet Read(Prospector prospector, string password)
		{
			object[] args = { TestSupport.DataPath, "", FileName, SchemaDataSet(prospector), true, password };
			TestSupport.Call(prospector, "ReadDataFiles", args);
			return (DataSet)args[3];
		}

		[Fact]
		public void ADataFileWrittenWithAPasswordReadsBackAsTheSameData()
		{
			TestSupport.ClearData();
			using (Prospector prospector = TestSupport.NewProspector())
			{
				DataSet ds = SchemaDataSet(prospector);
				DataRow customer = TestSupport.AddRow(ds, "Customers", "Name", "Müller & Söhne", "Licenses ID", 7L);
				TestSupport.AddRow(ds, "People", "First Name", "Ann", "Last Name", "Lee", "Birthday", new DateTime(1980, 2, 29));
				TestSupport.AddRow(ds, "Orders", "Customers ID", customer["ID"], "Importance", 3, "Active", true,
					"Contract Date", new DateTime(2027, 1, 15, 10, 30, 0));
				ds.AcceptChanges();

				TestSupport.Call(prospector, "WriteDataFiles", TestSupport.DataPath, FileName, ds, "secret");
				DataSet read = Read(prospector, "secret");

				Assert.Equal(ds.GetXml(), read.GetXml());
				Assert.Equal("Müller & Söhne", read.Tables["Customers"].Rows.Find(customer["ID"])["Name"]);
				Assert.True(read.Tables["People"].Rows[0].IsNull("Middle Name"));
				Assert.Equal(new DateTime(2027, 1, 15, 10, 30, 0), read.Tables["Orders"].Rows[0]["Contract Date"]);
			}
		}

		/// <summary>
		/// Offline edits go to the server at the next sync by their row states (GetChanges), so a
		/// restart in between must keep added, changed and deleted rows as they were.
		/// </summary>
		[Fact]
		public void OfflineEditsKeepTheirRowStatesThroughWriteAndRead()
		{
			TestSupport.ClearData();
			using (Prospector prospector = TestSupport.NewProspector())
			{
				DataSet ds = SchemaDataSet(prospector);
				DataRow changed = TestSupport.AddRow(ds, "Customers", "Name", "Old name");
				DataRow deleted = TestSupport.AddRow(ds, "Customers", "Name", "Gone");
				ds.AcceptChanges();
				changed["Name"] = "New name";
				deleted.Delete();
				DataRow added = TestSupport.AddRow(ds, "Customers", "Name", "Added");

				TestSupport.Call(prospector, "WriteDataFiles", TestSupport.DataPath, FileName, ds, "secret");
				DataTable customers = Read(prospector, "secret").Tables["Customers"];

				DataRow readChanged = customers.Rows.Find(changed["ID"]);
				Assert.Equal(DataRowState.Modified, readChanged.RowState);
				Assert.Equal("Old name", readChanged["Name", DataRowVersion.Original]);
				Assert.Equal("New name", readChanged["Name"]);
				Assert.Equal(DataRowState.Added, customers.Rows.Find(added["ID"]).RowState);
				DataTable deletes = customers.GetChanges(DataRowState.Deleted);
				Assert.Equal(1, deletes.Rows.Count);
				Assert.Equal("Gone", deletes.Rows[0]["Name", DataRowVersion.Original]);
			}
		}

		/// <summary>
		/// Another password must not open a data file: ReadDataFiles fails, and ReadStandardDataSet,
		/// through which ReadData reads, leaves the data set empty instead of filling it.
		/// </summary>
		[Fact]
		public void AnotherPasswordDoesNotOpenADataFile()
		{
			TestSupport.ClearData();
			using (Prospector prospector = TestSupport.NewProspector())
			{
				DataSet ds = SchemaDataSet(prospector);
				TestSupport.AddRow(ds, "Customers", "Name", "Acme");
				ds.AcceptChanges();
				TestSupport.Call(prospector, "WriteDataFiles", TestSupport.DataPath, FileName, ds, "secret");

				Assert.ThrowsAny<Exception>(() => Read(prospector, "other"));

				object[] args = { TestSupport.DataPath, SchemaDataSet(prospector), FileName, "other" };
				TestSupport.Call(prospector, "ReadStandardDataSet", args);
				Assert.Equal(0, ((DataSet)args[1]).Tables["Customers"].Rows.Count);
			}
		}

		/// <summary>
		/// The data files are keyed by the stored password, which the next start only knows from
		/// the stored settings: WriteXMLFiles writes those without a password, so a new main
		/// window reads them first and then opens the data with the password they hold.
		/// </summary>
		[Fact]
		public void DataWrittenByOneStartIsReadByTheNextWithTheStoredPassword()
		{
			TestSupport.ClearData();
			string stored = Encryption.Encrypt("pa55word", "bob" + Prospector.passwordConst);
			using (Prospector prospector = TestSupport.NewProspector())
			{
				Prospector.dataSetHolderType holder = TestSupport.Holder(prospector);
				holder.dataSetProspector.ReadXmlSchema(TestSupport.DataPath + "prospector.xsd");
				TestSupport.AddRow(holder.dataSetProspector, "Customers", "Name", "Acme");
				holder.settings.Password = stored;
				holder.settings.AcceptChanges();
				prospector.WriteXMLFiles();
			}

			using (Prospector prospector = TestSupport.NewProspector())
			{
				Prospector.dataSetHolderType holder = TestSupport.Holder(prospector);
				Assert.Equal(stored, holder.settings.Password);
				object[] args = { false };
				Assert.True((bool)TestSupport.Call(prospector, "ReadData", args));
				Assert.True((bool)args[0]);
				Assert.Equal("Acme", holder.dataSetProspector.Tables["Customers"].Rows[0]["Name"]);
			}
		}

		/// <summary>Data sets travel to and from the web services as zipped XML text.</summary>
		[Fact]
		public void ZippedTextUnzipsToTheSameText()
		{
			DataSet ds = new DataSet("Message");
			DataTable table = ds.Tables.Add("OutParameters");
			table.Columns.Add("Name", typeof(string));
			table.Rows.Add("Zoë – 東京 " + new string('x', 5000));
			StringWriter writer = new StringWriter();
			ds.WriteXml(writer, XmlWriteMode.WriteSchema);
			string text = writer.ToString();

			byte[] buffer = Zip.CompressStringToBuffer(text);

			Assert.True(buffer.Length < Encoding.UTF8.GetByteCount(text));
			Assert.Equal(text, Zip.DecompressBufferToString(buffer));
		}

		/// <summary>
		/// The stored password is encrypted under the user name (trimmed, lower case) and
		/// passwordConst, as the login and Change Password write it; Birthdays checks a typed
		/// password against it by encrypting again, so the same password and user must give the
		/// same text and another password or user another one.
		/// </summary>
		[Fact]
		public void TheStoredPasswordEncryptsTheSameWayForTheSameUser()
		{
			TestSupport.ClearData();
			using (Prospector prospector = TestSupport.NewProspector())
			{
				string stored = Encryption.Encrypt("pa55word", " Bob ".Trim().ToLower() + Prospector.passwordConst);
				Assert.NotEqual("pa55word", stored);
				Assert.Equal(stored, Encryption.Encrypt("pa55word", "bob" + Prospector.passwordConst));
				Assert.NotEqual(stored, Encryption.Encrypt("pa55word", "ann" + Prospector.passwordConst));

				Prospector.dataSetHolderType holder = TestSupport.Holder(prospector);
				holder.dataSetProspector.ReadXmlSchema(TestSupport.DataPath + "prospector.xsd");
				TestSupport.AddRow(holder.dataSetProspector, "Users", "ID", 5L, "User Name", "Bob");
				holder.settings.UserID = 5;
				holder.settings.Password = stored;
				using (Birthdays birthdays = new Birthdays(null, holder))
				{
					Assert.True((bool)TestSupport.Call(birthdays, "PasswordMatchesStored", "pa55word"));
					Assert.False((bool)TestSupport.Call(birthdays, "PasswordMatchesStored", "pa55wordX"));
				}
			}
		}

		/// <summary>
		/// attachFile zips a file into the licence's attachment folder; the account, order and
		/// e-mail pages open it again with "ZIP_PASSWORD_PREFIX" and the licence ID from the path
		/// they build from the row.
		/// </summary>
		[Fact]
		public void AnAttachedFileOpensAgainWithTheReadersPassword()
		{
			TestSupport.ClearData();
			using (Prospector prospector = TestSupport.NewProspector())
			using (DialogWatcher dialogs = new DialogWatcher())
			{
				const long licenseID = 7;
				Prospector.dataSetHolderType holder = AttachmentHolder(prospector, licenseID, 1000000);
				string source = Path.GetTempFileName();
				string copy = Path.GetTempFileName();
				try
				{
					File.WriteAllText(source, "Quote for Acme\r\n" + new string('9', 3000));

					long id = GlobalFunctions.attachFile(source, licenseID, 0, 0, 0, 0, 0, holder, new DateTime(2027, 1, 15), false, "", "", "");

					Assert.Equal("", dialogs.All);
					DataRow row = holder.dataSetProspector.Tables["Attachments"].Rows.Find(id);
					Assert.Equal(Path.GetFileName(source), row["FileName"]);
					Assert.Equal(4096L, row["ZipFileSizeOnDisk"]);
					string zipFileName = (string)row["ZipFileName"];
					// The path and password as CompanyPage.LoadFile builds them.
					string stored = Application.StartupPath + "\\Attachments\\" + licenseID.ToString() + "\\" +
						GlobalFunctions.GetAttachmentDirectory(zipFileName) + "\\" + zipFileName;
					Zip zip = new Zip();
					zip.UnZipFile(copy, stored, "ZIP_PASSWORD_PREFIX" + licenseID.ToString());
					Assert.Equal(File.ReadAllBytes(source), File.ReadAllBytes(copy));
					Assert.ThrowsAny<Exception>(() => zip.UnZipFile(copy, stored, "ZIP_PASSWORD_PREFIX" + "8"));
				}
				finally
				{
					File.Delete(source);
					File.Delete(copy);
					RemoveAttachments(licenseID);
				}
			}
		}

		/// <summary>
		/// A file over the request size, or over the licence's attachment space, is refused with
		/// a message: no row, and no zip left behind.
		/// </summary>
		[Fact]
		public void AnAttachmentOverTheSizeOrSpaceLimitIsRefusedAndLeavesNoFile()
		{
			TestSupport.ClearData();
			using (Prospector prospector = TestSupport.NewProspector())
			{
				const long licenseID = 9;
				string source = Path.GetTempFileName();
				try
				{
					byte[] noise = new byte[9000];
					new Random(1).NextBytes(noise);
					File.WriteAllBytes(source, noise);

					Prospector.dataSetHolderType holder = AttachmentHolder(prospector, licenseID, 1000000);
					holder.settings.MaxRequestLength = 8;
					AssertRefused(source, licenseID, holder);

					holder.settings.MaxRequestLength = 16384;
					holder.dataSetProspector.Tables["AttachmentServerSpace"].Rows.Find(licenseID)["SpaceUsed"] = 1000000L - 8192;
					AssertRefused(source, licenseID, holder);
				}
				finally
				{
					File.Delete(source);
					RemoveAttachments(licenseID);
				}
			}
		}

		private static void AssertRefused(string source, long licenseID, Prospector.dataSetHolderType holder)
		{
			using (DialogWatcher dialogs = new DialogWatcher())
			{
				long id = GlobalFunctions.attachFile(source, licenseID, 0, 0, 0, 0, 0, holder, DateTime.Now, false, "", "", "");

				Assert.Equal(0L, id);
				// The refusal's alert (a failure would say "Attach File").
				Assert.StartsWith("Alert:", Assert.Single(dialogs.Texts));
			}
			Assert.Equal(0, holder.dataSetProspector.Tables["Attachments"].Rows.Count);
			Assert.Empty(Directory.GetFiles(Path.Combine(Application.StartupPath, "Attachments", licenseID.ToString()), "*", SearchOption.AllDirectories));
		}

		/// <summary>
		/// The main window's holder over the program's schema, with a network user (UserType 2,
		/// whose attachment space is counted) and a licence with 4 KB clusters.
		/// </summary>
		private static Prospector.dataSetHolderType AttachmentHolder(Prospector prospector, long licenseID, long maxBytes)
		{
			Prospector.dataSetHolderType holder = TestSupport.Holder(prospector);
			holder.dataSetProspector.ReadXmlSchema(TestSupport.DataPath + "prospector.xsd");
			TestSupport.AddRow(holder.dataSetProspector, "Licenses", "ID", licenseID, "AttachmentServerClusterSize", 4096L, "AttachmentServerMaxBytes", maxBytes);
			TestSupport.AddRow(holder.dataSetProspector, "AttachmentServerSpace", "Licenses ID", licenseID, "SpaceUsed", 0L);
			holder.qualaDor.UserType = 2;
			return holder;
		}

		private static void RemoveAttachments(long licenseID)
		{
			string folder = Path.Combine(Application.StartupPath, "Attachments", licenseID.ToString());
			if (Directory.Exists(folder))
				Directory.Delete(folder, true);
		}
	}
}
