namespace DOCCAMERAOCXLib
{
    using System.Runtime.InteropServices;

    internal sealed partial class _DDoccameraOcxEvents_EventProvider
    {
        /// <summary>
        /// The cleanup that Dispose runs: under the provider's lock, each sink is unadvised by its
        /// cookie and the connection point released. Nothing is held before Init has run.
        /// </summary>
        public void Finalize()
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    return;
                }
                foreach (_DDoccameraOcxEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
                {
                    m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                }
                Marshal.ReleaseComObject(m_ConnectionPoint);
            }
        }
    }
}
