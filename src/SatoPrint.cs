using System;
using System.Runtime.InteropServices;

namespace CSharpSample
{
    using System.Windows.Forms;
    using System.Drawing;
    using System.Drawing.Imaging;

    // In this file, it defines the function and constant used in SATODLL.
    public class SatoPrint
    {
        /// <summary>
        /// DllImport needs a compile-time constant, so this must stay const. The runtime resolves
        /// the library at the first call into any extern below, so a wrong path shows up there as
        /// DllNotFoundException rather than at startup.
        /// </summary>
        public const string SATODIR = "satoLabel.dll";      // Set this constant to the path where satoLabel.dll is located

        /************************ define constant in satoio.h *************************************/
        public const int BXL_SUCCESS = 0;
        /// <summary>
        /// Success is zero and every failure is negative, grouped by hundreds (I/O setup, registry,
        /// read/write, bitmap), so "result &lt; 0" catches every error code listed. -1 alone marks
        /// an empty read buffer.
        /// </summary>
        public const int BXL_READBUFFER_EMPTY = -1;
        public const int BXL_OTHERPTR_OPENED = -100;
        public const int BXL_NOT_OPENED = -101;
        public const int BXL_CREATE_ERROR = -102;
        public const int BXL_CONNECT_ERROR = -105;
        public const int BXL_NOT_SUPPORT = -107;
        public const int BXL_BAD_ARGUMENT = -108;
        public const int BXL_BUFFER_ERROR = -109;
        public const int BXL_REGISTRY_ERROR = -200;
        public const int BXL_WRITE_ERROR = -300;
        public const int BXL_READ_ERROR = -301;
        public const int BXL_BITMAPLOAD_ERROR = -400;
        public const int BXL_BITMAPDATA_ERROR = -401;

        /********** define constant in satocom.h ************/
        public const int BXL_STS_NORMAL = 0;
        /// <summary>
        /// Status values are single-bit flags and can be combined, so test them with a bitwise AND.
        /// Cover open plus paper empty reads as 0x0040 | 0x0080 = 0x00C0, which equals neither
        /// constant. BXL_STS_NORMAL (zero) means no flag is set.
        /// </summary>
        public const int BXL_STS_WAITTAKEN = 0x0002;
        public const int BXL_STS_BOARDOVERHEAT = 0x0004;
        public const int BXL_STS_GAPERROR = 0x0008;
        public const int BXL_STS_TPHOVERHEAT = 0x0010;
        public const int BXL_STS_MOTOROVERHEAT = 0x0020;
        public const int BXL_STS_COVEROPEN = 0x0040;
        public const int BXL_STS_PAPEREMPTY = 0x0080;

        /********* define constant in satosetsp.h ***********/
        // speed of printing
        public const int BXL_SPEED_25 = 0;
        /// <summary>
        /// The value is an index 0..6, not the speed in the name: BXL_SPEED_50 passes 3.
        /// </summary>
        public const int BXL_SPEED_30 = 1;
        public const int BXL_SPEED_40 = 2;
        public const int BXL_SPEED_50 = 3;
        public const int BXL_SPEED_60 = 4;
        public const int BXL_SPEED_70 = 5;
        public const int BXL_SPEED_80 = 6;

        // printing direction of vector font
        public const int BXL_TOP_TO_BOTTOM = 'T';
        /// <summary>
        /// These two are character codes widened to int ('T' and 'B'), while the left/right pair
        /// below uses 0 and 1. All four go in the same printDirection argument and their values do
        /// not collide.
        /// </summary>
        public const int BXL_BOTTOM_TO_TOP = 'B';
        public const int BXL_LEFT_TO_RIGHT = 0;
        public const int BXL_RIGHT_TO_LEFT = 1;

        // type of media
        public const int BXL_GAP = 0;
        public const int BXL_CONTINUOUS = 1;
        public const int BXL_BLACKMARK = 2;

