/* The objects of the gdi32 stand-in (gdi32.c), shared with the DC calls of its user32 stand-in (user32.c). */
#ifndef GDI32_STANDIN_H
#define GDI32_STANDIN_H
#include <stdint.h>

enum { OBJ_DC = 1, OBJ_BITMAP, OBJ_PEN, OBJ_BRUSH, OBJ_FONT, OBJ_REGION };

typedef struct Obj { int type, stock, selected, deletePending; void *handle; } Obj;

typedef struct
{
    Obj o;
    int width, height, bpp, stride, bottomUp, ownsBits, colors;
    uint8_t *bits;
    uint32_t palette[256];
} Bitmap;

typedef struct { Obj o; int style, width; uint32_t color; void *pen; } Pen;
typedef struct { Obj o; uint32_t color; int isNull; void *brush, *pattern; uint32_t *patternBits; } Brush;

#define LF_FACESIZE 32
typedef struct
{
    int32_t lfHeight, lfWidth, lfEscapement, lfOrientation, lfWeight;
    uint8_t lfItalic, lfUnderline, lfStrikeOut, lfCharSet, lfOutPrecision, lfClipPrecision, lfQuality, lfPitchAndFamily;
    char lfFaceName[LF_FACESIZE];
} LOGFONTA;

typedef struct { Obj o; LOGFONTA lf; void *family, *font; int style, ascent, descent, lineSpacing; float emPixels; } Font;
typedef struct { Obj o; void *region; } Region;

typedef struct
{
    Bitmap *bitmap;
    Pen *pen;
    Brush *brush;
    Font *font;
    void *clip;
    uint32_t textColor, bkColor;
    int bkMode, textAlign, rop2, stretchMode, graphicsMode, curX, curY, viewportX, viewportY, brushOrgX, brushOrgY;
    float xform[6];
} DCState;

#define MAX_SAVED 32
typedef struct
{
    Obj o;
    DCState s;
    DCState stack[MAX_SAVED];
    int saved, isScreen;
    Bitmap *defaultBitmap;
    void *foreign;   /* the libgdiplus Graphics that Mono handed out as this HDC */
    void *proxyImage;   /* the GDI+ image of the selected bitmap that the handle (as a Graphics) names */
} DC;

DC *NewDC(Bitmap *bitmap, void *foreign);
DC *GetDCObject(void *hdc);
Obj *Lookup(void *handle, int type);
int DeleteDC(void *hdc);
void ScreenSize(int *width, int *height);
#endif
