namespace DOCCAMERAOCXLib {
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of the control: it shares the Guid of _DDoccameraOcx, and CoClass lets
    /// callers write new DoccameraOcx(), which creates a DoccameraOcxClass.
    /// </summary>
    [GuidAttribute("995819D5-2AB1-4844-B6C8-8583423108E0")]
    [CoClassAttribute(typeof(DoccameraOcxClass))]
    [ComImportAttribute()]
    public interface DoccameraOcx : _DDoccameraOcx, _DDoccameraOcxEvents_Event {
    }
}