        /********* define constant in satogrph.h ***********/
        // defined in font
        // ENGLISH font
        public const int BXL_ENG_9X15 = 0x00;
        /// <summary>
        /// Ids run 0x00..0x09, but sizes are not in id order: 22X34 at 0x07 sits between 19X30 and
        /// 24X38 in size. Choose by name, not by id.
        /// </summary>
        public const int BXL_ENG_12X20 = 0x01;
        public const int BXL_ENG_16X25 = 0x02;
        public const int BXL_ENG_19X30 = 0x03;
        public const int BXL_ENG_24X38 = 0x04;
        public const int BXL_ENG_32X50 = 0x05;
        public const int BXL_ENG_48X76 = 0x06;
        public const int BXL_ENG_22X34 = 0x07;
        public const int BXL_ENG_28X44 = 0x08;
        public const int BXL_ENG_37X58 = 0x09;

        // KOREAN font
        public const int BXL_KOR_16X16 = 0x61;
        /// <summary>
        /// Sizes are not in id order here either: 0x63 (20X20) is smaller than 0x62 (24X24).
        /// </summary>
        public const int BXL_KOR_24X24 = 0x62;
        public const int BXL_KOR_20X20 = 0x63;
        public const int BXL_KOR_26X26 = 0x64;
        public const int BXL_KOR_20X26 = 0x65;

        // CHINESE font
        public const int BXL_CHN_GB2312 = 0x6D;
        public const int BXL_CHN_BIG5 = 0x6E;

        // defined in Font
        // font type
        public const int BXL_VECTOR_ASCII = 0;
        /// <summary>
        /// Vector font types are a separate number space from the device font ids above. Values
        /// 0..6 overlap the BXL_ENG_ ids, so passing a constant from the wrong group compiles
        /// without complaint.
        /// </summary>
        public const int BXL_VECTOR_KS5601 = 1;
        public const int BXL_VECTOR_BIG5 = 2;
        public const int BXL_VECTOR_GB2312 = 3;
        public const int BXL_VECTOR_JIS = 4;
        public const int BXL_VECTOR_OCRA = 5;
        public const int BXL_VECTOR_OCRB = 6;

        //  rotation degree
        public const int BXL_ROTATE_0 = 0;
        /// <summary>
        /// These are indices, not angles: 90 degrees is passed as 1, and 270 as 3.
        /// </summary>
        public const int BXL_ROTATE_90 = 1;
        public const int BXL_ROTATE_180 = 2;
        public const int BXL_ROTATE_270 = 3;

        // alignment
        public const int BXL_ALIGNMENT_LEFT = 0;
        public const int BXL_ALIGNMENT_CENTER = 1;
        public const int BXL_ALIGNMENT_RIGHT = 2;

        /********* define constant in satobarcode.h ***********/
        // 1-dimensional barcode (BXL_1DBARCODE_EX())
        public const int BXL_1DBAR_CODE39 = 0;
        public const int BXL_1DBAR_CODE128 = 1;
        public const int BXL_1DBAR_I2OF5 = 2;
        public const int BXL_1DBAR_CODABAR = 3;
        public const int BXL_1DBAR_CODE93 = 4;
        public const int BXL_1DBAR_UPCA = 5;
        public const int BXL_1DBAR_UPCE = 6;
        public const int BXL_1DBAR_EAN13 = 7;
        public const int BXL_1DBAR_EAN8 = 8;
        public const int BXL_1DBAR_EAN128 = 9;

        // MaxiCode
        public const int BXL_MAXICODE_MODE0 = 0;
        /// <summary>
        /// Only modes 0, 2, 3 and 4 have constants here.
        /// </summary>
        public const int BXL_MAXICODE_MODE2 = 2;
        public const int BXL_MAXICODE_MODE3 = 3;
        public const int BXL_MAXICODE_MODE4 = 4;

