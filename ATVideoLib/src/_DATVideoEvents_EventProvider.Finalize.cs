namespace ATVideoLib {
using System;
using System.Runtime.InteropServices;

internal sealed partial class _DATVideoEvents_EventProvider
{
  /// <summary>
  /// Called by Dispose: ends every connection still open. As cleanup it never throws; a failure
  /// is swallowed and both fields are left null all the same.
  /// </summary>
  void Finalize()
  {
    lock (this)
    {
      try
      {
        if (m_ConnectionPoint != null)
        {
          foreach (_DATVideoEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
          Marshal.ReleaseComObject(m_ConnectionPoint);
        }
      }
      catch
      {}
      m_ConnectionPoint = null;
      m_aEventSinkHelpers = null;
    }
  }
}
} // ATVideoLib namespace
