using System;

namespace ManagedOffice
{
	/// <summary>
	/// Represents the mail merge functionality of the document.
	/// </summary>
	public interface MailMerge : IDisposable {
		/// <summary>
		/// Pause goes by ref, as the COM signature requires.
		/// </summary>
		void Execute(ref object Pause);
		/// <summary>
		/// All four arguments go by ref, as COM optional parameters.
		/// </summary>
		void CreateDataSource(ref object Name, ref object PasswordDocument, ref object WritePasswordDocument, ref object HeaderRecord);
		WdMailMergeDestination Destination{
			get;
			set;
		}
		string MailAddressFieldName{
			get;
			set;
		}
		string MailSubject{
			get;
			set;
		}
	}
}
