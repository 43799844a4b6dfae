/*
 * Tests the camera control through its COM surface. xUnit builds a fresh instance of the class for
 * every fact, so the constructor registers the activation factory and makes an empty temp folder
 * before each test, and Dispose deletes that folder afterwards. Saved pictures are checked by
 * reopening the files, file jobs by the file system, the upload by a local HttpListener, and the
 * dialogs by capturing Console.Out.
 */
namespace DOCCAMERAOCXLib.Tests
{
    using System;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Net;
    using System.Net.Sockets;
    using System.Threading.Tasks;
    using DOCCAMERAOCXLib.Stubs;
    using Xunit;
    using ZXing;

    /// <summary>
    /// One test a job, each through new DoccameraOcx() as a caller writes it, with the error paths
    /// that the job rests on. The tests share the console, so they stay in one class.
    /// </summary>
    public class DoccameraOcxTests : IDisposable
    {
        /// <summary>
        /// A new GUID in "N" form (32 hex digits, no dashes) gives each test instance its own
        /// folder, so facts never see one another's files.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        public DoccameraOcxTests()
        {
            // Register runs before any control is created in the test, because it sets the factory
            // that activation calls.
            DoccameraOcxStub.Register();
            Directory.CreateDirectory(folder);
        }

        public void Dispose() => Directory.Delete(folder, true);

        private string At(string name) => Path.Combine(folder, name);

        /// <summary>
        /// Checks the saved file's encoding through RawFormat and its pixel size; Image.FromFile
        /// keeps the file locked until the image is disposed, hence the using.
        /// </summary>
        private static void AssertPicture(string path, ImageFormat format, int width, int height)
        {
            using (var image = Image.FromFile(path))
            {
                Assert.Equal(format, image.RawFormat);
                Assert.Equal(new Size(width, height), image.Size);
            }
        }

        [Fact]
        public void CreatesAControlForEachCaller()
        {
            DoccameraOcx first = new DoccameraOcx();
            var second = new DoccameraOcxClass();
            // Both ways of creating the control must give separate objects: the DPI set on the
            // second must not reach the first, which still reads 300 x 301.
            first.vSetDPI(300, 301);
            second.vSetDPI(100, 101);
            int x = 0, y = 0;
            first.vGetDPI(ref x, ref y);
            Assert.Equal((300, 301), (x, y));
        }

        [Fact]
        public void StartsPausesAndStopsThePreview()
        {
            DoccameraOcx camera = new DoccameraOcx();
            // A new control has not started, so pausing and stopping both report false.
            Assert.False(camera.bPausePlay());
            Assert.False(camera.bStopPlay());
            Assert.True(camera.bStartPlay());
            Assert.True(camera.bPausePlay());
            Assert.True(camera.bStopPlay());
            // bStopPlay returns whether the preview was running, so a second stop right after the
            // first gives false.
            Assert.False(camera.bStopPlay());
            // The Ex and 2 variants start the preview too; the 2 variants also set the rotation
            // that iGetRotate reads back.
            Assert.True(camera.bStartPlayEx(0));
            Assert.True(camera.bStartPlay2(90));
            Assert.Equal(90, camera.iGetRotate());
            Assert.True(camera.bStartPlay2Ex(0, 180));
            Assert.Equal(180, camera.iGetRotate());
            camera.vSetCapturePin();
            Assert.True(camera.bStopPlay());
        }

