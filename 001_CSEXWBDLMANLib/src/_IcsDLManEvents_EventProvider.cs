/*
 * Bridges COM connection-point events from a component, whose dual interface here starts URL
 * downloads by ID, to .NET handlers. The event provider wraps an IConnectionPointContainer and
 * looks up one connection point lazily on the first subscription. For every add it creates a new
 * sink helper, registers it with Advise and keeps it, with its cookie, in a list. The COM source
 * then calls the helper's methods, and each one forwards its arguments, by-ref ones included, to
 * the single delegate stored in that helper. Removing a handler unadvises the helper holding an
 * equal delegate, and removing the last helper releases the connection point so the next add
 * starts over; every add and remove locks on the provider instance.
 */
namespace CSEXWBDLMANLib
{
  using System;
  using System.Collections;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;
  using System.Runtime.InteropServices.ComTypes;
  using System.Threading;

  #pragma warning disable 1591




  /// <summary>
  /// COM event sink handed to IConnectionPoint.Advise; ClassInterfaceType.None means COM sees only
  /// the implemented _IcsDLManEvents interface. The provider creates one helper per subscription
  /// and fills just one delegate field, so when the source raises any other event on this helper,
  /// the call returns without doing anything.
  /// </summary>
  [ClassInterface(ClassInterfaceType.None)]
  [TypeLibType(TypeLibTypeFlags.FHidden)]
  public sealed class _IcsDLManEvents_SinkHelper : _IcsDLManEvents
  {
    /// <summary>
    /// Each delegate field stays null except the one the provider sets in its add accessor; a null
    /// field turns the matching method into a no-op.
    /// </summary>
    public  _IcsDLManEvents_FileDownloadExEventHandler m_FileDownloadExDelegate;
    public  _IcsDLManEvents_OnFileDLProgressEventHandler m_OnFileDLProgressDelegate;
    public  _IcsDLManEvents_OnFileDLEndDownloadEventHandler m_OnFileDLEndDownloadDelegate;
    public  _IcsDLManEvents_OnFileDLDownloadErrorEventHandler m_OnFileDLDownloadErrorDelegate;
    public  _IcsDLManEvents_OnFileDLAuthenticateEventHandler m_OnFileDLAuthenticateDelegate;
    public  _IcsDLManEvents_ProtocolHandlerOnBeginTransactionEventHandler m_ProtocolHandlerOnBeginTransactionDelegate;
    public  _IcsDLManEvents_ProtocolHandlerOnResponseEventHandler m_ProtocolHandlerOnResponseDelegate;
    public  _IcsDLManEvents_OnFileDLBeginningTransactionEventHandler m_OnFileDLBeginningTransactionDelegate;
    public  _IcsDLManEvents_OnFileDLResponseEventHandler m_OnFileDLResponseDelegate;

    /// <summary>
    /// Cookie returned by Advise for this helper, zero until then; remove passes it to Unadvise, so
    /// it must be stored right after Advise succeeds.
    /// </summary>
    public  int m_dwCookie;




    /// <summary>
    /// Called by the COM source. arg6, arg7 and arg8 are by reference, so whatever the handler
    /// assigns is written back to the caller after the delegate returns; with no handler they go
    /// back exactly as passed in.
    /// </summary>
    public void FileDownloadEx(int dlUID, string arg1, string arg2, string arg3, string arg4, string arg5, ref bool arg6, ref bool arg7, ref string arg8)
    {
      if (m_FileDownloadExDelegate != null)
      {
        m_FileDownloadExDelegate(dlUID, arg1, arg2, arg3, arg4, arg5, ref arg6, ref arg7, ref arg8);
        return;
      }
    }


    /// <summary>
    /// arg4 is by reference, so a handler can change it and the COM caller sees the new value; the
    /// other arguments only flow in.
    /// </summary>
    public void OnFileDLProgress(int dlUID, string arg1, int arg2, int arg3, ref bool arg4)
    {
      if (m_OnFileDLProgressDelegate != null)
      {
        m_OnFileDLProgressDelegate(dlUID, arg1, arg2, arg3, ref arg4);
        return;
      }
    }


