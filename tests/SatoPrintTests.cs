/*
 * Tests SatoPrint with a temporary file as the port, so each printer command shows up as one line
 * in that file. A successful call writes its name and then its arguments separated by commas. A
 * rejected call must write nothing, so each test ends by comparing the whole file with exactly the
 * lines it expects. The connection is held inside SatoPrint and not in the test object, so Dispose
 * disconnects after every test to let the next test connect again.
 */
using System;
using System.IO;
using Xunit;

namespace CSharpSample
{
    // Each test calls SatoPrint as a caller would and reads back the file that stands for the printer.
    public class SatoPrintTests : IDisposable
    {
        /// <summary>
        /// GetTempFileName creates an empty file, so Printed returns no lines until a call writes
        /// one.
        /// </summary>
        private readonly string port = Path.GetTempFileName();

        public void Dispose()
        {
            // Also runs for tests that never connected; the result is ignored because it may be
            // BXL_NOT_OPENED.
            SatoPrint.DisconnectPrinter();
            File.Delete(port);
        }

        private void Connect()
        {
            Assert.Equal(SatoPrint.BXL_SUCCESS, SatoPrint.ConnectPrinter(port, 1000));
        }

        private string[] Printed()
        {
            // The tests read the file while the connection is still open, so they need each call's
            // line to be in the file by the time the call returns.
            return File.ReadAllLines(port);
        }

        [Fact]
        public void ConnectsAndDisconnects()
        {
            Connect();
            Assert.Equal(SatoPrint.BXL_SUCCESS, SatoPrint.DisconnectPrinter());
            // A second disconnect is refused, and neither connecting nor disconnecting writes a
            // line.
            Assert.Equal(SatoPrint.BXL_NOT_OPENED, SatoPrint.DisconnectPrinter());
            Assert.Empty(Printed());
        }

        [Fact]
        public void PrintsDeviceFont()
        {
            Connect();
            Assert.Equal(SatoPrint.BXL_SUCCESS, SatoPrint.PrintDeviceFont(10, 20, SatoPrint.BXL_KOR_24X24, 2, 3,
                SatoPrint.BXL_ROTATE_90, true, "Hello 안녕"));
            // Font 0x10 is refused and writes no line. In the expected line, BXL_ROTATE_90 is
            // written as 1, bold true as 1, and the Korean text unchanged.
            Assert.Equal(SatoPrint.BXL_BAD_ARGUMENT, SatoPrint.PrintDeviceFont(10, 20, 0x10, 1, 1, 0, false, "x"));
            Assert.Equal(new[] { "PrintDeviceFont 10,20,98,2,3,1,1,Hello 안녕" }, Printed());
        }

        [Fact]
        public void PrintsVectorFont()
        {
            Connect();
            Assert.Equal(SatoPrint.BXL_SUCCESS, SatoPrint.PrintVectorFont(5, 6, SatoPrint.BXL_VECTOR_OCRB, 30, 40, 2,
                false, true, false, SatoPrint.BXL_ROTATE_180, SatoPrint.BXL_ALIGNMENT_RIGHT, SatoPrint.BXL_BOTTOM_TO_TOP, "Vector"));
            // Here the direction is a char literal; 'X' is refused.
            Assert.Equal(SatoPrint.BXL_BAD_ARGUMENT, SatoPrint.PrintVectorFont(5, 6, 0, 30, 40, 2,
                false, false, false, 0, SatoPrint.BXL_ALIGNMENT_LEFT, 'X', "Vector"));
            // Booleans are written as 0 or 1, so false, true, false becomes 0,1,0.
            Assert.Equal(new[] { "PrintVectorFont 5,6,6,30,40,2,0,1,0,2,2,66,Vector" }, Printed());
        }

        [Fact]
        public void Prints1DBarcode()
        {
            Connect();
            Assert.Equal(SatoPrint.BXL_SUCCESS, SatoPrint.Print1DBarcode(10, 20, SatoPrint.BXL_1DBAR_CODE128, 2, 4, 80,
                SatoPrint.BXL_ROTATE_0, 1, "ABC123"));
            // Barcode type 10 is refused.
            Assert.Equal(SatoPrint.BXL_BAD_ARGUMENT, SatoPrint.Print1DBarcode(10, 20, 10, 2, 4, 80, 0, 1, "ABC123"));
            Assert.Equal(new[] { "Print1DBarcode 10,20,1,2,4,80,0,1,ABC123" }, Printed());
        }