        [Fact]
        public void CapturesThePageToEachFormat()
        {
            DoccameraOcx camera = new DoccameraOcx();
            // Saving fails before bStartPlay, and also into a folder that does not exist.
            Assert.False(camera.bSaveJPG(folder, "before"));
            Assert.True(camera.bStartPlay());
            Assert.False(camera.bSaveJPG(At("missing"), "page"));
            // bSaveGrayAndTIF checks the TIFF folder first, so a missing one stops it before the
            // gray JPEG is written; the empty folder confirms nothing was saved.
            Assert.False(camera.bSaveGrayAndTIF(folder, "gray", At("missing"), "page"));
            Assert.Empty(Directory.GetFileSystemEntries(folder));

            Assert.True(camera.bSaveBMP(folder, "page"));
            Assert.True(camera.bSavePNG(folder, "page"));
            Assert.True(camera.bSaveTIFEx(folder, "multi", 1));
            Assert.True(camera.bSaveTifToOCR(folder, "ocr"));
            // An untouched control captures the whole 640 x 480 page; bSaveTIFEx and bSaveTifToOCR
            // write an ordinary TIFF, as bSaveTIF does.
            AssertPicture(At("page.bmp"), ImageFormat.Bmp, 640, 480);
            AssertPicture(At("page.png"), ImageFormat.Png, 640, 480);
            AssertPicture(At("multi.tif"), ImageFormat.Tiff, 640, 480);
            AssertPicture(At("ocr.tif"), ImageFormat.Tiff, 640, 480);

            camera.vSetRotate(90);
            Assert.True(camera.bSaveJPG(folder, "turned"));
            // Turning by 90 swaps the sides, so the JPEG is 480 wide and 640 high.
            AssertPicture(At("turned.jpg"), ImageFormat.Jpeg, 480, 640);
            using (var picture = new Bitmap(At("turned.jpg")))
            {
                Color colour = picture.GetPixel(10, 10);
                // No level function is applied to a plain JPEG, so the page stays coloured rather
                // than gray.
                Assert.False(colour.R == colour.G && colour.G == colour.B);
            }

            camera.vSetRotate(0);
            // Rotation is reset first so the sides do not swap; the area 100,50 to 300,150 is 200
            // x 100 pixels, and the 0.5 zoom halves it to 100 x 50.
            Assert.True(camera.bSetImageArea(100, 50, 300, 150));
            Assert.True(camera.bSetIamgeXYZoom(0.5f));
            Assert.True(camera.bSaveTIF(folder, "cut"));
            AssertPicture(At("cut.tif"), ImageFormat.Tiff, 100, 50);

            // Both target folders exist now, so gray.jpg and both.tif are written with the same
            // area and zoom.
            Assert.True(camera.bSaveGrayAndTIF(folder, "gray", folder, "both"));
            Assert.True(camera.bSaveTifJPG(folder, "black-white"));
            AssertPicture(At("both.tif"), ImageFormat.Tiff, 100, 50);
            using (var gray = new Bitmap(At("gray.jpg")))
            using (var blackWhite = new Bitmap(At("black-white.jpg")))
            {
                Assert.Equal(ImageFormat.Jpeg, gray.RawFormat);
                // A gray pixel has equal R, G and B. The black-and-white save maps luminance below
                // 128 to 0 and the rest to 255. The page colour 230,200,120 has luminance
                // (230*299+200*587+120*114)/1000 = 199, and the test expects it to read back as
                // pure white or black.
                Color colour = gray.GetPixel(20, 20);
                Assert.True(colour.R == colour.G && colour.G == colour.B);
                Color level = blackWhite.GetPixel(20, 20);
                Assert.Contains(level.ToArgb(), new[] { Color.Black.ToArgb(), Color.White.ToArgb() });
            }
        }

        [Fact]
        public void KeepsEachSetting()
        {
            DoccameraOcx camera = new DoccameraOcx();
            camera.vSetTIFPara(1.5f, 2.5f, 3.5f, 4.5f);
            float r = 0, g = 0, b = 0, wb = 0;
            camera.vGetTIFPara(ref r, ref g, ref b, ref wb);
            Assert.Equal((1.5f, 2.5f, 3.5f, 4.5f), (r, g, b, wb));
            camera.vSetRotate(270);
            Assert.Equal(270, camera.iGetRotate());
            camera.vSetImageQuality(85);
            Assert.Equal(85, camera.sGetImageQuality());
            camera.vSetSkewFlag(true);
            Assert.True(camera.bGetSkewFlag());
            camera.vSetDelHBFlag(true);
            Assert.True(camera.bGetDelHBFlag());
            Assert.True(camera.bSetMode(2));
            // bSetImageArea refuses a reversed rectangle (x1 300 beyond x2 100) and one reaching
            // past the 640-wide page (x2 641); the zoom must be above zero, so 0 is refused.
            Assert.False(camera.bSetImageArea(300, 50, 100, 150));
            Assert.False(camera.bSetImageArea(0, 0, 641, 480));
            Assert.False(camera.bSetIamgeXYZoom(0));
        }

        [Fact]
        public void RotatesCopiesMovesRenamesAndDeletesFiles()
        {
            DoccameraOcx camera = new DoccameraOcx();
            // The file jobs need a picture, so the preview is started and page.jpg saved;
            // bRotateJpgImage then rewrites it in place, 640 x 480 becoming 480 x 640.
            camera.bStartPlay();
            camera.bSaveJPG(folder, "page");
            Assert.True(camera.bRotateJpgImage(At("page.jpg"), 90));
            AssertPicture(At("page.jpg"), ImageFormat.Jpeg, 480, 640);

            // Copy and move take the target first and the source second; the copy overwrites any
            // existing target and must equal the source byte for byte.
            Assert.True(camera.bCopyFile(At("copy.jpg"), At("page.jpg")));
            Assert.Equal(File.ReadAllBytes(At("page.jpg")), File.ReadAllBytes(At("copy.jpg")));
            Assert.True(camera.bMoveFile(At("moved.jpg"), At("copy.jpg")));
            // Renaming is a move, so moved.jpg no longer exists afterwards.
            Assert.True(camera.bReNameFile(At("renamed.jpg"), At("moved.jpg")));
            Assert.False(File.Exists(At("moved.jpg")));
            Assert.True(camera.bDeleteFile(At("renamed.jpg")));
            Assert.False(File.Exists(At("renamed.jpg")));

            Assert.False(camera.bCopyFile(At("copy.jpg"), At("missing.jpg")));
            // bDeleteFile returns false for a missing file without trying to delete it.
            Assert.False(camera.bDeleteFile(At("missing.jpg")));
            File.WriteAllText(At("text.jpg"), "not a picture");
            // A text file named .jpg fails to load as an image, so rotating it returns false.
            Assert.False(camera.bRotateJpgImage(At("text.jpg"), 90));
        }

