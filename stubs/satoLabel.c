/* Stand-in for satoLabel.dll, the SATO label printer library that src/SatoPrint.cs
 * calls. The real library and the printer it drives cannot be had here: this one
 * takes the port as the path of a file that stands for the printer, checks the
 * arguments against the constants of SatoPrint.cs and writes each accepted call
 * to that file as one line, "Name arg,arg,...,text". */
#include <stdarg.h>
#include <stdint.h>
#include <stdio.h>

#define BXL_SUCCESS 0
#define BXL_OTHERPTR_OPENED -100
#define BXL_NOT_OPENED -101
#define BXL_CONNECT_ERROR -105
#define BXL_BAD_ARGUMENT -108
#define BXL_WRITE_ERROR -300
#define BXL_BITMAPLOAD_ERROR -400
#define BXL_BITMAPDATA_ERROR -401
#define BXL_STS_NORMAL 0

#define IN(v, lo, hi) ((v) >= (lo) && (v) <= (hi))
#define ROT(r) IN(r, 0, 3)
#define TEXT(s) ((s) && *(s))

static FILE *port;

/* Writes one line to the printer when it is connected and the arguments are good. */
static int emit(int ok, const char *fmt, ...)
{
    va_list args;
    int written;

    if (!port)
        return BXL_NOT_OPENED;
    if (!ok)
        return BXL_BAD_ARGUMENT;
    va_start(args, fmt);
    written = vfprintf(port, fmt, args);
    va_end(args);
    if (written < 0 || fputc('\n', port) == EOF || fflush(port) == EOF)
        return BXL_WRITE_ERROR;
    return BXL_SUCCESS;
}

int ConnectPrinter(const char *strPort, int lTimeout)
{
    if (port)
        return BXL_OTHERPTR_OPENED;
    port = TEXT(strPort) ? fopen(strPort, "a") : NULL;
    return port ? BXL_SUCCESS : BXL_CONNECT_ERROR;
}

int DisconnectPrinter(void)
{
    if (!port)
        return BXL_NOT_OPENED;
    fclose(port);
    port = NULL;
    return BXL_SUCCESS;
}

int PrintDeviceFont(int xPos, int yPos, int fontName, int xMulti, int yMulti, int rotation, int bold, const char *pData)
{
    return emit((IN(fontName, 0x00, 0x09) || IN(fontName, 0x61, 0x65) || IN(fontName, 0x6D, 0x6E)) && ROT(rotation) && TEXT(pData),
        "PrintDeviceFont %d,%d,%d,%d,%d,%d,%d,%s", xPos, yPos, fontName, xMulti, yMulti, rotation, bold != 0, pData);
}

int PrintVectorFont(int xPos, int yPos, int font, int fontWidth, int fontHeight, int rightSpace, int bold, int reverse,
    int italic, int rotation, int alignment, int printDirection, const char *pData)
{
    return emit(IN(font, 0, 6) && ROT(rotation) && IN(alignment, 0, 2)
        && (printDirection == 'T' || printDirection == 'B' || IN(printDirection, 0, 1)) && TEXT(pData),
        "PrintVectorFont %d,%d,%d,%d,%d,%d,%d,%d,%d,%d,%d,%d,%s", xPos, yPos, font, fontWidth, fontHeight, rightSpace,
        bold != 0, reverse != 0, italic != 0, rotation, alignment, printDirection, pData);
}

int Print1DBarcode(int xPos, int yPos, int barcodeType, int narrowBarWidth, int wideBarWidth, int barcodeHeight,
    int rotation, int HRI, const char *pData)
{
    return emit(IN(barcodeType, 0, 9) && ROT(rotation) && TEXT(pData), "Print1DBarcode %d,%d,%d,%d,%d,%d,%d,%d,%s",
        xPos, yPos, barcodeType, narrowBarWidth, wideBarWidth, barcodeHeight, rotation, HRI, pData);
}

int PrintMaxiCode(int xPos, int yPos, int mode, const char *barcodeData)
{
    return emit((mode == 0 || IN(mode, 2, 4)) && TEXT(barcodeData), "PrintMaxiCode %d,%d,%d,%s",
        xPos, yPos, mode, barcodeData);
}

int PrintPDF417(int xPos, int yPos, int verticalCount, int horizontalCount, int errLevel, int dataComp, int HRI,
    int startPosition, int moduleWidth, int barHeight, int rotation, const char *barcodeData)
{
    return emit(IN(errLevel, 0, 8) && IN(dataComp, 0, 2) && ROT(rotation) && TEXT(barcodeData),
        "PrintPDF417 %d,%d,%d,%d,%d,%d,%d,%d,%d,%d,%d,%s", xPos, yPos, verticalCount, horizontalCount, errLevel,
        dataComp, HRI != 0, startPosition, moduleWidth, barHeight, rotation, barcodeData);
}

int PrintQRCode(int xPos, int yPos, int model, int eccLevel, int barSize, int rotation, const char *barcodeData)
{
    return emit(IN(eccLevel, 0, 3) && ROT(rotation) && TEXT(barcodeData), "PrintQRCode %d,%d,%d,%d,%d,%d,%s",
        xPos, yPos, model, eccLevel, barSize, rotation, barcodeData);
}