        [Fact]
        public void PrintsTwoDimensionalAndStackedCodes()
        {
            Connect();
            Assert.Equal(SatoPrint.BXL_SUCCESS, SatoPrint.PrintMaxiCode(1, 2, SatoPrint.BXL_MAXICODE_MODE4, "maxi"));
            Assert.Equal(SatoPrint.BXL_SUCCESS, SatoPrint.PrintPDF417(1, 2, 3, 4, SatoPrint.BXL_PDF417_ECL8,
                SatoPrint.BXL_PDF417_COMP_BINARY, true, 5, 6, 7, SatoPrint.BXL_ROTATE_270, "pdf"));
            Assert.Equal(SatoPrint.BXL_SUCCESS, SatoPrint.PrintQRCode(1, 2, 2, SatoPrint.BXL_QRCODE_ECC30, 4, 0, "qr"));
            Assert.Equal(SatoPrint.BXL_SUCCESS, SatoPrint.PrintDataMatrix(1, 2, 3, true, 0, "dm"));
            Assert.Equal(SatoPrint.BXL_SUCCESS, SatoPrint.PrintAztec(1, 2, 3, 4, 5, true, 6, 7, 0, "aztec"));
            Assert.Equal(SatoPrint.BXL_SUCCESS, SatoPrint.PrintCode49(1, 2, 3, 4, 5, 6, 7, 0, "c49"));
            // BXL_CODABLOCK_F is cast to char because that parameter is a char; it is written back
            // as 2.
            Assert.Equal(SatoPrint.BXL_SUCCESS, SatoPrint.PrintCODELOCK(1, 2, 3, 4, 5, true, 6,
                (char)SatoPrint.BXL_CODABLOCK_F, 7, "cb"));
            Assert.Equal(SatoPrint.BXL_SUCCESS, SatoPrint.PrintMicroPDF(1, 2, 3, 4, 5, 0, "micro"));
            Assert.Equal(SatoPrint.BXL_SUCCESS, SatoPrint.PrintGS1DataBar(1, 2, SatoPrint.BXL_GS1DATABAR_EXPANDED,
                3, 4, 5, 6, 0, "gs1"));
            // Each refused call below leaves the file unchanged, so the expected list holds only
            // the nine accepted calls, in call order.
            Assert.Equal(SatoPrint.BXL_BAD_ARGUMENT, SatoPrint.PrintMaxiCode(1, 2, 1, "maxi"));
            Assert.Equal(SatoPrint.BXL_BAD_ARGUMENT, SatoPrint.PrintPDF417(1, 2, 3, 4, 9, 0, false, 5, 6, 7, 0, "pdf"));
            Assert.Equal(SatoPrint.BXL_BAD_ARGUMENT, SatoPrint.PrintPDF417(1, 2, 3, 4, 0, 3, false, 5, 6, 7, 0, "pdf"));
            Assert.Equal(SatoPrint.BXL_BAD_ARGUMENT, SatoPrint.PrintQRCode(1, 2, 2, 4, 4, 0, "qr"));
            // Casting 3 to char is refused, while the cast BXL_CODABLOCK_F above is accepted.
            Assert.Equal(SatoPrint.BXL_BAD_ARGUMENT, SatoPrint.PrintCODELOCK(1, 2, 3, 4, 5, false, 6, (char)3, 7, "cb"));
            Assert.Equal(SatoPrint.BXL_BAD_ARGUMENT, SatoPrint.PrintGS1DataBar(1, 2, 6, 3, 4, 5, 6, 0, "gs1"));
            Assert.Equal(new[]
            {
                "PrintMaxiCode 1,2,4,maxi",
                "PrintPDF417 1,2,3,4,8,2,1,5,6,7,3,pdf",
                "PrintQRCode 1,2,2,3,4,0,qr",
                "PrintDataMatrix 1,2,3,1,0,dm",
                "PrintAztec 1,2,3,4,5,1,6,7,0,aztec",
                "PrintCode49 1,2,3,4,5,6,7,0,c49",
                "PrintCODELOCK 1,2,3,4,5,1,6,2,7,cb",
                "PrintMicroPDF 1,2,3,4,5,0,micro",
                "PrintGS1DataBar 1,2,5,3,4,5,6,0,gs1",
            }, Printed());
        }

        [Fact]
        public void PrintsBlocksAndCircles()
        {
            Connect();
            Assert.Equal(SatoPrint.BXL_SUCCESS, SatoPrint.PrintBlock(10, 20, 300, 200, SatoPrint.BXL_BLOCK_BOX, 3));
            Assert.Equal(SatoPrint.BXL_SUCCESS, SatoPrint.PrintCircle(50, 60, 4, 2));
            // Block type 5 is refused, so only the box and the circle are written.
            Assert.Equal(SatoPrint.BXL_BAD_ARGUMENT, SatoPrint.PrintBlock(10, 20, 300, 200, 5, 3));
            Assert.Equal(new[] { "PrintBlock 10,20,300,200,4,3", "PrintCircle 50,60,4,2" }, Printed());
        }

