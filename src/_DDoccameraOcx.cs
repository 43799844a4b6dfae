/*
 * Declares the IDispatch interface of an imported COM ActiveX control so that managed code can
 * drive it through late binding. Each member is found at run time by its DispId rather than by its
 * position, so the declaration order here does not need to match the control's order. Strings
 * cross the boundary as BSTRs, and ref parameters carry values back from the control into the
 * caller's variables.
 */
namespace DOCCAMERAOCXLib {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The runtime uses this GUID as the interface identity when it queries the COM object, so it
    /// must stay exactly as registered for the control or the cast to this interface fails.
    /// </summary>
    [GuidAttribute("995819D5-2AB1-4844-B6C8-8583423108E0")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    [ComImportAttribute()]
    public interface _DDoccameraOcx {
        
        /// <summary>
        /// Every member carries this same pair of flags, and because calls on an IDispatch
        /// interface go through Invoke, the DispId on each member decides which control method
        /// runs. Editing a DispId silently redirects the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1)]
        bool bStopPlay();
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(2)]
        bool bStartPlay();
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(3)]
        bool bPausePlay();
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(4)]
        bool bSaveBMP([MarshalAs(UnmanagedType.BStr)] string filePath, [MarshalAs(UnmanagedType.BStr)] string fileName);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(5)]
        bool bSaveJPG([MarshalAs(UnmanagedType.BStr)] string filePath, [MarshalAs(UnmanagedType.BStr)] string fileName);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(6)]
        bool bSavePNG([MarshalAs(UnmanagedType.BStr)] string filePath, [MarshalAs(UnmanagedType.BStr)] string fileName);
        
        /// <summary>
        /// This member's DispId is 23, while DispId 7 sits lower down on bSaveTIFEx. Under late
        /// binding only the numbers have to be right, so the members must not be renumbered to
        /// follow their order here.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(23)]
        bool bSaveTIF([MarshalAs(UnmanagedType.BStr)] string filePath, [MarshalAs(UnmanagedType.BStr)] string fileName);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(8)]
        void displayVideoPara();
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(9)]
        void vSetDPI(int DPI_X, int DPI_Y);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(10)]
        void vSetTIFPara(float fRPara, float fGPara, float fBPara, float fWBPara);
        
        /// <summary>
        /// Both arguments are passed by reference, so the caller supplies variables and reads the
        /// results from them after the call returns. The values placed in them beforehand are
        /// overwritten by whatever the control writes.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(11)]
        void vGetDPI(ref int DPI_X, ref int DPI_Y);
        
        /// <summary>
        /// These four floats come back by reference in the same order as the four arguments of
        /// vSetTIFPara above.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(12)]
        void vGetTIFPara(ref float fRPara, ref float fGPara, ref float fBPara, ref float fWBPara);
        
        /// <summary>
        /// short is a signed 16-bit value that holds -32768 through 32767, and the value is passed
        /// to the control unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(13)]
        void vSetRotate(short Rotate);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(14)]
        short iGetRotate();
        
        /// <summary>
        /// Four BSTR arguments, given as a directory and a name for each of two outputs, with the
        /// gray pair first and the TIF pair second. A single bool reports the result of the whole
        /// call.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(15)]
        bool bSaveGrayAndTIF([MarshalAs(UnmanagedType.BStr)] string grayPath, [MarshalAs(UnmanagedType.BStr)] string grayName, [MarshalAs(UnmanagedType.BStr)] string tifPath, [MarshalAs(UnmanagedType.BStr)] string tifName);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(16)]
        bool bSaveTifToOCR([MarshalAs(UnmanagedType.BStr)] string tifPath, [MarshalAs(UnmanagedType.BStr)] string tifName);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(17)]
        bool bSetMode(short iMode);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(18)]
        bool bSetImageArea(short iX1, short iY1, short iX2, short iY2);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(19)]
        bool bSetIamgeXYZoom(float fImageXYZoom);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(20)]
        void vSetImageQuality(short sImageQuality);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(21)]
        short sGetImageQuality();
        
        /// <summary>
        /// The window handle is declared as a 32-bit int, so a caller holding an IntPtr handle must
        /// convert it before passing it in.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(22)]
        bool bStartPlayEx(int hwnd);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(7)]
        bool bSaveTIFEx([MarshalAs(UnmanagedType.BStr)] string filePath, [MarshalAs(UnmanagedType.BStr)] string fileName, short iMulPageFlag);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(24)]
        bool bGetSkewFlag();
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(25)]
        void vSetSkewFlag(bool flag);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(26)]
        bool bGetDelHBFlag();
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(27)]
        void vSetDelHBFlag(bool bFlag);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(28)]
        bool bStartPlay2(short sRotate);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(29)]
        bool bStartPlay2Ex(int hwnd, short sRotate);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(30)]
        void vSetCapturePin();
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(31)]
        bool bSaveGray([MarshalAs(UnmanagedType.BStr)] string grayPath, [MarshalAs(UnmanagedType.BStr)] string grayName);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(32)]
        bool bSaveTifJPG([MarshalAs(UnmanagedType.BStr)] string filePath, [MarshalAs(UnmanagedType.BStr)] string fileName);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(33)]
        bool bRotateJpgImage([MarshalAs(UnmanagedType.BStr)] string pathName, short Rotate);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(34)]
        bool bDeleteFile([MarshalAs(UnmanagedType.BStr)] string pathName);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(35)]
        bool bCopyFile([MarshalAs(UnmanagedType.BStr)] string toPath, [MarshalAs(UnmanagedType.BStr)] string fromPath);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(36)]
        bool bMoveFile([MarshalAs(UnmanagedType.BStr)] string toPath, [MarshalAs(UnmanagedType.BStr)] string fromPath);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(37)]
        bool bReNameFile([MarshalAs(UnmanagedType.BStr)] string toPath, [MarshalAs(UnmanagedType.BStr)] string fromPath);
        
        /// <summary>
        /// The port is a signed short, so 8080 passes as is, but a port above 32767, such as 40000,
        /// has to be supplied as its 16-bit pattern with unchecked((short)40000).
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(38)]
        bool bUpLoadImage([MarshalAs(UnmanagedType.BStr)] string fileName, [MarshalAs(UnmanagedType.BStr)] string serverName, short usPort, [MarshalAs(UnmanagedType.BStr)] string objectName);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(39)]
        bool bDispPath([MarshalAs(UnmanagedType.BStr)] string path);
        
        /// <summary>
        /// The return value is marshaled from a BSTR into a managed string, and the image to read
        /// is named by a path passed as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(40)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string sGetBarCode([MarshalAs(UnmanagedType.BStr)] string imagePath);
        
        /// <summary>
        /// -552 is the standard dispatch id for an ActiveX control's about box.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(-552)]
        void AboutBox();
    }
}
