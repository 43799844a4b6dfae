// Stand-in for the document camera's ActiveX control and for the camera behind it, which these
// machines lack. Register() sets the factory of the native COM-activation stand-in (libole32.so,
// built from ole32.c), so that new DoccameraOcx() creates one of these controls. The camera is a
// fixed plain page of one colour; nothing more of the device is rebuilt.
namespace DOCCAMERAOCXLib.Stubs
{
    using System;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Net;
    using System.Runtime.InteropServices;
    using ZXing;

    /// <summary>
    /// The stand-in control: each new DoccameraOcx() is a new instance with its own settings.
    /// </summary>
    public sealed class DoccameraOcxStub : _DDoccameraOcx
    {
        private const int REGDB_E_CLASSNOTREG = unchecked((int)0x80040154);

        private static readonly Rectangle Page = new Rectangle(0, 0, 640, 480);

        private static readonly Color PageColour = Color.FromArgb(230, 200, 120);

        private delegate int ClassFactory(ref Guid clsid, IntPtr outer, uint context, ref Guid iid, out IntPtr instance);

        // Held here so that the collector never frees the delegate that native code calls.
        private static ClassFactory factory;

        [DllImport("libole32.so")]
        private static extern void SetClassFactory(ClassFactory newFactory);

        private bool started;
        private int dpiX, dpiY;
        private float rPara, gPara, bPara, wbPara;
        private short rotation, quality, mode;
        private bool skewFlag, delHBFlag;
        private Rectangle area = Page;
        private float zoom = 1;

        /// <summary>
        /// Sets COM activation's factory: the CLSID of DoccameraOcxClass gets a new stand-in
        /// control, any other CLSID REGDB_E_CLASSNOTREG.
        /// </summary>
        public static void Register()
        {
            factory = CreateInstance;
            SetClassFactory(factory);
        }

        private static int CreateInstance(ref Guid clsid, IntPtr outer, uint context, ref Guid iid, out IntPtr instance)
        {
            instance = IntPtr.Zero;
            if (clsid != typeof(DoccameraOcxClass).GUID)
            {
                return REGDB_E_CLASSNOTREG;
            }
            instance = Marshal.GetIUnknownForObject(new DoccameraOcxStub());
            return 0;
        }

        public bool bStopPlay()
        {
            bool wasStarted = started;
            started = false;
            return wasStarted;
        }

        public bool bStartPlay() => started = true;

        /// <summary>The page never changes, so a paused preview captures what a running one does.</summary>
        public bool bPausePlay() => started;

        public bool bStartPlayEx(int hwnd) => bStartPlay();

        public bool bStartPlay2(short sRotate)
        {
            rotation = sRotate;
            return bStartPlay();
        }

        public bool bStartPlay2Ex(int hwnd, short sRotate) => bStartPlay2(sRotate);

        /// <summary>The stand-in camera has one pin, so there is nothing to select.</summary>
        public void vSetCapturePin()
        {
        }

        public bool bSaveBMP(string filePath, string fileName) => Save(filePath, fileName, ".bmp", ImageFormat.Bmp, null);

        public bool bSaveJPG(string filePath, string fileName) => Save(filePath, fileName, ".jpg", ImageFormat.Jpeg, null);

        public bool bSavePNG(string filePath, string fileName) => Save(filePath, fileName, ".png", ImageFormat.Png, null);

        public bool bSaveTIF(string filePath, string fileName) => Save(filePath, fileName, ".tif", ImageFormat.Tiff, null);

        /// <summary>The stand-in writes one page, whatever iMulPageFlag says.</summary>
        public bool bSaveTIFEx(string filePath, string fileName, short iMulPageFlag) => bSaveTIF(filePath, fileName);

        /// <summary>No OCR engine is rebuilt: only the TIFF is written.</summary>
        public bool bSaveTifToOCR(string tifPath, string tifName) => bSaveTIF(tifPath, tifName);

        public bool bSaveGray(string grayPath, string grayName) => Save(grayPath, grayName, ".jpg", ImageFormat.Jpeg, level => level);

        public bool bSaveGrayAndTIF(string grayPath, string grayName, string tifPath, string tifName) =>
            Directory.Exists(tifPath) && bSaveGray(grayPath, grayName) && bSaveTIF(tifPath, tifName);

        public bool bSaveTifJPG(string filePath, string fileName) => Save(filePath, fileName, ".jpg", ImageFormat.Jpeg, level => level < 128 ? 0 : 255);

        public void vSetDPI(int DPI_X, int DPI_Y)
        {
            dpiX = DPI_X;
            dpiY = DPI_Y;
        }

        public void vGetDPI(ref int DPI_X, ref int DPI_Y)
        {
            DPI_X = dpiX;
            DPI_Y = dpiY;
        }

        public void vSetTIFPara(float fRPara, float fGPara, float fBPara, float fWBPara)
        {
            rPara = fRPara;
            gPara = fGPara;
            bPara = fBPara;
            wbPara = fWBPara;
        }

        public void vGetTIFPara(ref float fRPara, ref float fGPara, ref float fBPara, ref float fWBPara)
        {
            fRPara = rPara;
            fGPara = gPara;
            fBPara = bPara;
            fWBPara = wbPara;
        }

        public void vSetRotate(short Rotate) => rotation = Rotate;

        public short iGetRotate() => rotation;