    /// <summary>
    /// Pure notification: every argument is by value, so nothing flows back to the source.
    /// </summary>
    public void OnFileDLEndDownload(int dlUID, string arg1, string arg2)
    {
      if (m_OnFileDLEndDownloadDelegate != null)
      {
        m_OnFileDLEndDownloadDelegate(dlUID, arg1, arg2);
        return;
      }
    }


    /// <summary>
    /// Same shape as OnFileDLEndDownload: the ID and two strings are forwarded and nothing is
    /// returned.
    /// </summary>
    public void OnFileDLDownloadError(int dlUID, string arg1, string arg2)
    {
      if (m_OnFileDLDownloadErrorDelegate != null)
      {
        m_OnFileDLDownloadErrorDelegate(dlUID, arg1, arg2);
        return;
      }
    }


    /// <summary>
    /// All three arguments after dlUID are by reference, so the handler can fill in both strings
    /// and the flag for the source to read back; with no handler, they return unchanged.
    /// </summary>
    public void OnFileDLAuthenticate(int dlUID, ref string arg1, ref string arg2, ref bool arg3)
    {
      if (m_OnFileDLAuthenticateDelegate != null)
      {
        m_OnFileDLAuthenticateDelegate(dlUID, ref arg1, ref arg2, ref arg3);
        return;
      }
    }


    /// <summary>
    /// arg3 and arg4 come back to the caller; arg1 and arg2 are input only.
    /// </summary>
    public void ProtocolHandlerOnBeginTransaction(int dlUID, string arg1, string arg2, ref string arg3, ref bool arg4)
    {
      if (m_ProtocolHandlerOnBeginTransactionDelegate != null)
      {
        m_ProtocolHandlerOnBeginTransactionDelegate(dlUID, arg1, arg2, ref arg3, ref arg4);
        return;
      }
    }


    /// <summary>
    /// Only arg5 returns to the source; the four strings are input only.
    /// </summary>
    public void ProtocolHandlerOnResponse(int dlUID, string arg1, string arg2, string arg3, string arg4, ref bool arg5)
    {
      if (m_ProtocolHandlerOnResponseDelegate != null)
      {
        m_ProtocolHandlerOnResponseDelegate(dlUID, arg1, arg2, arg3, arg4, ref arg5);
        return;
      }
    }


    /// <summary>
    /// Three by-ref outputs here (arg3, arg4, arg5), each visible to the COM caller after the
    /// handler returns.
    /// </summary>
    public void OnFileDLBeginningTransaction(int dlUID, string arg1, string arg2, ref string arg3, ref bool arg4, ref bool arg5)
    {
      if (m_OnFileDLBeginningTransactionDelegate != null)
      {
        m_OnFileDLBeginningTransactionDelegate(dlUID, arg1, arg2, ref arg3, ref arg4, ref arg5);
        return;
      }
    }


    /// <summary>
    /// arg2 is an int passed by value alongside the strings; only arg4 flows back.
    /// </summary>
    public void OnFileDLResponse(int dlUID, string arg1, int arg2, string arg3, ref bool arg4)
    {
      if (m_OnFileDLResponseDelegate != null)
      {
        m_OnFileDLResponseDelegate(dlUID, arg1, arg2, arg3, ref arg4);
        return;
      }
    }