        //  PDF417
        public const int BXL_PDF417_ECL0 = 0;
        /// <summary>
        /// Each ECL value equals its level number, 0..8.
        /// </summary>
        public const int BXL_PDF417_ECL1 = 1;
        public const int BXL_PDF417_ECL2 = 2;
        public const int BXL_PDF417_ECL3 = 3;
        public const int BXL_PDF417_ECL4 = 4;
        public const int BXL_PDF417_ECL5 = 5;
        public const int BXL_PDF417_ECL6 = 6;
        public const int BXL_PDF417_ECL7 = 7;
        public const int BXL_PDF417_ECL8 = 8;

        public const int BXL_PDF417_COMP_TEXT = 0;
        public const int BXL_PDF417_COMP_NUM = 1;
        public const int BXL_PDF417_COMP_BINARY = 2;

        // QRCode
        public const int BXL_QRCODE_ECC7 = 0;
        /// <summary>
        /// The name carries the recovery percentage, but the value passed is the index 0..3, so
        /// ECC15 is 1.
        /// </summary>
        public const int BXL_QRCODE_ECC15 = 1;
        public const int BXL_QRCODE_ECC25 = 2;
        public const int BXL_QRCODE_ECC30 = 3;

        // Multi-row (PDF417, GS1_COMPOSITE)
        public const int BXL_CODABLOCK_A = 0;
        /// <summary>
        /// These are ints, while PrintCODELOCK takes its mode as char, so passing one needs an
        /// explicit cast.
        /// </summary>
        public const int BXL_CODABLOCK_E = 1;
        public const int BXL_CODABLOCK_F = 2;

        // GS1 DataBar (RSS)
        public const int BXL_GS1DATABAR = 0;
        /// <summary>
        /// GS1 DataBar types reuse 0..5, which is also part of the 1D barcode type range, so an int
        /// from the wrong group still type-checks.
        /// </summary>
        public const int BXL_GS1DATABAR_TRUNCATED = 1;
        public const int BXL_GS1DATABAR_STACKED = 2;
        public const int BXL_GS1DATABAR_STACKED_OMNIDIRECTIONAL = 3;
        public const int BXL_GS1DATABAR_LIMITED = 4;
        public const int BXL_GS1DATABAR_EXPANDED = 5;

        /********* define constant in satodraw.h ***********/
        // BXL_PrintBlock
        public const int BXL_BLOCK_OVERWRITE = 0;
        /// <summary>
        /// These are the option values for PrintBlock, 0..4.
        /// </summary>
        public const int BXL_BLOCK_EXCLUSIVEOR = 1;
        public const int BXL_BLOCK_DELETE = 2;
        public const int BXL_BLOCK_SLOPE = 3;
        public const int BXL_BLOCK_BOX = 4;

        /********* define constant in satosubfunc.h ***********/
        // International Character Set
        public const int BXL_ICS_USA = 0;
        /// <summary>
        /// These go in the first argument of SetCharacterSet. The second argument takes a BXL_CS_
        /// index.
        /// </summary>
        public const int BXL_ICS_FRANCE = 1;
        public const int BXL_ICS_GERMANY = 2;
        public const int BXL_ICS_UK = 3;
        public const int BXL_ICS_DENMARK_I = 4;
        public const int BXL_ICS_SWEDEN = 5;
        public const int BXL_ICS_ITALY = 6;
        public const int BXL_ICS_SPAIN_I = 7;
        public const int BXL_ICS_NORWAY = 8;
        public const int BXL_ICS_DENMARK_II = 9;
        public const int BXL_ICS_JAPAN = 10;
        public const int BXL_ICS_SPAIN_II = 11;
        public const int BXL_ICS_LATIN = 12;
        public const int BXL_ICS_KOREA = 13;
        public const int BXL_ICS_SLOVENIA = 14;
        public const int BXL_ICS_CHINA = 15;

