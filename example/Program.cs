/*
 * Prints one label through SatoPrint. It loads the library, connects to the port, sends text,
 * barcode, QR code and box commands, prints, disconnects and frees the library. Every result from
 * the connect call onward passes through Check, so each call runs only if all earlier ones
 * succeeded. The exit code is 2 for bad usage, 1 for any failure and 0 only when FreeLibrary
 * returns nonzero.
 */
using System;

namespace CSharpSample
{
    // Prints one label through SatoPrint on the port given as the one argument.
    public static class Program
    {
        // Writes the call's name and result; stops the program at the first call that fails.
        private static void Check(string name, int result)
        {
            Console.WriteLine(name + " " + result);
            if (result != SatoPrint.BXL_SUCCESS)
            {
                Console.WriteLine(name + " failed with " + result);
                // Exit ends the process at once, so none of the later calls in Main run, including
                // DisconnectPrinter and FreeLibrary.
                Environment.Exit(1);
            }
        }

        public static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.WriteLine("usage: PrintLabel.exe PORT");
                return 2;
            }

            IntPtr library = SatoPrint.LoadLibrary(SatoPrint.SATODIR);
            Console.WriteLine("LoadLibrary " + library);
            // IntPtr.Zero means the library could not be loaded; this check is done directly
            // rather than through Check, because the result is a handle and not a BXL status.
            if (library == IntPtr.Zero)
            {
                Console.WriteLine("LoadLibrary failed: " + SatoPrint.SATODIR + " not found");
                return 1;
            }

            Check("ConnectPrinter", SatoPrint.ConnectPrinter(args[0], 1000));
            Check("CheckPrinterStatus", SatoPrint.CheckPrinterStatus());
            Check("SetCharacterSet", SatoPrint.SetCharacterSet(SatoPrint.BXL_ICS_USA, SatoPrint.BXL_CS_WCP1252));
            Check("PrintDeviceFont", SatoPrint.PrintDeviceFont(20, 20, SatoPrint.BXL_ENG_16X25, 1, 1,
                SatoPrint.BXL_ROTATE_0, true, "SATO label"));
            Check("PrintVectorFont", SatoPrint.PrintVectorFont(20, 60, SatoPrint.BXL_VECTOR_ASCII, 30, 30, 0,
                false, false, false, SatoPrint.BXL_ROTATE_0, SatoPrint.BXL_ALIGNMENT_LEFT, SatoPrint.BXL_LEFT_TO_RIGHT,
                "Vector font"));
            Check("Print1DBarcode", SatoPrint.Print1DBarcode(20, 110, SatoPrint.BXL_1DBAR_CODE128, 2, 4, 80,
                SatoPrint.BXL_ROTATE_0, 1, "ABC123"));
            Check("PrintQRCode", SatoPrint.PrintQRCode(300, 110, 2, SatoPrint.BXL_QRCODE_ECC15, 5,
                SatoPrint.BXL_ROTATE_0, "https://example.com"));
            Check("PrintBlock", SatoPrint.PrintBlock(10, 10, 500, 260, SatoPrint.BXL_BLOCK_BOX, 3));
            // The tests show that a zero in either argument returns BXL_BAD_ARGUMENT.
            Check("Prints", SatoPrint.Prints(1, 1));
            Check("DisconnectPrinter", SatoPrint.DisconnectPrinter());

            int freed = SatoPrint.FreeLibrary(library);
            Console.WriteLine("FreeLibrary " + freed);
            // A nonzero result from FreeLibrary counts as success and becomes exit code 0.
            return freed != 0 ? 0 : 1;
        }
    }
}
