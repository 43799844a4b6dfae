namespace DOCCAMERAOCXLib {
    using System.Runtime.InteropServices;

    /// <summary>
    /// Event dispinterface of the camera control. Its Guid is the IID that
    /// _DDoccameraOcxEvents_EventProvider.Init builds from sixteen bytes, so the two must stay
    /// equal. The control declares no events, so it has no members.
    /// </summary>
    [GuidAttribute("AB706535-4EA3-4DF9-A1A2-7CE2BE17CA5A")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    [ComImportAttribute()]
    public interface _DDoccameraOcxEvents {
    }
}
