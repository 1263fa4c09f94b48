namespace CSEXWBDLMANLib
{
  using System;
  using System.Runtime.InteropServices;
  using System.Runtime.InteropServices.ComTypes;

  #pragma warning disable 1591

  /// <summary>
  /// The download manager's source (event) interface. Its Guid is the one the event provider asks
  /// the connection point container for; the component calls these methods on each advised sink.
  /// </summary>
  [Guid("AD7128D1-B6B9-4F0F-A021-5F2486CCBCC3")]
  [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
  [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
  public interface _IcsDLManEvents
  {
    void FileDownloadEx(int dlUID, string arg1, string arg2, string arg3, string arg4, string arg5, ref bool arg6, ref bool arg7, ref string arg8);
    void OnFileDLProgress(int dlUID, string arg1, int arg2, int arg3, ref bool arg4);
    void OnFileDLEndDownload(int dlUID, string arg1, string arg2);
    void OnFileDLDownloadError(int dlUID, string arg1, string arg2);
    void OnFileDLAuthenticate(int dlUID, ref string arg1, ref string arg2, ref bool arg3);
    void ProtocolHandlerOnBeginTransaction(int dlUID, string arg1, string arg2, ref string arg3, ref bool arg4);
    void ProtocolHandlerOnResponse(int dlUID, string arg1, string arg2, string arg3, string arg4, ref bool arg5);
    void OnFileDLBeginningTransaction(int dlUID, string arg1, string arg2, ref string arg3, ref bool arg4, ref bool arg5);
    void OnFileDLResponse(int dlUID, string arg1, int arg2, string arg3, ref bool arg4);
  }

  public delegate void _IcsDLManEvents_FileDownloadExEventHandler(int dlUID, string arg1, string arg2, string arg3, string arg4, string arg5, ref bool arg6, ref bool arg7, ref string arg8);
  public delegate void _IcsDLManEvents_OnFileDLProgressEventHandler(int dlUID, string arg1, int arg2, int arg3, ref bool arg4);
  public delegate void _IcsDLManEvents_OnFileDLEndDownloadEventHandler(int dlUID, string arg1, string arg2);
  public delegate void _IcsDLManEvents_OnFileDLDownloadErrorEventHandler(int dlUID, string arg1, string arg2);
  public delegate void _IcsDLManEvents_OnFileDLAuthenticateEventHandler(int dlUID, ref string arg1, ref string arg2, ref bool arg3);
  public delegate void _IcsDLManEvents_ProtocolHandlerOnBeginTransactionEventHandler(int dlUID, string arg1, string arg2, ref string arg3, ref bool arg4);
  public delegate void _IcsDLManEvents_ProtocolHandlerOnResponseEventHandler(int dlUID, string arg1, string arg2, string arg3, string arg4, ref bool arg5);
  public delegate void _IcsDLManEvents_OnFileDLBeginningTransactionEventHandler(int dlUID, string arg1, string arg2, ref string arg3, ref bool arg4, ref bool arg5);
  public delegate void _IcsDLManEvents_OnFileDLResponseEventHandler(int dlUID, string arg1, int arg2, string arg3, ref bool arg4);

  /// <summary>
  /// The events of the download manager, as a .NET client subscribes to them; the event provider
  /// turns each subscription into an advised sink.
  /// </summary>
  [ComEventInterface(typeof(_IcsDLManEvents), typeof(_IcsDLManEvents_EventProvider))]
  [TypeLibType(TypeLibTypeFlags.FHidden)]
  public interface _IcsDLManEvents_Event
  {
    event _IcsDLManEvents_FileDownloadExEventHandler FileDownloadEx;
    event _IcsDLManEvents_OnFileDLProgressEventHandler OnFileDLProgress;
    event _IcsDLManEvents_OnFileDLEndDownloadEventHandler OnFileDLEndDownload;
    event _IcsDLManEvents_OnFileDLDownloadErrorEventHandler OnFileDLDownloadError;
    event _IcsDLManEvents_OnFileDLAuthenticateEventHandler OnFileDLAuthenticate;
    event _IcsDLManEvents_ProtocolHandlerOnBeginTransactionEventHandler ProtocolHandlerOnBeginTransaction;
    event _IcsDLManEvents_ProtocolHandlerOnResponseEventHandler ProtocolHandlerOnResponse;
    event _IcsDLManEvents_OnFileDLBeginningTransactionEventHandler OnFileDLBeginningTransaction;
    event _IcsDLManEvents_OnFileDLResponseEventHandler OnFileDLResponse;
  }

  internal sealed partial class _IcsDLManEvents_EventProvider
  {
    /// <summary>
    /// Unadvises every sink that is still subscribed and lets go of the connection point, so the
    /// component stops calling into this provider. Dispose calls it; it is safe to call twice.
    /// </summary>
    public void Finalize()
    {
      System.Threading.Monitor.Enter(this);
      try
      {
        if (m_ConnectionPoint != null)
        {
          foreach (_IcsDLManEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
          {
            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
          }
          if (Marshal.IsComObject(m_ConnectionPoint))
          {
            Marshal.ReleaseComObject(m_ConnectionPoint);
          }
          m_ConnectionPoint = null;
          m_aEventSinkHelpers = null;
        }
      }
      finally
      {
        System.Threading.Monitor.Exit(this);
      }
    }
  }

  #pragma warning restore 1591
}
