using System;

namespace ManagedOffice
{
	/// <summary>
	/// Names, on an events interface, the sink class that receives the COM source interface's calls
	/// and the GUID of that source interface.
	/// </summary>
	[AttributeUsage(AttributeTargets.Interface)]
	public class ComEventsAttribute : Attribute {
		private Type m_sinkType;
		private string m_eventsGuid;

		public ComEventsAttribute(Type sinkType, string eventsGuid) {
			m_sinkType = sinkType;
			m_eventsGuid = eventsGuid;
		}

		public Type SinkType {
			get { return m_sinkType; }
		}

		public Guid EventsGuid {
			get { return new Guid(m_eventsGuid); }
		}
	}
}