    /// <summary>
    /// Internal, so only code in this assembly creates helpers. Starting with every delegate null
    /// and a zero cookie is what lets each helper serve exactly one event once the provider sets
    /// one field.
    /// </summary>
    internal _IcsDLManEvents_SinkHelper()
        : base()
    {
      m_dwCookie = 0;
      m_FileDownloadExDelegate = null;
      m_OnFileDLProgressDelegate = null;
      m_OnFileDLEndDownloadDelegate = null;
      m_OnFileDLDownloadErrorDelegate = null;
      m_OnFileDLAuthenticateDelegate = null;
      m_ProtocolHandlerOnBeginTransactionDelegate = null;
      m_ProtocolHandlerOnResponseDelegate = null;
      m_OnFileDLBeginningTransactionDelegate = null;
      m_OnFileDLResponseDelegate = null;
    }
  }

  /// <summary>
  /// Dual, dispatchable COM interface imported by its GUID. The DispId values identify the methods
  /// to IDispatch callers, and InternalCall lets the runtime route each call to the COM object
  /// instead of a managed body.
  /// </summary>
  [ComImport()]
  [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
  [Guid("5E0CF8CC-2057-4566-B5F6-9AE817E3FB0A")]
  public interface IcsDLMan
  {
    /// <summary>
    /// URL is marshaled as a BSTR. dlUID is in/out, so the caller gets a value back in it; the same
    /// int identifies downloads in every sink event and in CancelFileDownload.
    /// </summary>
    [DispId(1)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void DownloadUrlAsync([MarshalAs(UnmanagedType.BStr)] [In] string URL, [In] [Out] ref int dlUID);
    [DispId(5)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void CancelFileDownload([In] int dlUID);
    /// <summary>
    /// The window handle travels as a plain int, and lUWMHookMsgID is in/out, so the component can
    /// hand a value back through it.
    /// </summary>
    [DispId(6)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SetupWindowsHook([In] WINDOWSHOOK_TYPES lHookType, [In] int hwndTargetWnd, [In] bool bStart, [In] [Out] ref int lUWMHookMsgID);
    /// <summary>
    /// nCode is in/out, so the component may replace the value the caller passed.
    /// </summary>
    [DispId(7)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void HookProcNCode([In] WINDOWSHOOK_TYPES lHookType, [In] [Out] ref int nCode);
  }

  internal sealed partial class _IcsDLManEvents_EventProvider : _IcsDLManEvents_Event, IDisposable
  {
    /// <summary>
    /// Cast from the constructor argument; its only use is the FindConnectionPoint call inside
    /// Init.
    /// </summary>
    private IConnectionPointContainer m_ConnectionPointContainer;
    /// <summary>
    /// One helper per successful add, in subscription order. It is null before the first add and
    /// again after the last helper is removed.
    /// </summary>
    private ArrayList m_aEventSinkHelpers;
    /// <summary>
    /// Doubles as the initialized flag: every add calls Init while this is null, and the last
    /// remove sets it back to null.
    /// </summary>
    private IConnectionPoint m_ConnectionPoint;


    /// <summary>
    /// Looks up the connection point for the event interface and starts an empty helper list.
    /// Because it replaces the list outright, it is only called while m_ConnectionPoint is null,
    /// which the add accessors check.
    /// </summary>
    private void Init()
    {
      IConnectionPoint connectionPoint = null;
      // The Guid(byte[]) constructor requires exactly 16 bytes; they name the outgoing interface
      // requested from the container.
      Guid eventsGuid = new Guid(new byte[] { 209, 40, 113, 173, 185, 182, 15, 79, 160, 33, 95, 36, 134, 204, 188, 195 });
      // If the container cannot supply this connection point, the call throws. m_ConnectionPoint
      // then stays null, so a later add retries Init.
      m_ConnectionPointContainer.FindConnectionPoint(ref eventsGuid, out connectionPoint);
      m_ConnectionPoint = (IConnectionPoint)connectionPoint;
      m_aEventSinkHelpers = new ArrayList();
      return;
    }


    /// <summary>
    /// Custom accessors: each add makes its own COM connection instead of combining handlers into
    /// one delegate, so three subscriptions mean three Advise calls and three cookies.
    /// </summary>
    public event _IcsDLManEvents_FileDownloadExEventHandler FileDownloadEx
    {
      add
      {
        // Monitor.Enter/Exit inside try/finally is the expanded form of lock(this). It serializes
        // add and remove across all nine events, which share the list and the connection point.
        Monitor.Enter(this);
        try
        {
          if (m_ConnectionPoint == null)
          {
            Init();
          }
          _IcsDLManEvents_SinkHelper sinkHelper = new _IcsDLManEvents_SinkHelper();
          int num = 0;
          // Advise runs before the delegate is stored; if it throws, the new helper is dropped and
          // the list stays as it was.
          m_ConnectionPoint.Advise(sinkHelper, out num);
          sinkHelper.m_dwCookie = num;
          // Combining with the field's initial null yields value itself, which is why remove can
          // later match it with Equals.
          sinkHelper.m_FileDownloadExDelegate = (_IcsDLManEvents_FileDownloadExEventHandler) System.Delegate.Combine(sinkHelper.m_FileDownloadExDelegate, value);
          // Added only after Advise has returned a cookie, so every listed helper has a live
          // connection for remove to undo.
          m_aEventSinkHelpers.Add(sinkHelper);
        }
        finally
        {
          Monitor.Exit(this);
        }
      }
      remove
      {
        Monitor.Enter(this);
        try
        {
          // A null list means nothing is subscribed, or everything was already removed, so remove
          // does nothing; a handler that matches no helper is also silently ignored.
          if (m_aEventSinkHelpers != null)
          {
            // num holds the count before any removal; the loop breaks right after RemoveAt, so the
            // shifted indexes are never read.
            int num = m_aEventSinkHelpers.Count;
            if (0 < num)
            {
              int i = 0;
              do
              {
                var _this = (_IcsDLManEvents_SinkHelper)m_aEventSinkHelpers[i];
                // Helpers for other events have this field null and are skipped. Only the first
                // helper with an equal delegate is removed, so a handler added twice stays
                // subscribed once after one remove.
                if (_this.m_FileDownloadExDelegate != null && _this.m_FileDownloadExDelegate.Equals(value))
                {
                  m_aEventSinkHelpers.RemoveAt(i);
                  m_ConnectionPoint.Unadvise(_this.m_dwCookie);
                  // A num of 1 means the list has just become empty. Example: one helper for
                  // FileDownloadEx and one for OnFileDLProgress; removing either sees num 2 and
                  // keeps the connection point, and removing the other then sees num 1 and
                  // releases it.
                  if (num <= 1)
                  {
                    // Releasing the connection point and nulling both fields returns the provider
                    // to its starting state, so the next add runs Init and looks the point up
                    // again.
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                  }
                  break;
                }
                i++;
              }
              while (i < num);
            }
          }
        }
        finally
        {
          Monitor.Exit(this);
        }
      }
    }


    /// <summary>
    /// Same add/remove pattern as FileDownloadEx, driven by m_OnFileDLProgressDelegate; progress
    /// helpers count toward the shared last-helper release.
    /// </summary>
    public event _IcsDLManEvents_OnFileDLProgressEventHandler OnFileDLProgress
    {
      add
      {
        Monitor.Enter(this);
        try
        {
          if (m_ConnectionPoint == null)
          {
            Init();
          }
          _IcsDLManEvents_SinkHelper sinkHelper = new _IcsDLManEvents_SinkHelper();
          int num = 0;
          m_ConnectionPoint.Advise(sinkHelper, out num);
          sinkHelper.m_dwCookie = num;
          sinkHelper.m_OnFileDLProgressDelegate = (_IcsDLManEvents_OnFileDLProgressEventHandler) System.Delegate.Combine(sinkHelper.m_OnFileDLProgressDelegate, value);
          m_aEventSinkHelpers.Add(sinkHelper);
        }
        finally
        {
          Monitor.Exit(this);
        }
      }
      remove
      {
        Monitor.Enter(this);
        try
        {
          if (m_aEventSinkHelpers != null)
          {
            int num = m_aEventSinkHelpers.Count;
            if (0 < num)
            {
              int i = 0;
              do
              {
                var _this = (_IcsDLManEvents_SinkHelper)m_aEventSinkHelpers[i];
                if (_this.m_OnFileDLProgressDelegate != null && _this.m_OnFileDLProgressDelegate.Equals(value))
                {
                  m_aEventSinkHelpers.RemoveAt(i);
                  m_ConnectionPoint.Unadvise(_this.m_dwCookie);
                  if (num <= 1)
                  {
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                  }
                  break;
                }
                i++;
              }
              while (i < num);
            }
          }
        }
        finally
        {
          Monitor.Exit(this);
        }
      }
    }


    /// <summary>
    /// Same pattern, using m_OnFileDLEndDownloadDelegate to pick the helper on add and to match it
    /// on remove.
    /// </summary>
    public event _IcsDLManEvents_OnFileDLEndDownloadEventHandler OnFileDLEndDownload
    {
      add
      {
        Monitor.Enter(this);
        try
        {
          if (m_ConnectionPoint == null)
          {
            Init();
          }
          _IcsDLManEvents_SinkHelper sinkHelper = new _IcsDLManEvents_SinkHelper();
          int num = 0;
          m_ConnectionPoint.Advise(sinkHelper, out num);
          sinkHelper.m_dwCookie = num;
          sinkHelper.m_OnFileDLEndDownloadDelegate = (_IcsDLManEvents_OnFileDLEndDownloadEventHandler) System.Delegate.Combine(sinkHelper.m_OnFileDLEndDownloadDelegate, value);
          m_aEventSinkHelpers.Add(sinkHelper);
        }
        finally
        {
          Monitor.Exit(this);
        }
      }
      remove
      {
        Monitor.Enter(this);
        try
        {
          if (m_aEventSinkHelpers != null)
          {
            int num = m_aEventSinkHelpers.Count;
            if (0 < num)
            {
              int i = 0;
              do
              {
                var _this = (_IcsDLManEvents_SinkHelper)m_aEventSinkHelpers[i];
                if (_this.m_OnFileDLEndDownloadDelegate != null && _this.m_OnFileDLEndDownloadDelegate.Equals(value))
                {
                  m_aEventSinkHelpers.RemoveAt(i);
                  m_ConnectionPoint.Unadvise(_this.m_dwCookie);
                  if (num <= 1)
                  {
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                  }
                  break;
                }
                i++;
              }
              while (i < num);
            }
          }
        }
        finally
        {
          Monitor.Exit(this);
        }
      }
    }


    /// <summary>
    /// Same pattern for m_OnFileDLDownloadErrorDelegate; removing the last error handler can
    /// release the connection point even while no other event is subscribed.
    /// </summary>
    public event _IcsDLManEvents_OnFileDLDownloadErrorEventHandler OnFileDLDownloadError
    {
      add
      {
        Monitor.Enter(this);
        try
        {
          if (m_ConnectionPoint == null)
          {
            Init();
          }
          _IcsDLManEvents_SinkHelper sinkHelper = new _IcsDLManEvents_SinkHelper();
          int num = 0;
          m_ConnectionPoint.Advise(sinkHelper, out num);
          sinkHelper.m_dwCookie = num;
          sinkHelper.m_OnFileDLDownloadErrorDelegate = (_IcsDLManEvents_OnFileDLDownloadErrorEventHandler) System.Delegate.Combine(sinkHelper.m_OnFileDLDownloadErrorDelegate, value);
          m_aEventSinkHelpers.Add(sinkHelper);
        }
        finally
        {
          Monitor.Exit(this);
        }
      }
      remove
      {
        Monitor.Enter(this);
        try
        {
          if (m_aEventSinkHelpers != null)
          {
            int num = m_aEventSinkHelpers.Count;
            if (0 < num)
            {
              int i = 0;
              do
              {
                var _this = (_IcsDLManEvents_SinkHelper)m_aEventSinkHelpers[i];
                if (_this.m_OnFileDLDownloadErrorDelegate != null && _this.m_OnFileDLDownloadErrorDelegate.Equals(value))
                {
                  m_aEventSinkHelpers.RemoveAt(i);
                  m_ConnectionPoint.Unadvise(_this.m_dwCookie);
                  if (num <= 1)
                  {
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                  }
                  break;
                }
                i++;
              }
              while (i < num);
            }
          }
        }
        finally
        {
          Monitor.Exit(this);
        }
      }
    }


    /// <summary>
    /// Same pattern for m_OnFileDLAuthenticateDelegate. The by-ref values the handler sets travel
    /// back through the sink helper, not through this accessor.
    /// </summary>
    public event _IcsDLManEvents_OnFileDLAuthenticateEventHandler OnFileDLAuthenticate
    {
      add
      {
        Monitor.Enter(this);
        try
        {
          if (m_ConnectionPoint == null)
          {
            Init();
          }
          _IcsDLManEvents_SinkHelper sinkHelper = new _IcsDLManEvents_SinkHelper();
          int num = 0;
          m_ConnectionPoint.Advise(sinkHelper, out num);
          sinkHelper.m_dwCookie = num;
          sinkHelper.m_OnFileDLAuthenticateDelegate = (_IcsDLManEvents_OnFileDLAuthenticateEventHandler) System.Delegate.Combine(sinkHelper.m_OnFileDLAuthenticateDelegate, value);
          m_aEventSinkHelpers.Add(sinkHelper);
        }
        finally
        {
          Monitor.Exit(this);
        }
      }
      remove
      {
        Monitor.Enter(this);
        try
        {
          if (m_aEventSinkHelpers != null)
          {
            int num = m_aEventSinkHelpers.Count;
            if (0 < num)
            {
              int i = 0;
              do
              {
                var _this = (_IcsDLManEvents_SinkHelper)m_aEventSinkHelpers[i];
                if (_this.m_OnFileDLAuthenticateDelegate != null && _this.m_OnFileDLAuthenticateDelegate.Equals(value))
                {
                  m_aEventSinkHelpers.RemoveAt(i);
                  m_ConnectionPoint.Unadvise(_this.m_dwCookie);
                  if (num <= 1)
                  {
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                  }
                  break;
                }
                i++;
              }
              while (i < num);
            }
          }
        }
        finally
        {
          Monitor.Exit(this);
        }
      }
    }


    /// <summary>
    /// Same pattern, using m_ProtocolHandlerOnBeginTransactionDelegate.
    /// </summary>
    public event _IcsDLManEvents_ProtocolHandlerOnBeginTransactionEventHandler ProtocolHandlerOnBeginTransaction
    {
      add
      {
        Monitor.Enter(this);
        try
        {
          if (m_ConnectionPoint == null)
          {
            Init();
          }
          _IcsDLManEvents_SinkHelper sinkHelper = new _IcsDLManEvents_SinkHelper();
          int num = 0;
          m_ConnectionPoint.Advise(sinkHelper, out num);
          sinkHelper.m_dwCookie = num;
          sinkHelper.m_ProtocolHandlerOnBeginTransactionDelegate = (_IcsDLManEvents_ProtocolHandlerOnBeginTransactionEventHandler) System.Delegate.Combine(sinkHelper.m_ProtocolHandlerOnBeginTransactionDelegate, value);
          m_aEventSinkHelpers.Add(sinkHelper);
        }
        finally
        {
          Monitor.Exit(this);
        }
      }
      remove
      {
        Monitor.Enter(this);
        try
        {
          if (m_aEventSinkHelpers != null)
          {
            int num = m_aEventSinkHelpers.Count;
            if (0 < num)
            {
              int i = 0;
              do
              {
                var _this = (_IcsDLManEvents_SinkHelper)m_aEventSinkHelpers[i];
                if (_this.m_ProtocolHandlerOnBeginTransactionDelegate != null && _this.m_ProtocolHandlerOnBeginTransactionDelegate.Equals(value))
                {
                  m_aEventSinkHelpers.RemoveAt(i);
                  m_ConnectionPoint.Unadvise(_this.m_dwCookie);
                  if (num <= 1)
                  {
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                  }
                  break;
                }
                i++;
              }
              while (i < num);
            }
          }
        }
        finally
        {
          Monitor.Exit(this);
        }
      }
    }


    /// <summary>
    /// Same pattern, using m_ProtocolHandlerOnResponseDelegate.
    /// </summary>
    public event _IcsDLManEvents_ProtocolHandlerOnResponseEventHandler ProtocolHandlerOnResponse
    {
      add
      {
        Monitor.Enter(this);
        try
        {
          if (m_ConnectionPoint == null)
          {
            Init();
          }
          _IcsDLManEvents_SinkHelper sinkHelper = new _IcsDLManEvents_SinkHelper();
          int num = 0;
          m_ConnectionPoint.Advise(sinkHelper, out num);
          sinkHelper.m_dwCookie = num;
          sinkHelper.m_ProtocolHandlerOnResponseDelegate = (_IcsDLManEvents_ProtocolHandlerOnResponseEventHandler) System.Delegate.Combine(sinkHelper.m_ProtocolHandlerOnResponseDelegate, value);
          m_aEventSinkHelpers.Add(sinkHelper);
        }
        finally
        {
          Monitor.Exit(this);
        }
      }
      remove
      {
        Monitor.Enter(this);
        try
        {
          if (m_aEventSinkHelpers != null)
          {
            int num = m_aEventSinkHelpers.Count;
            if (0 < num)
            {
              int i = 0;
              do
              {
                var _this = (_IcsDLManEvents_SinkHelper)m_aEventSinkHelpers[i];
                if (_this.m_ProtocolHandlerOnResponseDelegate != null && _this.m_ProtocolHandlerOnResponseDelegate.Equals(value))
                {
                  m_aEventSinkHelpers.RemoveAt(i);
                  m_ConnectionPoint.Unadvise(_this.m_dwCookie);
                  if (num <= 1)
                  {
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                  }
                  break;
                }
                i++;
              }
              while (i < num);
            }
          }
        }
        finally
        {
          Monitor.Exit(this);
        }
      }
    }


    /// <summary>
    /// Same pattern, using m_OnFileDLBeginningTransactionDelegate.
    /// </summary>
    public event _IcsDLManEvents_OnFileDLBeginningTransactionEventHandler OnFileDLBeginningTransaction
    {
      add
      {
        Monitor.Enter(this);
        try
        {
          if (m_ConnectionPoint == null)
          {
            Init();
          }
          _IcsDLManEvents_SinkHelper sinkHelper = new _IcsDLManEvents_SinkHelper();
          int num = 0;
          m_ConnectionPoint.Advise(sinkHelper, out num);
          sinkHelper.m_dwCookie = num;
          sinkHelper.m_OnFileDLBeginningTransactionDelegate = (_IcsDLManEvents_OnFileDLBeginningTransactionEventHandler) System.Delegate.Combine(sinkHelper.m_OnFileDLBeginningTransactionDelegate, value);
          m_aEventSinkHelpers.Add(sinkHelper);
        }
        finally
        {
          Monitor.Exit(this);
        }
      }
      remove
      {
        Monitor.Enter(this);
        try
        {
          if (m_aEventSinkHelpers != null)
          {
            int num = m_aEventSinkHelpers.Count;
            if (0 < num)
            {
              int i = 0;
              do
              {
                var _this = (_IcsDLManEvents_SinkHelper)m_aEventSinkHelpers[i];
                if (_this.m_OnFileDLBeginningTransactionDelegate != null && _this.m_OnFileDLBeginningTransactionDelegate.Equals(value))
                {
                  m_aEventSinkHelpers.RemoveAt(i);
                  m_ConnectionPoint.Unadvise(_this.m_dwCookie);
                  if (num <= 1)
                  {
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                  }
                  break;
                }
                i++;
              }
              while (i < num);
            }
          }
        }
        finally
        {
          Monitor.Exit(this);
        }
      }
    }


    /// <summary>
    /// Same pattern, using m_OnFileDLResponseDelegate. Any change to the add or remove logic has to
    /// be repeated in all nine accessor pairs, since they share the list, the lock and the
    /// last-helper release rule.
    /// </summary>
    public event _IcsDLManEvents_OnFileDLResponseEventHandler OnFileDLResponse
    {
      add
      {
        Monitor.Enter(this);
        try
        {
          if (m_ConnectionPoint == null)
          {
            Init();
          }
          _IcsDLManEvents_SinkHelper sinkHelper = new _IcsDLManEvents_SinkHelper();
          int num = 0;
          m_ConnectionPoint.Advise(sinkHelper, out num);
          sinkHelper.m_dwCookie = num;
          sinkHelper.m_OnFileDLResponseDelegate = (_IcsDLManEvents_OnFileDLResponseEventHandler) System.Delegate.Combine(sinkHelper.m_OnFileDLResponseDelegate, value);
          m_aEventSinkHelpers.Add(sinkHelper);
        }
        finally
        {
          Monitor.Exit(this);
        }
      }
      remove
      {
        Monitor.Enter(this);
        try
        {
          if (m_aEventSinkHelpers != null)
          {
            int num = m_aEventSinkHelpers.Count;
            if (0 < num)
            {
              int i = 0;
              do
              {
                var _this = (_IcsDLManEvents_SinkHelper)m_aEventSinkHelpers[i];
                if (_this.m_OnFileDLResponseDelegate != null && _this.m_OnFileDLResponseDelegate.Equals(value))
                {
                  m_aEventSinkHelpers.RemoveAt(i);
                  m_ConnectionPoint.Unadvise(_this.m_dwCookie);
                  if (num <= 1)
                  {
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                  }
                  break;
                }
                i++;
              }
              while (i < num);
            }
          }
        }
        finally
        {
          Monitor.Exit(this);
        }
      }
    }


    /// <summary>
    /// Stores the container only; no COM call happens until the first add. An argument that is not
    /// an IConnectionPointContainer makes the cast throw InvalidCastException here.
    /// </summary>
    public _IcsDLManEvents_EventProvider(object connectionPointContainer)
        : base()
    {
      m_ConnectionPointContainer = (IConnectionPointContainer)connectionPointContainer;
    }


    /// <summary>
    /// Calls Finalize directly and then SuppressFinalize, so the runtime does not run the finalizer
    /// for this object again later.
    /// </summary>
    public void Dispose()
    {
        Finalize();
        System.GC.SuppressFinalize(this);

    }

  }

  /// <summary>
  /// Marshaled as plain integers to SetupWindowsHook and HookProcNCode, so these consecutive values
  /// from 0 to 11 are what the component receives; renumbering a member changes what it gets.
  /// </summary>
  public enum WINDOWSHOOK_TYPES
  {
    WHT_CALLWNDPROC = 0,
    WHT_CBT = 1,
    WHT_GETMESSAGE = 2,
    WHT_KEYBOARD = 3,
    WHT_MOUSE = 4,
    WHT_MSGFILTER = 5,
    WHT_KEYBOARD_LL = 6,
    WHT_MOUSE_LL = 7,
    WHT_FOREGROUNDIDLE = 8,
    WHT_CALLWNDPROCRET = 9,
    WHT_SYSMSGFILTER = 10,
    WHT_SHELL = 11
  }

  #pragma warning restore 1591
}
