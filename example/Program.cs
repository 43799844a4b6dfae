// Example: drives the camera control as a program would, through new DoccameraOcx().
// Usage: mono Example.exe FOLDER [BARCODE-IMAGE]
namespace DOCCAMERAOCXLib.Example
{
    using System;
    using System.IO;
    using DOCCAMERAOCXLib.Stubs;

    public static class Program
    {
        public static void Main(string[] args)
        {
            // The host's part: on Windows the registered control is created; here the stand-in is.
            DoccameraOcxStub.Register();
            string folder = args[0];
            DoccameraOcx camera = new DoccameraOcx();
            Console.WriteLine("bStartPlay: " + camera.bStartPlay());
            camera.vSetDPI(300, 300);
            int dpiX = 0, dpiY = 0;
            camera.vGetDPI(ref dpiX, ref dpiY);
            Console.WriteLine("vSetDPI(300, 300), vGetDPI: " + dpiX + " x " + dpiY);
            camera.vSetRotate(90);
            Console.WriteLine("vSetRotate(90), iGetRotate: " + camera.iGetRotate());
            Console.WriteLine("bSaveJPG: " + camera.bSaveJPG(folder, "page"));
            Console.WriteLine("bSavePNG: " + camera.bSavePNG(folder, "page"));
            Console.WriteLine("bSaveTIF: " + camera.bSaveTIF(folder, "page"));
            Console.WriteLine("bSaveGray: " + camera.bSaveGray(folder, "page-gray"));
            if (args.Length > 1)
            {
                Console.WriteLine("sGetBarCode: \"" + camera.sGetBarCode(args[1]) + "\"");
            }
            Console.WriteLine("bCopyFile: " + camera.bCopyFile(Path.Combine(folder, "page-copy.jpg"), Path.Combine(folder, "page.jpg")));
            Console.WriteLine("bStopPlay: " + camera.bStopPlay());
        }
    }
}