        // Character Code Table
        public const int BXL_CS_CP437 = 0;        //DEVICE_CHARACTER_SET_SLB_PC437
        public const int BXL_CS_CP850 = 1;        //DEVICE_CHARACTER_SET_SLB_PC850
        public const int BXL_CS_CP852 = 2;        //DEVICE_CHARACTER_SET_SLB_PC852
        public const int BXL_CS_CP860 = 3;        //DEVICE_CHARACTER_SET_SLB_PC860
        public const int BXL_CS_CP863 = 4;        //DEVICE_CHARACTER_SET_SLB_PC863
        public const int BXL_CS_CP865 = 5;        //DEVICE_CHARACTER_SET_SLB_PC865
        public const int BXL_CS_WCP1252 = 6;       //DEVICE_CHARACTER_SET_SLB_WPC1252
        public const int BXL_CS_CP865_WCP1252 = 7; //DEVICE_CHARACTER_SET_SLB_PC865_WPC1252
        public const int BXL_CS_CP857 = 8;        //DEVICE_CHARACTER_SET_SLB_PC857
        public const int BXL_CS_CP737 = 9;        //DEVICE_CHARACTER_SET_SLB_PC737
        public const int BXL_CS_WCP1250 = 10;      //DEVICE_CHARACTER_SET_SLB_WPC1250
        public const int BXL_CS_WCP1253 = 11;      //DEVICE_CHARACTER_SET_SLB_WPC1253
        public const int BXL_CS_WCP1254 = 12;      //DEVICE_CHARACTER_SET_SLB_WPC1254
        public const int BXL_CS_CP855 = 13;       //DEVICE_CHARACTER_SET_SLB_PC855
        public const int BXL_CS_CP862 = 14;       //DEVICE_CHARACTER_SET_SLB_PC862
        public const int BXL_CS_CP866 = 15;       //DEVICE_CHARACTER_SET_SLB_PC866
        public const int BXL_CS_WCP1251 = 16;      //DEVICE_CHARACTER_SET_SLB_WPC1251
        public const int BXL_CS_WCP1255 = 17;      //DEVICE_CHARACTER_SET_SLB_WPC1255
        public const int BXL_CS_CP928 = 18;       //DEVICE_CHARACTER_SET_SLB_PC928
        public const int BXL_CS_CP864 = 19;       //DEVICE_CHARACTER_SET_SLB_PC864
        public const int BXL_CS_CP775 = 20;       //DEVICE_CHARACTER_SET_SLB_PC775
        public const int BXL_CS_WCP1257 = 21;      //DEVICE_CHARACTER_SET_SLB_WPC1257
        public const int BXL_CS_CP858 = 22;       //DEVICE_CHARACTER_SET_SLB_PC858
        public const int BXL_CS_CP874 = 23;       //DEVICE_CHARACTER_SET_SLB_PC874
        public const int BXL_CS_CP1256 = 24;       //DEVICE_CHARACTER_SET_SLB_WPC1256

        /*********************  define function in satoio.h ***********************************/
        [DllImport("coredll.dll", SetLastError = true)]
        public static extern IntPtr LoadLibrary(string LibName);
        /// <summary>
        /// FreeLibrary returns a Win32 BOOL as int, nonzero on success. LoadLibrary above gives
        /// IntPtr.Zero on failure. With SetLastError set, Marshal.GetLastWin32Error called right
        /// after either one returns the reason. coredll.dll is the Windows CE system library, so
        /// these two bind only there.
        /// </summary>
        [DllImport("coredll.dll", SetLastError = true)]
        public static extern int FreeLibrary(IntPtr hLib);

        /// <summary>
        /// Every extern below returns an int to compare with the BXL_ codes above. Each Boolean
        /// parameter marshals by default as a 4-byte Win32 BOOL, matching the BOOL in the C
        /// prototypes quoted above each import.
        /// </summary>
        [DllImport(SATODIR, SetLastError = true)]
        public static extern int ConnectPrinter(string strPort, int lTimeout);

        //int BXL_DisconnectPrinter();
        [DllImport(SATODIR, SetLastError = true)]
        public static extern int DisconnectPrinter();

