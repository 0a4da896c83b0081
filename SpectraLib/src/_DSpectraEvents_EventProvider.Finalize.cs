using System;
using System.Runtime.InteropServices;
namespace SpectraLib
{
	internal sealed partial class _DSpectraEvents_EventProvider
	{
		/// <summary>
		/// Called by Dispose: ends every connection still open. As cleanup it never throws; a
		/// failure is swallowed and both fields are left null all the same.
		/// </summary>
		private void Finalize()
		{
			lock (this)
			{
				try
				{
					if (this.m_ConnectionPoint != null)
					{
						foreach (_DSpectraEvents_SinkHelper sinkHelper in this.m_aEventSinkHelpers)
						{
							this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
						}
						Marshal.ReleaseComObject(this.m_ConnectionPoint);
					}
				}
				catch
				{
				}
				this.m_ConnectionPoint = null;
				this.m_aEventSinkHelpers = null;
			}
		}
	}
}