int PrintDataMatrix(int xPos, int yPos, int barSize, int reverse, int rotation, const char *barcodeData)
{
    return emit(ROT(rotation) && TEXT(barcodeData), "PrintDataMatrix %d,%d,%d,%d,%d,%s",
        xPos, yPos, barSize, reverse != 0, rotation, barcodeData);
}

int PrintAztec(int xPos, int yPos, int barSize, int interpretation, int errCodeNSymbolSize, int menuSymbol,
    int numOfSymbol, int optID, int rotation, const char *barcodeData)
{
    return emit(ROT(rotation) && TEXT(barcodeData), "PrintAztec %d,%d,%d,%d,%d,%d,%d,%d,%d,%s", xPos, yPos, barSize,
        interpretation, errCodeNSymbolSize, menuSymbol != 0, numOfSymbol, optID, rotation, barcodeData);
}

int PrintCode49(int xPos, int yPos, int narrowWidth, int wideWidth, int barHeight, int HRI, int startingMode,
    int rotation, const char *barcodeData)
{
    return emit(ROT(rotation) && TEXT(barcodeData), "PrintCode49 %d,%d,%d,%d,%d,%d,%d,%d,%s", xPos, yPos,
        narrowWidth, wideWidth, barHeight, HRI, startingMode, rotation, barcodeData);
}

int PrintCODELOCK(int xPos, int yPos, int narrowWidth, int wideWidth, int barHeight, int security, int dataColumns,
    unsigned char mode, int encodeRow, const char *barcodeData)
{
    return emit(mode <= 2 && TEXT(barcodeData), "PrintCODELOCK %d,%d,%d,%d,%d,%d,%d,%d,%d,%s", xPos, yPos,
        narrowWidth, wideWidth, barHeight, security != 0, dataColumns, mode, encodeRow, barcodeData);
}

int PrintMicroPDF(int xPos, int yPos, int moduleWidth, int barHeight, int mode, int rotation, const char *barcodeData)
{
    return emit(ROT(rotation) && TEXT(barcodeData), "PrintMicroPDF %d,%d,%d,%d,%d,%d,%s",
        xPos, yPos, moduleWidth, barHeight, mode, rotation, barcodeData);
}

int PrintGS1DataBar(int xPos, int yPos, int barcodeType, int expand, int separatorHeight, int barHeight,
    int segmentWidth, int rotation, const char *barcodeData)
{
    return emit(IN(barcodeType, 0, 5) && ROT(rotation) && TEXT(barcodeData), "PrintGS1DataBar %d,%d,%d,%d,%d,%d,%d,%d,%s",
        xPos, yPos, barcodeType, expand, separatorHeight, barHeight, segmentWidth, rotation, barcodeData);
}

int PrintBlock(int xStart, int yStart, int xEnd, int yEnd, int option, int thickness)
{
    return emit(IN(option, 0, 4), "PrintBlock %d,%d,%d,%d,%d,%d", xStart, yStart, xEnd, yEnd, option, thickness);
}

int PrintCircle(int xPos, int yPos, int size, int multi)
{
    return emit(1, "PrintCircle %d,%d,%d,%d", xPos, yPos, size, multi);
}

/* Reads the little-endian 32-bit number at p. */
static int32_t le32(const unsigned char *p)
{
    return (int32_t)(p[0] | p[1] << 8 | p[2] << 16 | (uint32_t)p[3] << 24);
}

int PrintImage(int xPos, int yPos, const char *filename, int dither, int enableRLE)
{
    unsigned char header[26];
    size_t got;
    FILE *image;

    if (!port)
        return BXL_NOT_OPENED;
    if (!TEXT(filename))
        return BXL_BAD_ARGUMENT;
    if (!(image = fopen(filename, "rb")))
        return BXL_BITMAPLOAD_ERROR;
    got = fread(header, 1, sizeof header, image);
    fclose(image);
    if (got < sizeof header || header[0] != 'B' || header[1] != 'M')
        return BXL_BITMAPDATA_ERROR;
    return emit(1, "PrintImage %d,%d,%s,%d,%d,%d,%d", xPos, yPos, filename, dither != 0, enableRLE != 0,
        le32(header + 18), le32(header + 22));
}

int CheckPrinterStatus(void)
{
    return port ? BXL_STS_NORMAL : BXL_NOT_OPENED;
}

int InitializePrinter(void)
{
    return emit(1, "InitializePrinter");
}

int CalibrateMedia(void)
{
    return emit(1, "CalibrateMedia");
}

int ResetPrinter(void)
{
    return emit(1, "ResetPrinter");
}

int SetCharacterSet(int ICS, int codePage)
{
    return emit(IN(ICS, 0, 15) && IN(codePage, 0, 24), "SetCharacterSet %d,%d", ICS, codePage);
}

int Prints(int nLabelSet, int nCopies)
{
    return emit(nLabelSet >= 1 && nCopies >= 1, "Prints %d,%d", nLabelSet, nCopies);
}

int FeedOneLabel(void)
{
    return emit(1, "FeedOneLabel");
}