        /********************* define unction in satocommand.h ********************************/
        // printing of device font
        // int BXL_PrintDeviceFont(int xPos, int yPOS, int fontName, int xMulti, int yMulti, int rotation, BOOL bold, const char *pData);
        [DllImport(SATODIR, SetLastError = true)]
        public static extern int PrintDeviceFont(int xPos, int yPOS, int fontName, int xMulti, int yMulti,
            int rotation, Boolean bold, string pData);

        // printing of vector font
        // int BXL_PrintVectorFont(int xPos, int yPos, int font, int fontWidth, int fontHeight, int rightSpace, BOOL bold, BOOL reverse, BOOL italic, int rotation, int alignment, int printDirection, const char *pData);
        [DllImport(SATODIR, SetLastError = true)]
        public static extern int PrintVectorFont(int xPos, int yPos, int font, int fontWidth, int fontHeight, int rightSpace,
            Boolean bold, Boolean reverse, Boolean italic, int rotation, int alignment, int printDirection, string pData);

        /***** printing of barcode *****/
        // 1-dimensional bar code.
        // int BXL_Print1DBarcode(int xPos, int yPos, int barcodeType, int narrowBarWidth, int wideBarWidth, int barcodeHeight, int rotation, int HRI, const char *pData);
        [DllImport(SATODIR, SetLastError = true)]
        public static extern int Print1DBarcode(int xPos, int yPos, int barcodeType, int narrowBarWidth, int wideBarWidth,
            int barcodeHeight, int rotation, int HRI, string pData);

        // 2-dimensional bar code.
        // MaxiCode
        // int BXL_PrintMaxiCode(int xPos, int yPos, int mode, LPCSTR barcodeData);
        [DllImport(SATODIR, SetLastError = true)]
        public static extern int PrintMaxiCode(int xPos, int yPos, int mode, string barcodeData);

        // PDF417
        // int BXL_PrintPDF417(int xPos, int yPos, int verticalCount, int horizontalCount, int errLevel, int dataComp, BOOL HRI, int startPosition, int moduleWidth, int barHeight, int rotation, LPCSTR barcodeData);
        [DllImport(SATODIR, SetLastError = true)]
        public static extern int PrintPDF417(int xPos, int yPos, int verticalCount, int horizontalCount, int errLevel,
            int dataComp, Boolean HRI, int startPosition, int moduleWidth, int barHeight, int rotation, string barcodeData);

        // QRCode
        // int BXL_PrintQRCode(int xPos, int yPos, int model, int eccLevel, int barSize, int rotation, LPCSTR barcodeData);
        [DllImport(SATODIR, SetLastError = true)]
        public static extern int PrintQRCode(int xPos, int yPos, int model, int eccLevel, int barSize, int rotation, string barcodeData);

        // Data Matrix
        // int BXL_PrintDataMatrix(int xPos, int yPos, int barSize, BOOL reverse, int rotation, LPCSTR barcodeData);
        [DllImport(SATODIR, SetLastError = true)]
        public static extern int PrintDataMatrix(int xPos, int yPos, int barSize, Boolean reverse, int rotation, string barcodeData);

        // Aztec Code
        // BXL_PrintAztec(int xPos, int yPos, int barSize, int interpretation, int errCodeNSymbolSize, BOOL menuSymbol, int numOfSymbol, int optID, int rotation, LPCSTR barcodeData)
        [DllImport(SATODIR, SetLastError = true)]
        public static extern int PrintAztec(int xPos, int yPos, int barSize, int interpretation, int errCodeNSymbolSize,
            Boolean menuSymbol, int numOfSymbol, int optID, int rotation, string barcodeData);

        //Code 49
        //BXL_PrintCode49(int xPos, int yPos, int narrowWidth, int wideWidth, int barHeight, int HRI, int startingMode, int rotation, LPCSTR barcodeData);
        [DllImport(SATODIR, SetLastError = true)]
        public static extern int PrintCode49(int xPos, int yPos, int narrowWidth, int wideWidth, int barHeight, int HRI, int startingMode,
            int rotation, string barcodeData);