        [Fact]
        public async Task UploadsTheFileToTheServer()
        {
            DoccameraOcx camera = new DoccameraOcx();
            byte[] bytes = { 1, 2, 3, 250, 251, 252 };
            File.WriteAllBytes(At("upload.jpg"), bytes);
            // Binding to port 0 lets the system pick a free port; the probe is stopped at once so
            // HttpListener can take that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // The port parameter is a short: unchecked keeps the low 16 bits, so a port such as
            // 50000 becomes -15536, and the control casts it back to ushort 50000.
            short wrapped = unchecked((short)port);
            var listener = new HttpListener();
            // HttpListener prefixes must end with a slash; the control appends the object name
            // "/images/" after host:port, which gives the same URL.
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/images/");
            listener.Start();
            try
            {
                // GetContext blocks until a request arrives, so it runs on another task while the
                // upload runs here; it returns the content type and the body as hex.
                Task<string> received = Task.Run(() =>
                {
                    HttpListenerContext context = listener.GetContext();
                    var body = new MemoryStream();
                    context.Request.InputStream.CopyTo(body);
                    context.Response.Close();
                    return context.Request.ContentType + "\n" + BitConverter.ToString(body.ToArray());
                });
                Assert.True(camera.bUpLoadImage(At("upload.jpg"), "127.0.0.1", wrapped, "/images/"));
                string request = await received;
                // WebClient.UploadFile sends multipart/form-data, so the raw file bytes appear
                // inside the body between the part headers.
                Assert.StartsWith("multipart/form-data", request);
                Assert.Contains(BitConverter.ToString(bytes), request);

                // A 500 status makes WebClient throw a WebException, which the control turns into
                // false.
                Task refused = Task.Run(() =>
                {
                    HttpListenerContext context = listener.GetContext();
                    context.Response.StatusCode = 500;
                    context.Response.Close();
                });
                Assert.False(camera.bUpLoadImage(At("upload.jpg"), "127.0.0.1", wrapped, "/images/"));
                await refused;
                // A missing source file also gives false.
                Assert.False(camera.bUpLoadImage(At("missing.jpg"), "127.0.0.1", wrapped, "/images/"));
            }
            finally
            {
                listener.Close();
            }
            // After Close nothing listens on the port, so the connection fails and the upload
            // returns false.
            Assert.False(camera.bUpLoadImage(At("upload.jpg"), "127.0.0.1", wrapped, "/images/"));
        }

        [Fact]
        public void ReadsTheBarcode()
        {
            // A QR code written by ZXing must read back as its text.
            var writer = new BarcodeWriter { Format = BarcodeFormat.QR_CODE };
            using (Bitmap code = writer.Write("DOC-2026-0042"))
            {
                code.Save(At("code.png"), ImageFormat.Png);
            }
            DoccameraOcx camera = new DoccameraOcx();
            Assert.Equal("DOC-2026-0042", camera.sGetBarCode(At("code.png")));
            camera.bStartPlay();
            camera.bSavePNG(folder, "plain");
            // A plain captured page holds no code, and a missing file makes loading throw; both
            // give the empty string.
            Assert.Equal("", camera.sGetBarCode(At("plain.png")));
            Assert.Equal("", camera.sGetBarCode(At("missing.png")));
        }

        [Fact]
        public void ShowsTheDialogsAndPictures()
        {
            DoccameraOcx camera = new DoccameraOcx();
            camera.vSetDPI(150, 160);
            // The dialogs write to Console.Out, so output goes to a StringWriter and is restored
            // in finally, even if a call throws.
            TextWriter console = Console.Out;
            var output = new StringWriter();
            Console.SetOut(output);
            try
            {
                camera.AboutBox();
                camera.displayVideoPara();
            }
            finally
            {
                Console.SetOut(console);
            }
            // Each dialog writes one line; the second, from displayVideoPara, holds the DPI as
            // "150 x 160".
            string[] lines = output.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal(2, lines.Length);
            Assert.Contains("150 x 160", lines[1]);

            camera.bStartPlay();
            camera.bSaveBMP(folder, "page");
            // bDispPath only loads the image and disposes it, so a real BMP gives true and a text
            // file gives false.
            Assert.True(camera.bDispPath(At("page.bmp")));
            File.WriteAllText(At("text.bmp"), "not a picture");
            Assert.False(camera.bDispPath(At("text.bmp")));
        }
    }
}
