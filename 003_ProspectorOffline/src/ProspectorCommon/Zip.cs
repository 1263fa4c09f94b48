using System;
using System.IO;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;

namespace ProspectorCommon
{
	/// <summary>
	/// Zip archives of the program: the password-protected data files and attachments on disk,
	/// the unprotected backups, and the zipped text that goes to and from the web services.
	/// Archives are standard zip files (deflate, traditional zip encryption when a password is
	/// given), so any zip tool that knows the password can open them.
	/// </summary>
	public class Zip
	{
		/// <summary>
		/// The name of the single entry that holds zipped text (CompressStringToBuffer).
		/// </summary>
		private const string textEntryName = "data.txt";

		private const int bufferSize = 4096;

		public Zip()
		{
		}

		/// <summary>
		/// Returns the contents of the first file entry of a zip archive held in memory. The
		/// password is the one the archive was written with; null or "" reads an unprotected
		/// archive. An archive with no file entry gives an empty array.
		/// </summary>
		public byte[] UnZipFromBuffer(byte[] buffer, string password)
		{
			using (MemoryStream input = new MemoryStream(buffer))
			{
				return ReadFirstEntry(input, password);
			}
		}

		/// <summary>
		/// Writes data as the single entry entryName of a new archive at zipFileName, replacing
		/// any file there. level is the deflate level (0 stores, 9 compresses most).
		/// </summary>
		public void CreateZipFromBuffer(string entryName, string zipFileName, byte[] data, int level, string password)
		{
			using (FileStream output = new FileStream(zipFileName, FileMode.Create, FileAccess.Write))
			{
				WriteEntries(output, new string[] { EntryName(entryName) }, new byte[][] { data }, level, password);
			}
		}

		/// <summary>
		/// Puts the given files, each under its own file name, into one new archive at
		/// zipFileName. Files that do not exist are left out.
		/// </summary>
		public void CreateZipFileMultiple(string[] fileNames, string zipFileName, int level, string password)
		{
			using (FileStream output = new FileStream(zipFileName, FileMode.Create, FileAccess.Write))
			using (ZipOutputStream zipStream = OpenOutput(output, level, password))
			{
				foreach (string fileName in fileNames)
				{
					if (fileName == null || !File.Exists(fileName))
						continue;

					AddFile(zipStream, fileName);
				}
				zipStream.Finish();
			}
		}

		/// <summary>
		/// Zips one file into a new archive at zipFileName. The entry keeps the file's name, so
		/// UnZipFile can restore it under any name the user chooses.
		/// </summary>
		public void CreateZipFile(string sourceFileName, string zipFileName, int level, string password)
		{
			using (FileStream output = new FileStream(zipFileName, FileMode.Create, FileAccess.Write))
			using (ZipOutputStream zipStream = OpenOutput(output, level, password))
			{
				AddFile(zipStream, sourceFileName);
				zipStream.Finish();
			}
		}

		/// <summary>
		/// Unpacks the first file entry of the archive zipFileName into the file outFileName,
		/// which is created or overwritten. A wrong password throws.
		/// </summary>
		public void UnZipFile(string outFileName, string zipFileName, string password)
		{
			byte[] data;
			using (FileStream input = new FileStream(zipFileName, FileMode.Open, FileAccess.Read))
			{
				data = ReadFirstEntry(input, password);
			}
			using (FileStream output = new FileStream(outFileName, FileMode.Create, FileAccess.Write))
			{
				output.Write(data, 0, data.Length);
			}
		}

		/// <summary>
		/// Zips text (UTF-8) into an in-memory archive with one unprotected entry, the form in
		/// which data sets travel to and from the web services.
		/// </summary>
		public static byte[] CompressStringToBuffer(string text)
		{
			byte[] data = Encoding.UTF8.GetBytes(text == null ? "" : text);
			using (MemoryStream output = new MemoryStream())
			{
				WriteEntries(output, new string[] { textEntryName }, new byte[][] { data }, 9, null);
				return output.ToArray();
			}
		}

		/// <summary>
		/// The reverse of CompressStringToBuffer. A null or empty buffer gives "".
		/// </summary>
		public static string DecompressBufferToString(byte[] buffer)
		{
			if (buffer == null || buffer.Length == 0)
				return "";

			using (MemoryStream input = new MemoryStream(buffer))
			{
				return Encoding.UTF8.GetString(ReadFirstEntry(input, null));
			}
		}

		private static ZipOutputStream OpenOutput(Stream output, int level, string password)
		{
			ZipOutputStream zipStream = new ZipOutputStream(output);
			// The caller's stream is closed by the caller.
			zipStream.IsStreamOwner = false;
			zipStream.SetLevel(Math.Max(0, Math.Min(9, level)));
			if (password != null && password.Length > 0)
				zipStream.Password = password;
			return zipStream;
		}

		private static void WriteEntries(Stream output, string[] names, byte[][] contents, int level, string password)
		{
			using (ZipOutputStream zipStream = OpenOutput(output, level, password))
			{
				for (int i = 0; i < names.Length; i++)
				{
					ZipEntry entry = new ZipEntry(names[i]);
					entry.DateTime = DateTime.Now;
					entry.Size = contents[i].Length;
					zipStream.PutNextEntry(entry);
					zipStream.Write(contents[i], 0, contents[i].Length);
					zipStream.CloseEntry();
				}
				zipStream.Finish();
			}
		}

		private static void AddFile(ZipOutputStream zipStream, string fileName)
		{
			FileInfo info = new FileInfo(fileName);
			ZipEntry entry = new ZipEntry(EntryName(fileName));
			entry.DateTime = info.LastWriteTime;
			entry.Size = info.Length;
			zipStream.PutNextEntry(entry);
			using (FileStream input = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
			{
				byte[] buffer = new byte[bufferSize];
				int read;
				while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
				{
					zipStream.Write(buffer, 0, read);
				}
			}
			zipStream.CloseEntry();
		}

		private static byte[] ReadFirstEntry(Stream input, string password)
		{
			using (ZipInputStream zipStream = new ZipInputStream(input))
			{
				zipStream.IsStreamOwner = false;
				if (password != null && password.Length > 0)
					zipStream.Password = password;

				ZipEntry entry;
				while ((entry = zipStream.GetNextEntry()) != null)
				{
					if (!entry.IsFile)
						continue;

					using (MemoryStream output = new MemoryStream())
					{
						byte[] buffer = new byte[bufferSize];
						int read;
						while ((read = zipStream.Read(buffer, 0, buffer.Length)) > 0)
						{
							output.Write(buffer, 0, read);
						}
						return output.ToArray();
					}
				}
			}
			return new byte[0];
		}

		/// <summary>
		/// The file-name part of a path, for either kind of separator, so entries written from
		/// Windows-style paths carry no folders.
		/// </summary>
		private static string EntryName(string path)
		{
			int slash = Math.Max(path.LastIndexOf('\\'), path.LastIndexOf('/'));
			return ZipEntry.CleanName(slash >= 0 ? path.Substring(slash + 1) : path);
		}
	}
}