        // PrintCODELOCK
        // int BXL_PrintCODELOCK(int xPos, int yPos, int narrowWidth, int wideWidth, int barHeight, BOOL security, int dataColumns, char mode, int encodeRow, LPCSTR barcodeData);
        [DllImport(SATODIR, SetLastError = true)]
        public static extern int PrintCODELOCK(int xPos, int yPos, int narrowWidth, int wideWidth, int barHeight, Boolean security,
            int dataColumns, char mode, int encodeRow, string barcodeData);

        // PrintMicroPDF417
        // int BXL_PrintMicroPDF417(int xPos, int yPos, int moduleWidth, int barHeight, int mode, int rotation, LPCSTR barcodeData);
        [DllImport(SATODIR, SetLastError = true)]
        public static extern int PrintMicroPDF(int xPos, int yPos, int moduleWidth, int barHeight, int mode, int rotation,
            string barcodeData);

        /***** printing of other code (image, line, rectangular) *****/

        //PrintGS1DataBar
        // BXL_PrintGS1DataBar(int xPos, int yPos, int barcodeType, int expand, int separatorHeight, int barHeight, int segmentWidth, int rotation, LPCSTR barcodeData);
        [DllImport(SATODIR, SetLastError = true)]
        public static extern int PrintGS1DataBar(int xPos, int yPos, int barcodeType, int expand, int separatorHeight,
            int barHeight, int segmentWidth, int rotation, string barcodeData);

        // PrintBlock
        // int BXL_PrintBlock(int xStart, int yStart, int xEnd, int yEnd, int option, int thickness);
        [DllImport(SATODIR, SetLastError = true)]
        public static extern int PrintBlock(int xStart, int yStart, int xEnd, int yEnd, int option, int thickness);

        // PrintCircle
        // int BXL_PrintCircle(int xPos, int yPos, int size, int multi);
        [DllImport(SATODIR, SetLastError = true)]
        public static extern int PrintCircle(int xPos, int yPos, int size, int multi);

        // PrintImage
        // int BXL_PrintImage(int xPos, int yPos, LPCSTR filename, BOOL dither, BOOL enableRLE);
        [DllImport(SATODIR, SetLastError = true)]
        public static extern int PrintImage(int xPos, int yPos, string filename, Boolean dither, Boolean enableRLE);

        /******************** define command for general command in satosetsp.h ***************/
        // CheckPrinterStatus
        // int BXL_CheckPrinterStatus();
        [DllImport(SATODIR, SetLastError = true)]
        public static extern int CheckPrinterStatus();

        // InitializePrinter
        // int BXL_InitializePrinter();
        [DllImport(SATODIR, SetLastError = true)]
        public static extern int InitializePrinter();

        // CalibrateMedia
        // int BXL_CalibrateMedia();
        [DllImport(SATODIR, SetLastError = true)]
        public static extern int CalibrateMedia();

        // ResetPrinter
        // int BXL_ResetPrinter();
        [DllImport(SATODIR, SetLastError = true)]
        public static extern int ResetPrinter();


        /******************** define command for function in satosubfunc.h *********************/
        // SetCharacterSet
        // int BXL_SetCharacterSet(int ICS, int codePage);
        [DllImport(SATODIR, SetLastError = true)]
        public static extern int SetCharacterSet(int ICS, int codePage);


        /******************* define command for function in satopd.h ***************************/

        //Print
        //int BXL_Print(int nLabelSet, int nCopies);
        [DllImport(SATODIR, SetLastError = true)]
        public static extern int Prints(int nLabelSet, int nCopies);

        //FeedOneLabel
        //int BXL_FeedOneLabel();
        [DllImport(SATODIR, SetLastError = true)]
        public static extern int FeedOneLabel();

        /// <summary>
        /// The private constructor stops instantiation. Everything here is const or static extern
        /// and is reached through the type name.
        /// </summary>
        private SatoPrint()
        {
        }
    }

}
