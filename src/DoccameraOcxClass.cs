/*
 * Maps every method of the document camera control onto a managed class whose calls the runtime
 * passes to the COM object created by new DoccameraOcx(). Settings come in setter and getter pairs
 * over one value each: DPI, TIFF parameters, rotation, image quality, and the skew and DelHB
 * flags. Capture methods take a folder and a file name as two separate BSTRs, while the file
 * methods take full paths. The example program follows the expected order: start the preview, set
 * DPI and rotation, save the images, read a barcode, copy a file, then stop.
 */
namespace DOCCAMERAOCXLib
{
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// With ComImport, this Guid is the class id, so creating an instance asks COM for the
    /// registered control. The ComSourceInterfaces string is a double-null-terminated list of event
    /// interface names.
    /// </summary>
    [ComImport()]
    [Guid("454C18E2-8B7D-43C6-8C17-B1825B49D7DE")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl)]
    [ComSourceInterfaces("DOCCAMERAOCXLib._DDoccameraOcxEvents\0\0")]
    [ClassInterface(ClassInterfaceType.None)]
    public class DoccameraOcxClass : _DDoccameraOcx, DoccameraOcx, _DDoccameraOcxEvents_Event
    {
        /// <summary>
        /// Each extern member is forwarded to the COM object by the runtime; there is no managed
        /// body.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern bool bStopPlay();
        
        /// <summary>
        /// The example program calls this before any save method, and it calls bStopPlay last.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern bool bStartPlay();
        
        /// <summary>
        /// This takes no arguments and reports its outcome only through the bool result.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(3)]
        public virtual extern bool bPausePlay();
        
        /// <summary>
        /// These save methods report success or failure through the bool result.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern bool bSaveBMP([MarshalAs(UnmanagedType.BStr)] string filePath, [MarshalAs(UnmanagedType.BStr)] string fileName);
        
        /// <summary>
        /// filePath names a folder and fileName a base name. The example passes "page", with no
        /// extension, for each format.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern bool bSaveJPG([MarshalAs(UnmanagedType.BStr)] string filePath, [MarshalAs(UnmanagedType.BStr)] string fileName);
        
        /// <summary>
        /// The arguments follow the same folder-then-name form as bSaveJPG. The example reuses the
        /// name "page", so each format gets its own file only if the extensions differ.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(6)]
        public virtual extern bool bSavePNG([MarshalAs(UnmanagedType.BStr)] string filePath, [MarshalAs(UnmanagedType.BStr)] string fileName);
        
        /// <summary>
        /// DispIds don't follow declaration order: bSaveTIF is 23 and bSaveTIFEx is 7. Each value
        /// must match the control's type library, so never renumber or reorder them.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(23)]
        public virtual extern bool bSaveTIF([MarshalAs(UnmanagedType.BStr)] string filePath, [MarshalAs(UnmanagedType.BStr)] string fileName);
        
        /// <summary>
        /// DispId 8 follows bSaveTIFEx's 7. The method takes no input and returns nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(8)]
        public virtual extern void displayVideoPara();
        
        /// <summary>
        /// Pairs with vGetDPI (DispId 11). The example sets 300, 300 here and then reads the values
        /// back through vGetDPI.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(9)]
        public virtual extern void vSetDPI(int DPI_X, int DPI_Y);
        
        /// <summary>
        /// The four floats are passed in R, G, B, WB order, the same order vGetTIFPara (DispId 12)
        /// fills them in.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(10)]
        public virtual extern void vSetTIFPara(float fRPara, float fGPara, float fBPara, float fWBPara);
        
        /// <summary>
        /// Both ref arguments are overwritten with the control's current values, so pass
        /// initialised variables.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(11)]
        public virtual extern void vGetDPI(ref int DPI_X, ref int DPI_Y);
        
        /// <summary>
        /// All four ref arguments are overwritten, as in vGetDPI.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(12)]
        public virtual extern void vGetTIFPara(ref float fRPara, ref float fGPara, ref float fBPara, ref float fWBPara);
        
        /// <summary>
        /// The value is a short in degrees; the example passes 90 and reads it back with
        /// iGetRotate.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(13)]
        public virtual extern void vSetRotate(short Rotate);
        
        /// <summary>
        /// Returns the short that vSetRotate stores, so the two must keep the same type.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(14)]
        public virtual extern short iGetRotate();
        
        /// <summary>
        /// Takes two folder-and-name pairs, gray first and TIF second. Swapping the pairs swaps
        /// which image each folder receives.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(15)]
        public virtual extern bool bSaveGrayAndTIF([MarshalAs(UnmanagedType.BStr)] string grayPath, [MarshalAs(UnmanagedType.BStr)] string grayName, [MarshalAs(UnmanagedType.BStr)] string tifPath, [MarshalAs(UnmanagedType.BStr)] string tifName);
        
        /// <summary>
        /// Takes the same folder-then-name arguments as bSaveTIF.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(16)]
        public virtual extern bool bSaveTifToOCR([MarshalAs(UnmanagedType.BStr)] string tifPath, [MarshalAs(UnmanagedType.BStr)] string tifName);
        
        /// <summary>
        /// The mode is a short, and the bool result reports whether it was accepted.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(17)]
        public virtual extern bool bSetMode(short iMode);
        
        /// <summary>
        /// Coordinates are shorts, which limits each to -32768 through 32767.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(18)]
        public virtual extern bool bSetImageArea(short iX1, short iY1, short iX2, short iY2);
        
        /// <summary>
        /// The zoom is a single float that applies to both axes.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(19)]
        public virtual extern bool bSetIamgeXYZoom(float fImageXYZoom);
        
        /// <summary>
        /// Pairs with sGetImageQuality (DispId 21), which returns the same short.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(20)]
        public virtual extern void vSetImageQuality(short sImageQuality);
        
        /// <summary>
        /// Returns the short set by vSetImageQuality.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(21)]
        public virtual extern short sGetImageQuality();
        
        /// <summary>
        /// Like bStartPlay, but it also takes hwnd, which is passed as a 32-bit int.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(22)]
        public virtual extern bool bStartPlayEx(int hwnd);
        
        /// <summary>
        /// iMulPageFlag is the only argument beyond the folder-and-name pair that bSaveTIF takes.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(7)]
        public virtual extern bool bSaveTIFEx([MarshalAs(UnmanagedType.BStr)] string filePath, [MarshalAs(UnmanagedType.BStr)] string fileName, short iMulPageFlag);
        
        /// <summary>
        /// Reads the flag that vSetSkewFlag (DispId 25) sets.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(24)]
        public virtual extern bool bGetSkewFlag();
        
        /// <summary>
        /// The setter for the flag that bGetSkewFlag reads back.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(25)]
        public virtual extern void vSetSkewFlag(bool flag);
        
        /// <summary>
        /// Reads the flag that vSetDelHBFlag (DispId 27) sets.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(26)]
        public virtual extern bool bGetDelHBFlag();
        
        /// <summary>
        /// The setter for the flag that bGetDelHBFlag reads back.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(27)]
        public virtual extern void vSetDelHBFlag(bool bFlag);
        
        /// <summary>
        /// Starts the preview with a rotation given as a short, the same type that vSetRotate
        /// takes.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(28)]
        public virtual extern bool bStartPlay2(short sRotate);
        
        /// <summary>
        /// Combines the hwnd argument of bStartPlayEx with the rotation of bStartPlay2, in that
        /// order.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(29)]
        public virtual extern bool bStartPlay2Ex(int hwnd, short sRotate);
        
        /// <summary>
        /// Takes no arguments and returns nothing, so nothing reports whether it had any effect.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(30)]
        public virtual extern void vSetCapturePin();
        
        /// <summary>
        /// Uses the same folder-then-name form; the example saves the gray image as "page-gray"
        /// next to the colour files.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(31)]
        public virtual extern bool bSaveGray([MarshalAs(UnmanagedType.BStr)] string grayPath, [MarshalAs(UnmanagedType.BStr)] string grayName);
        
        /// <summary>
        /// Takes the same folder-then-name arguments as the other save methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(32)]
        public virtual extern bool bSaveTifJPG([MarshalAs(UnmanagedType.BStr)] string filePath, [MarshalAs(UnmanagedType.BStr)] string fileName);
        
        /// <summary>
        /// Unlike the save methods, pathName is one full file path, and Rotate is a short, as in
        /// vSetRotate.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(33)]
        public virtual extern bool bRotateJpgImage([MarshalAs(UnmanagedType.BStr)] string pathName, short Rotate);
        
        /// <summary>
        /// pathName is a full path. The bool reports success because no exception crosses this
        /// call.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(34)]
        public virtual extern bool bDeleteFile([MarshalAs(UnmanagedType.BStr)] string pathName);
        
        /// <summary>
        /// Destination comes first and source second, here and in bMoveFile and bReNameFile.
        /// Swapping them changes which file is overwritten.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(35)]
        public virtual extern bool bCopyFile([MarshalAs(UnmanagedType.BStr)] string toPath, [MarshalAs(UnmanagedType.BStr)] string fromPath);
        
        /// <summary>
        /// Keeps the destination-first order of bCopyFile.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(36)]
        public virtual extern bool bMoveFile([MarshalAs(UnmanagedType.BStr)] string toPath, [MarshalAs(UnmanagedType.BStr)] string fromPath);
        
        /// <summary>
        /// The argument order is the same as bMoveFile: destination first, then source.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(37)]
        public virtual extern bool bReNameFile([MarshalAs(UnmanagedType.BStr)] string toPath, [MarshalAs(UnmanagedType.BStr)] string fromPath);
        
        /// <summary>
        /// usPort is a signed short, so a port above 32767 has to be cast unchecked. For example,
        /// 50000 becomes -15536, which keeps the same 16 bits.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(38)]
        public virtual extern bool bUpLoadImage([MarshalAs(UnmanagedType.BStr)] string fileName, [MarshalAs(UnmanagedType.BStr)] string serverName, short usPort, [MarshalAs(UnmanagedType.BStr)] string objectName);
        
        /// <summary>
        /// Takes one full path rather than a folder-and-name pair, and its bool result reports
        /// success.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(39)]
        public virtual extern bool bDispPath([MarshalAs(UnmanagedType.BStr)] string path);
        
        /// <summary>
        /// The BSTR result is converted to a managed string on return.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(40)]
        public virtual extern string sGetBarCode([MarshalAs(UnmanagedType.BStr)] string imagePath);
        
        /// <summary>
        /// -552 is the standard DISPID for an ActiveX About box.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(-552)]
        public virtual extern void AboutBox();
    }
}