        [Fact]
        public void PrintsImage()
        {
            string image = Path.GetTempFileName();
            try
            {
                // Builds a minimal 54-byte bitmap header: the "BM" signature, width 8 at offset 18
                // and height 4 at offset 22, which are the standard BMP header positions.
                var bmp = new byte[54];
                bmp[0] = (byte)'B';
                bmp[1] = (byte)'M';
                BitConverter.GetBytes(8).CopyTo(bmp, 18);
                BitConverter.GetBytes(4).CopyTo(bmp, 22);
                File.WriteAllBytes(image, bmp);
                Connect();
                Assert.Equal(SatoPrint.BXL_SUCCESS, SatoPrint.PrintImage(7, 9, image, true, false));
                // A file that does not exist gives BXL_BITMAPLOAD_ERROR.
                Assert.Equal(SatoPrint.BXL_BITMAPLOAD_ERROR, SatoPrint.PrintImage(7, 9, image + ".missing", false, false));
                // The file now lacks the "BM" signature, so it is found but refused with
                // BXL_BITMAPDATA_ERROR.
                File.WriteAllText(image, "not a bitmap, but long enough to hold a header");
                Assert.Equal(SatoPrint.BXL_BITMAPDATA_ERROR, SatoPrint.PrintImage(7, 9, image, false, false));
                // The expected line ends with 8,4, the width and height read from the header,
                // after the path and the two booleans written as 1,0.
                Assert.Equal(new[] { "PrintImage 7,9," + image + ",1,0,8,4" }, Printed());
            }
            finally
            {
                File.Delete(image);
            }
        }

        [Fact]
        public void ControlsPrinter()
        {
            Connect();
            // The status query is answered but writes no line, so the file holds only the three
            // control commands.
            Assert.Equal(SatoPrint.BXL_STS_NORMAL, SatoPrint.CheckPrinterStatus());
            Assert.Equal(SatoPrint.BXL_SUCCESS, SatoPrint.InitializePrinter());
            Assert.Equal(SatoPrint.BXL_SUCCESS, SatoPrint.CalibrateMedia());
            Assert.Equal(SatoPrint.BXL_SUCCESS, SatoPrint.ResetPrinter());
            Assert.Equal(new[] { "InitializePrinter", "CalibrateMedia", "ResetPrinter" }, Printed());
        }

        [Fact]
        public void SetsCharacterSet()
        {
            Connect();
            Assert.Equal(SatoPrint.BXL_SUCCESS, SatoPrint.SetCharacterSet(SatoPrint.BXL_ICS_KOREA, SatoPrint.BXL_CS_CP1256));
            // Character set 16 and code page 25 are each refused, so only the 13,24 line is
            // written.
            Assert.Equal(SatoPrint.BXL_BAD_ARGUMENT, SatoPrint.SetCharacterSet(16, SatoPrint.BXL_CS_CP437));
            Assert.Equal(SatoPrint.BXL_BAD_ARGUMENT, SatoPrint.SetCharacterSet(SatoPrint.BXL_ICS_USA, 25));
            Assert.Equal(new[] { "SetCharacterSet 13,24" }, Printed());
        }

        [Fact]
        public void PrintsLabelSetsAndFeedsLabel()
        {
            Connect();
            Assert.Equal(SatoPrint.BXL_SUCCESS, SatoPrint.Prints(2, 3));
            Assert.Equal(SatoPrint.BXL_SUCCESS, SatoPrint.FeedOneLabel());
            Assert.Equal(SatoPrint.BXL_BAD_ARGUMENT, SatoPrint.Prints(0, 1));
            Assert.Equal(SatoPrint.BXL_BAD_ARGUMENT, SatoPrint.Prints(1, 0));
            Assert.Equal(new[] { "Prints 2,3", "FeedOneLabel" }, Printed());
        }

        [Fact]
        public void RefusesBadCallsAndWritesNothing()
        {
            // Before any connection, both printing and status calls return BXL_NOT_OPENED.
            Assert.Equal(SatoPrint.BXL_NOT_OPENED, SatoPrint.Prints(1, 1));
            Assert.Equal(SatoPrint.BXL_NOT_OPENED, SatoPrint.CheckPrinterStatus());
            // The path is under a directory that does not exist, so the file cannot be opened and
            // the connect fails.
            Assert.Equal(SatoPrint.BXL_CONNECT_ERROR,
                SatoPrint.ConnectPrinter(Path.Combine(port + ".missing", "printer"), 1000));
            Connect();
            // Connecting again while a connection is open is refused, even to the same port.
            Assert.Equal(SatoPrint.BXL_OTHERPTR_OPENED, SatoPrint.ConnectPrinter(port, 1000));
            // This call passes 0 where the ECC level goes and 4 as the rotation, and is refused.
            Assert.Equal(SatoPrint.BXL_BAD_ARGUMENT, SatoPrint.PrintQRCode(1, 2, 2, 0, 4, 4, "qr"));
            Assert.Equal(SatoPrint.BXL_BAD_ARGUMENT, SatoPrint.Print1DBarcode(1, 2, 0, 2, 4, 80, 0, 1, ""));
            // Empty data and null data are both refused.
            Assert.Equal(SatoPrint.BXL_BAD_ARGUMENT, SatoPrint.PrintDataMatrix(1, 2, 3, false, 0, null));
            Assert.Empty(Printed());
        }

        [Fact]
        public void LoadsAndFreesLibrary()
        {
            IntPtr library = SatoPrint.LoadLibrary(SatoPrint.SATODIR);
            Assert.NotEqual(IntPtr.Zero, library);
            Assert.NotEqual(0, SatoPrint.FreeLibrary(library));
            // An unknown library name returns IntPtr.Zero rather than throwing.
            Assert.Equal(IntPtr.Zero, SatoPrint.LoadLibrary("noSuchLibrary.dll"));
        }
    }
}
