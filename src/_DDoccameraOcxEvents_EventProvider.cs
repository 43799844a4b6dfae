/*
 * Connects managed event subscribers to the control's COM connection point. The constructor keeps
 * the control as its IConnectionPointContainer. Init looks up the connection point for the event
 * IID and starts an empty sink list. Dispose hands over to Finalize, which unadvises the sinks and
 * releases that point.
 */
namespace DOCCAMERAOCXLib
{
    using System;

    internal sealed partial class _DDoccameraOcxEvents_EventProvider : _DDoccameraOcxEvents_Event, IDisposable
    {
        
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint cp = null;
            Guid IID_Event = new System.Guid(new byte[] {
                    53, 
                    101, 
                    112, 
                    171, 
                    163, 
                    78, 
                    249, 
                    77, 
                    161, 
                    162, 
                    124, 
                    226, 
                    190, 
                    23, 
                    202, 
                    90});
            // FindConnectionPoint hands the point back through cp; the sink list is created only
            // after it, so m_aEventSinkHelpers stays null until Init has run.
            m_ConnectionPointContainer.FindConnectionPoint(ref IID_Event, out cp);
            m_ConnectionPoint = cp;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        public _DDoccameraOcxEvents_EventProvider(object container)
        {
            // The cast throws here if the given object does not implement
            // IConnectionPointContainer.
            m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container));
        }
        
        public void Dispose()
        {
            this.Finalize();
            GC.SuppressFinalize(this);
        }
    }
}
