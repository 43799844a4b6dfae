/*
 * Event sink for the control's event dispinterface; m_dwCookie holds the cookie that Finalize
 * passes to Unadvise.
 */
namespace DOCCAMERAOCXLib
{
    using System.Runtime.InteropServices;

    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _DDoccameraOcxEvents_SinkHelper : _DDoccameraOcxEvents
    {
        public int m_dwCookie = 0;
        
        internal _DDoccameraOcxEvents_SinkHelper()
        {
        }
    }
}