        public void vSetImageQuality(short sImageQuality) => quality = sImageQuality;

        public short sGetImageQuality() => quality;

        public void vSetSkewFlag(bool flag) => skewFlag = flag;

        public bool bGetSkewFlag() => skewFlag;

        public void vSetDelHBFlag(bool bFlag) => delHBFlag = bFlag;

        public bool bGetDelHBFlag() => delHBFlag;

        public bool bSetMode(short iMode)
        {
            mode = iMode;
            return true;
        }

        public bool bSetImageArea(short iX1, short iY1, short iX2, short iY2)
        {
            var newArea = Rectangle.FromLTRB(iX1, iY1, iX2, iY2);
            if (iX1 >= iX2 || iY1 >= iY2 || !Page.Contains(newArea))
            {
                return false;
            }
            area = newArea;
            return true;
        }

        public bool bSetIamgeXYZoom(float fImageXYZoom)
        {
            if (!(fImageXYZoom > 0))
            {
                return false;
            }
            zoom = fImageXYZoom;
            return true;
        }

        public bool bRotateJpgImage(string pathName, short Rotate) => Try(() =>
        {
            using (var image = Load(pathName))
            {
                image.RotateFlip(Turn(Rotate));
                image.Save(pathName, ImageFormat.Jpeg);
            }
        });

        public bool bDeleteFile(string pathName) => File.Exists(pathName) && Try(() => File.Delete(pathName));

        public bool bCopyFile(string toPath, string fromPath) => Try(() => File.Copy(fromPath, toPath, true));

        public bool bMoveFile(string toPath, string fromPath) => Try(() => File.Move(fromPath, toPath));

        public bool bReNameFile(string toPath, string fromPath) => bMoveFile(toPath, fromPath);

        /// <summary>
        /// Posts the file as multipart/form-data; the short port is read back unsigned.
        /// </summary>
        public bool bUpLoadImage(string fileName, string serverName, short usPort, string objectName) => Try(() =>
        {
            using (var client = new WebClient { Proxy = null })
            {
                client.UploadFile("http://" + serverName + ":" + (ushort)usPort + objectName, "POST", fileName);
            }
        });

        public bool bDispPath(string path) => Try(() => Load(path).Dispose());

        public string sGetBarCode(string imagePath)
        {
            try
            {
                using (var image = Load(imagePath))
                {
                    return new BarcodeReader().Decode((Bitmap)image)?.Text ?? "";
                }
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>The stand-in has no window: the dialogs write their text to standard output.</summary>
        public void AboutBox() => Console.WriteLine("Document camera control (stand-in: a plain " + Page.Width + " x " + Page.Height + " page, no device)");

        public void displayVideoPara() => Console.WriteLine(
            "DPI " + dpiX + " x " + dpiY + ", rotation " + rotation + ", quality " + quality + ", mode " + mode
            + ", area " + area + ", zoom " + zoom);

        private bool Save(string folder, string name, string extension, ImageFormat format, Func<int, int> level)
        {
            return started && Directory.Exists(folder) && Try(() =>
            {
                using (var picture = Capture())
                {
                    if (level != null)
                    {
                        Recolour(picture, level);
                    }
                    picture.Save(Path.Combine(folder, name + extension), format);
                }
            });
        }

        /// <summary>The camera's page, cut to the image area, turned by the rotation, scaled by the zoom.</summary>
        private Bitmap Capture()
        {
            using (var cut = new Bitmap(area.Width, area.Height))
            {
                using (var graphics = Graphics.FromImage(cut))
                {
                    graphics.Clear(PageColour);
                }
                cut.RotateFlip(Turn(rotation));
                return new Bitmap(cut, Math.Max(1, (int)(cut.Width * zoom)), Math.Max(1, (int)(cut.Height * zoom)));
            }
        }

        /// <summary>Replaces each pixel by the gray of level(luminance).</summary>
        private static void Recolour(Bitmap picture, Func<int, int> level)
        {
            var data = picture.LockBits(new Rectangle(Point.Empty, picture.Size), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
            var pixels = new int[picture.Width * picture.Height];
            Marshal.Copy(data.Scan0, pixels, 0, pixels.Length);
            for (int i = 0; i < pixels.Length; i++)
            {
                var colour = Color.FromArgb(pixels[i]);
                int gray = level((colour.R * 299 + colour.G * 587 + colour.B * 114) / 1000);
                pixels[i] = Color.FromArgb(colour.A, gray, gray, gray).ToArgb();
            }
            Marshal.Copy(pixels, 0, data.Scan0, pixels.Length);
            picture.UnlockBits(data);
        }

        private static RotateFlipType Turn(short degrees)
        {
            switch (degrees)
            {
                case 90: return RotateFlipType.Rotate90FlipNone;
                case 180: return RotateFlipType.Rotate180FlipNone;
                case 270: return RotateFlipType.Rotate270FlipNone;
                default: return RotateFlipType.RotateNoneFlipNone;
            }
        }

        /// <summary>
        /// Reads the whole file first, so that the file is not held open by the image, and has the
        /// image data checked, so that a file that is no picture throws here.
        /// </summary>
        private static Image Load(string path) => Image.FromStream(new MemoryStream(File.ReadAllBytes(path)), false, true);

        private static bool Try(Action action)
        {
            try
            {
                action();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
