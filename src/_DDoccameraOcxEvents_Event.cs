namespace DOCCAMERAOCXLib {
    using System.Runtime.InteropServices;

    /// <summary>
    /// Managed event interface of the control: ComEventInterface ties it to the event
    /// dispinterface and to the provider that advises sinks on the control's connection point.
    /// </summary>
    [ComEventInterfaceAttribute(typeof(_DDoccameraOcxEvents), typeof(_DDoccameraOcxEvents_EventProvider))]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FHidden)]
    [ComVisibleAttribute(false)]
    public interface _DDoccameraOcxEvents_Event {
    }
}
