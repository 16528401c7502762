/* Stands in for the Windows graphics device interface gdi32.dll (and msimg32's transparent blit) as the display
   station's drawing framework (parts 007/379: TelvarenNativeMethods, TelvarenImageBufferDib, TelvarenGdiSurface) calls it.
   It draws for real, through Mono's own GDI+ library (libgdiplus, loaded at the first call):
   - bitmaps are device-independent sections in this library's memory (1, 8, 16 (5-6-5), 24 and 32 bits a pixel, with
     their colour table); a compatible bitmap is a 32-bit one;
   - a memory DC draws into its selected bitmap: lines, arcs, ellipses, rounded rectangles, filled rectangles and text
     with the selected pen, brush and font, the text and background colours and modes, text alignment, the viewport
     origin, the world transform and the clip region; bitmaps of other than 32 bits are drawn through a 32-bit copy;
   - a DC that Mono's Graphics.GetHdc() hands out is libgdiplus's own Graphics: blits and drawing on it go to that
     Graphics, i.e. into the window that paints;
   - fonts are GDI+ fonts of the LOGFONT's face, size and style (the generic sans serif where the face is missing);
     the text metrics and extents are measured with them; a font added from memory is registered with fontconfig;
   - regions are GDI+ regions (rectangles, polygons and their combinations).
   user32's DC calls (GetDC, ReleaseDC, FillRect, DrawText) are in user32.c, over the same objects. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <math.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>
#include "gdi32.h"

/* ---- libgdiplus ---------------------------------------------------------------------------------------------- */

typedef struct { float X, Y, Width, Height; } RectF;
typedef struct { int X, Y, Width, Height; } RectI;
typedef struct { int X, Y; } PointI;

#define GDIP(ret, name, args) static ret (*name) args;
#define GDIP_FUNCTIONS \
    GDIP(int, GdiplusStartup, (uintptr_t *, const void *, void *)) \
    GDIP(int, GdipCreateBitmapFromScan0, (int, int, int, int, void *, void **)) \
    GDIP(int, GdipGetImageGraphicsContext, (void *, void **)) \
    GDIP(int, GdipDeleteGraphics, (void *)) \
    GDIP(int, GdipDisposeImage, (void *)) \
    GDIP(int, GdipSaveGraphics, (void *, unsigned *)) \
    GDIP(int, GdipRestoreGraphics, (void *, unsigned)) \
    GDIP(int, GdipCreateMatrix2, (float, float, float, float, float, float, void **)) \
    GDIP(int, GdipDeleteMatrix, (void *)) \
    GDIP(int, GdipMultiplyWorldTransform, (void *, void *, int)) \
    GDIP(int, GdipSetClipRegion, (void *, void *, int)) \
    GDIP(int, GdipSetClipRectI, (void *, int, int, int, int, int)) \
    GDIP(int, GdipSetSmoothingMode, (void *, int)) \
    GDIP(int, GdipSetTextRenderingHint, (void *, int)) \
    GDIP(int, GdipSetInterpolationMode, (void *, int)) \
    GDIP(int, GdipSetCompositingMode, (void *, int)) \
    GDIP(int, GdipSetPixelOffsetMode, (void *, int)) \
    GDIP(int, GdipCreatePen1, (unsigned, float, int, void **)) \
    GDIP(int, GdipDeletePen, (void *)) \
    GDIP(int, GdipSetPenDashStyle, (void *, int)) \
    GDIP(int, GdipSetPenDashArray, (void *, const float *, int)) \
    GDIP(int, GdipSetPenLineCap197819, (void *, int, int, int)) \
    GDIP(int, GdipSetPenLineJoin, (void *, int)) \
    GDIP(int, GdipCreateSolidFill, (unsigned, void **)) \
    GDIP(int, GdipCreateTexture, (void *, int, void **)) \
    GDIP(int, GdipTranslateTextureTransform, (void *, float, float, int)) \
    GDIP(int, GdipResetTextureTransform, (void *)) \
    GDIP(int, GdipDeleteBrush, (void *)) \
    GDIP(int, GdipDrawLine, (void *, void *, float, float, float, float)) \
    GDIP(int, GdipDrawArc, (void *, void *, float, float, float, float, float, float)) \
    GDIP(int, GdipDrawEllipse, (void *, void *, float, float, float, float)) \
    GDIP(int, GdipFillEllipse, (void *, void *, float, float, float, float)) \
    GDIP(int, GdipFillRectangle, (void *, void *, float, float, float, float)) \
    GDIP(int, GdipCreatePath, (int, void **)) \
    GDIP(int, GdipDeletePath, (void *)) \
    GDIP(int, GdipAddPathArc, (void *, float, float, float, float, float, float)) \
    GDIP(int, GdipAddPathPolygonI, (void *, const PointI *, int)) \
    GDIP(int, GdipClosePathFigure, (void *)) \
    GDIP(int, GdipDrawPath, (void *, void *, void *)) \
    GDIP(int, GdipFillPath, (void *, void *, void *)) \
    GDIP(int, GdipDrawImageRectRectI, (void *, void *, int, int, int, int, int, int, int, int, int, void *, void *, void *)) \
    GDIP(int, GdipCreateImageAttributes, (void **)) \
    GDIP(int, GdipDisposeImageAttributes, (void *)) \
    GDIP(int, GdipSetImageAttributesColorKeys, (void *, int, int, unsigned, unsigned)) \
    GDIP(int, GdipCreateRegionRectI, (const RectI *, void **)) \
    GDIP(int, GdipCreateRegionPath, (void *, void **)) \
    GDIP(int, GdipCloneRegion, (void *, void **)) \
    GDIP(int, GdipCombineRegionRegion, (void *, void *, int)) \
    GDIP(int, GdipDeleteRegion, (void *)) \
    GDIP(int, GdipGetRegionBounds, (void *, void *, RectF *)) \
    GDIP(int, GdipIsEmptyRegion, (void *, void *, int *)) \
    GDIP(int, GdipCreateFontFamilyFromName, (const uint16_t *, void *, void **)) \
    GDIP(int, GdipGetGenericFontFamilySansSerif, (void **)) \
    GDIP(int, GdipDeleteFontFamily, (void *)) \
    GDIP(int, GdipCreateFont, (void *, float, int, int, void **)) \
    GDIP(int, GdipDeleteFont, (void *)) \
    GDIP(int, GdipGetEmHeight, (void *, int, uint16_t *)) \
    GDIP(int, GdipGetCellAscent, (void *, int, uint16_t *)) \
    GDIP(int, GdipGetCellDescent, (void *, int, uint16_t *)) \
    GDIP(int, GdipGetLineSpacing, (void *, int, uint16_t *)) \
    GDIP(int, GdipStringFormatGetGenericTypographic, (void **)) \
    GDIP(int, GdipCloneStringFormat, (void *, void **)) \
    GDIP(int, GdipSetStringFormatFlags, (void *, int)) \
    GDIP(int, GdipSetStringFormatAlign, (void *, int)) \
    GDIP(int, GdipSetStringFormatLineAlign, (void *, int)) \
    GDIP(int, GdipDeleteStringFormat, (void *)) \
    GDIP(int, GdipDrawString, (void *, const uint16_t *, int, void *, const RectF *, void *, void *)) \
    GDIP(int, GdipMeasureString, (void *, const uint16_t *, int, void *, const RectF *, void *, RectF *, int *, int *))
GDIP_FUNCTIONS
#undef GDIP

static pthread_mutex_t lock = PTHREAD_RECURSIVE_MUTEX_INITIALIZER_NP;
static void *typographic;   /* string format: typographic, no wrap, no clip, trailing spaces measured */
static void *measureBitmap, *measureGraphics;
static size_t proxyImageOffset, proxySize;
static int proxyFound;
static unsigned char proxyTemplate[512];

static int Load(void)
{
    static int loaded = -1;
    if (loaded >= 0)
        return loaded;
    void *lib = dlopen("libgdiplus.so.0", RTLD_NOW | RTLD_GLOBAL);
    if (!lib)
        lib = dlopen("libgdiplus.so", RTLD_NOW | RTLD_GLOBAL);
    loaded = 0;
    if (!lib)
    {
        fprintf(stderr, "gdi32 stand-in: libgdiplus not found: %s\n", dlerror());
        return 0;
    }
#define GDIP(ret, name, args) if (!(*(void **)&name = dlsym(lib, #name))) { fprintf(stderr, "gdi32 stand-in: %s missing\n", #name); return 0; }
    GDIP_FUNCTIONS
#undef GDIP
    struct { uint32_t version; void *callback; int suppressBackground, suppressCodecs; } input = {1, NULL, 0, 0};
    uintptr_t token;
    GdiplusStartup(&token, &input, NULL);
    void *format;
    GdipStringFormatGetGenericTypographic(&format);
    GdipCloneStringFormat(format, &typographic);
    GdipSetStringFormatFlags(typographic, 0x0800 | 0x1000 | 0x4000);
    static uint32_t pixel;
    GdipCreateBitmapFromScan0(1, 1, 4, 0x22009, &pixel, &measureBitmap);
    GdipGetImageGraphicsContext(measureBitmap, &measureGraphics);
    GdipSetTextRenderingHint(measureGraphics, 4);
    for (size_t offset = 0; offset + sizeof(void *) <= 256; offset += sizeof(void *))
        if (*(void **)((unsigned char *)measureGraphics + offset) == measureBitmap)
        {
            proxyImageOffset = offset;
            proxySize = offset + 64;
            proxyFound = 1;
            memcpy(proxyTemplate, measureGraphics, proxySize);
            break;
        }
    if (!proxySize)
        proxySize = 64;   /* no image pointer found: Graphics.FromHdc cannot draw into the DCs' bitmaps */
    loaded = 1;
    return 1;
}

/* ---- handles ------------------------------------------------------------------------------------------------- */

#define HANDLE_BASE 0x10000000u
#define MAX_OBJECTS 262144
static Obj *objects[MAX_OBJECTS];
static unsigned nextFree = 1;

void *NewHandle(Obj *o)
{
    pthread_mutex_lock(&lock);
    for (unsigned n = 0; n < MAX_OBJECTS - 1; n++, nextFree = nextFree % (MAX_OBJECTS - 1) + 1)
        if (!objects[nextFree])
        {
            objects[nextFree] = o;
            o->handle = (void *)(uintptr_t)(HANDLE_BASE + nextFree * 4);
            pthread_mutex_unlock(&lock);
            return o->handle;
        }
    pthread_mutex_unlock(&lock);
    free(o);
    return NULL;
}

/* A DC's handle is a block that starts as a copy of the head of a libgdiplus Graphics of a bitmap, with the image
   pointer of its selected bitmap: Mono's Graphics.FromHdc hands the HDC to libgdiplus, which takes it for a Graphics
   and, for one of a bitmap, draws on that image, i.e. into the bitmap's memory. */
#define MAX_DCS 4096
static DC *dcs[MAX_DCS];

static void *NewProxy(DC *dc)
{
    unsigned char *proxy = calloc(1, proxySize + sizeof(DC *));
    memcpy(proxy, proxyTemplate, proxySize);
    *(DC **)(proxy + proxySize) = dc;
    pthread_mutex_lock(&lock);
    for (int i = 0; i < MAX_DCS; i++)
        if (!dcs[i])
        {
            dcs[i] = dc;
            break;
        }
    pthread_mutex_unlock(&lock);
    return proxy;
}

static DC *FindDC(void *handle)
{
    DC *found = NULL;
    pthread_mutex_lock(&lock);
    for (int i = 0; i < MAX_DCS && !found; i++)
        if (dcs[i] && dcs[i]->o.handle == handle)
            found = dcs[i];
    pthread_mutex_unlock(&lock);
    return found;
}

Obj *Lookup(void *handle, int type)
{
    uintptr_t h = (uintptr_t)handle;
    if (type == OBJ_DC || type == 0)
    {
        DC *dc = FindDC(handle);
        if (dc || type == OBJ_DC)
            return dc ? &dc->o : NULL;
    }
    if (h < HANDLE_BASE || h >= HANDLE_BASE + MAX_OBJECTS * 4u || (h - HANDLE_BASE) % 4)
        return NULL;
    Obj *o = objects[(h - HANDLE_BASE) / 4];
    return o && (type == 0 || o->type == type) ? o : NULL;
}

static void ForgetHandle(Obj *o)
{
    pthread_mutex_lock(&lock);
    if (o->type == OBJ_DC)
    {
        for (int i = 0; i < MAX_DCS; i++)
            if (dcs[i] == (DC *)o)
                dcs[i] = NULL;
        pthread_mutex_unlock(&lock);
        free(o->handle);
        return;
    }
    objects[((uintptr_t)o->handle - HANDLE_BASE) / 4] = NULL;
    pthread_mutex_unlock(&lock);
}

/* ---- colours and pixels --------------------------------------------------------------------------------------- */

static unsigned Argb(uint32_t colorref)
{
    return 0xFF000000u | ((colorref & 0xFF) << 16) | (colorref & 0xFF00) | ((colorref >> 16) & 0xFF);
}

static uint32_t Nearest(Bitmap *b, uint32_t rgb)
{
    int best = 0, bestDistance = 1 << 30;
    for (int i = 0; i < b->colors; i++)
    {
        int dr = (int)((b->palette[i] >> 16) & 0xFF) - (int)((rgb >> 16) & 0xFF);
        int dg = (int)((b->palette[i] >> 8) & 0xFF) - (int)((rgb >> 8) & 0xFF);
        int db = (int)(b->palette[i] & 0xFF) - (int)(rgb & 0xFF);
        int d = dr * dr + dg * dg + db * db;
        if (d < bestDistance)
            bestDistance = d, best = i;
    }
    return best;
}

static uint8_t *Row(Bitmap *b, int y)
{
    return b->bits + (size_t)(b->bottomUp ? b->height - 1 - y : y) * b->stride;
}

/* A pixel as 0x00RRGGBB. */
uint32_t ReadPixel(Bitmap *b, int x, int y)
{
    uint8_t *row = Row(b, y);
    switch (b->bpp)
    {
    case 1: return b->palette[(row[x >> 3] >> (7 - (x & 7))) & 1] & 0xFFFFFF;
    case 8: return b->palette[row[x]] & 0xFFFFFF;
    case 16:
    {
        uint16_t p = ((uint16_t *)row)[x];
        return ((uint32_t)((p >> 11) & 31) * 255 / 31) << 16 | ((uint32_t)((p >> 5) & 63) * 255 / 63) << 8 | (uint32_t)(p & 31) * 255 / 31;
    }
    case 24: return (uint32_t)row[3 * x + 2] << 16 | (uint32_t)row[3 * x + 1] << 8 | row[3 * x];
    default: return ((uint32_t *)row)[x] & 0xFFFFFF;
    }
}

void WritePixel(Bitmap *b, int x, int y, uint32_t rgb)
{
    uint8_t *row = Row(b, y);
    switch (b->bpp)
    {
    case 1:
        if (Nearest(b, rgb))
            row[x >> 3] |= 0x80 >> (x & 7);
        else
            row[x >> 3] &= ~(0x80 >> (x & 7));
        break;
    case 8: row[x] = (uint8_t)Nearest(b, rgb); break;
    case 16: ((uint16_t *)row)[x] = (uint16_t)((((rgb >> 16) & 0xFF) >> 3) << 11 | (((rgb >> 8) & 0xFF) >> 2) << 5 | (rgb & 0xFF) >> 3); break;
    case 24: row[3 * x] = rgb & 0xFF; row[3 * x + 1] = (rgb >> 8) & 0xFF; row[3 * x + 2] = (rgb >> 16) & 0xFF; break;
    default: ((uint32_t *)row)[x] = 0xFF000000u | rgb; break;
    }
}

/* ---- bitmaps --------------------------------------------------------------------------------------------------- */

Bitmap *NewBitmap(int width, int height, int bpp, int bottomUp, void *bits)
{
    Bitmap *b = calloc(1, sizeof *b);
    b->o.type = OBJ_BITMAP;
    b->width = width > 0 ? width : 1;
    b->height = height > 0 ? height : 1;
    b->bpp = bpp;
    b->bottomUp = bottomUp;
    b->stride = (b->width * bpp + 31) / 32 * 4;
    b->bits = bits ? bits : calloc((size_t)b->stride * b->height, 1);
    b->ownsBits = bits == NULL;
    b->colors = bpp <= 8 ? 1 << bpp : 0;
    for (int i = 0; i < b->colors; i++)
        b->palette[i] = (uint32_t)(i * 255 / (b->colors - 1)) * 0x010101u;
    NewHandle(&b->o);
    return b;
}

/* A 32-bit GDI+ bitmap of b: its own memory where it is a top-down 32-bit bitmap, else a copy (Release writes it back). */
typedef struct { void *image; uint32_t *copy; Bitmap *b; } Gp32;

static Gp32 Acquire(Bitmap *b)
{
    Gp32 g = {NULL, NULL, b};
    if (b->bpp == 32 && !b->bottomUp)
        GdipCreateBitmapFromScan0(b->width, b->height, b->stride, 0x22009, b->bits, &g.image);
    else
    {
        g.copy = malloc((size_t)b->width * b->height * 4);
        for (int y = 0; y < b->height; y++)
            for (int x = 0; x < b->width; x++)
                g.copy[(size_t)y * b->width + x] = 0xFF000000u | ReadPixel(b, x, y);
        GdipCreateBitmapFromScan0(b->width, b->height, b->width * 4, 0x22009, g.copy, &g.image);
    }
    return g;
}

static void Release(Gp32 *g, int changed)
{
    GdipDisposeImage(g->image);
    if (g->copy)
    {
        if (changed)
            for (int y = 0; y < g->b->height; y++)
                for (int x = 0; x < g->b->width; x++)
                    WritePixel(g->b, x, y, g->copy[(size_t)y * g->b->width + x] & 0xFFFFFF);
        free(g->copy);
    }
}

static void FreeObject(Obj *o);

/* ---- DCs --------------------------------------------------------------------------------------------------------- */

static Pen stockPens[3];
static Brush stockBrushes[6];
static Font *systemFont;

static Obj *Stock(int index);

static void ResetState(DCState *s)
{
    memset(s, 0, sizeof *s);
    s->pen = (Pen *)Stock(7);
    s->brush = (Brush *)Stock(0);
    s->font = (Font *)Stock(13);
    s->textColor = 0;
    s->bkColor = 0xFFFFFF;
    s->bkMode = 2;
    s->rop2 = 13;
    s->stretchMode = 1;
    s->graphicsMode = 1;
    s->xform[0] = s->xform[3] = 1;
}

/* Points the DC's handle (as a libgdiplus Graphics) at a GDI+ image of its selected bitmap: its own memory where it is
   a top-down 32-bit bitmap, else none (Graphics.FromHdc then draws into a bitmap of its own). */
static void SetProxyImage(DC *dc)
{
    if (dc->proxyImage)
        GdipDisposeImage(dc->proxyImage);
    dc->proxyImage = NULL;
    Bitmap *b = dc->s.bitmap;
    if (proxyFound)
    {
        if (b->bpp == 32 && !b->bottomUp)
            GdipCreateBitmapFromScan0(b->width, b->height, b->stride, 0x22009, b->bits, &dc->proxyImage);
        else
        {
            static uint32_t scratch[1];
            GdipCreateBitmapFromScan0(1, 1, 4, 0x22009, scratch, &dc->proxyImage);
        }
        *(void **)((unsigned char *)dc->o.handle + proxyImageOffset) = dc->proxyImage;
    }
}

DC *NewDC(Bitmap *bitmap, void *foreign)
{
    if (!Load())
        return NULL;
    DC *dc = calloc(1, sizeof *dc);
    dc->o.type = OBJ_DC;
    ResetState(&dc->s);
    dc->s.bitmap = bitmap ? bitmap : (dc->defaultBitmap = NewBitmap(1, 1, 32, 0, NULL));
    dc->s.bitmap->o.selected++;
    dc->foreign = foreign;
    dc->o.handle = NewProxy(dc);
    SetProxyImage(dc);
    return dc;
}

#define MAX_FOREIGN 64
static DC *foreignDCs[MAX_FOREIGN];

/* Our DC of the handle, or the one that stands for a libgdiplus Graphics that Mono handed out as an HDC. */
DC *GetDCObject(void *hdc)
{
    DC *dc = (DC *)Lookup(hdc, OBJ_DC);
    if (dc || !hdc || !Load())
        return dc;
    int freeSlot = -1;
    for (int i = 0; i < MAX_FOREIGN; i++)
    {
        if (foreignDCs[i] && foreignDCs[i]->foreign == hdc)
            return foreignDCs[i];
        if (!foreignDCs[i] && freeSlot < 0)
            freeSlot = i;
    }
    if (freeSlot < 0)
    {
        FreeObject(&foreignDCs[0]->o);
        freeSlot = 0;
    }
    return foreignDCs[freeSlot] = NewDC(NULL, hdc);
}

static void DeleteRegionObject(void **region)
{
    if (*region)
        GdipDeleteRegion(*region);
    *region = NULL;
}

static void Unselect(Obj *o)
{
    if (o && o->selected > 0 && --o->selected == 0 && o->deletePending)
        FreeObject(o);
}

static void FreeObject(Obj *o)
{
    if (!o || o->stock)
        return;
    switch (o->type)
    {
    case OBJ_BITMAP:
    {
        Bitmap *b = (Bitmap *)o;
        if (b->ownsBits)
            free(b->bits);
        break;
    }
    case OBJ_PEN: GdipDeletePen(((Pen *)o)->pen); break;
    case OBJ_BRUSH: GdipDeleteBrush(((Brush *)o)->brush); if (((Brush *)o)->pattern) GdipDisposeImage(((Brush *)o)->pattern); free(((Brush *)o)->patternBits); break;
    case OBJ_FONT: GdipDeleteFont(((Font *)o)->font); GdipDeleteFontFamily(((Font *)o)->family); break;
    case OBJ_REGION: DeleteRegionObject(&((Region *)o)->region); break;
    case OBJ_DC:
    {
        DC *dc = (DC *)o;
        for (int i = 0; i < MAX_FOREIGN; i++)
            if (foreignDCs[i] == dc)
                foreignDCs[i] = NULL;
        for (int i = 0; i < dc->saved; i++)
            DeleteRegionObject(&dc->stack[i].clip);
        DeleteRegionObject(&dc->s.clip);
        Unselect(&dc->s.bitmap->o);
        Unselect(&dc->s.pen->o);
        Unselect(&dc->s.brush->o);
        Unselect(&dc->s.font->o);
        if (dc->defaultBitmap)
            FreeObject(&dc->defaultBitmap->o);
        if (dc->proxyImage)
            GdipDisposeImage(dc->proxyImage);
        break;
    }
    }
    ForgetHandle(o);
    free(o);
}

/* A Graphics that draws on the DC with its clip region, world transform and viewport origin; EndDraw releases it. */
typedef struct { void *graphics; unsigned state; Gp32 target; DC *dc; } Drawing;

static int BeginDraw(DC *dc, Drawing *d, int antialias)
{
    memset(d, 0, sizeof *d);
    d->dc = dc;
    if (dc->foreign)
    {
        d->graphics = dc->foreign;
        GdipSaveGraphics(d->graphics, &d->state);
    }
    else
    {
        d->target = Acquire(dc->s.bitmap);
        if (GdipGetImageGraphicsContext(d->target.image, &d->graphics) != 0)
        {
            Release(&d->target, 0);
            return 0;
        }
    }
    if (dc->s.clip)
        GdipSetClipRegion(d->graphics, dc->s.clip, dc->foreign ? 1 : 0);
    void *matrix;
    const float *x = dc->s.xform;
    GdipCreateMatrix2(x[0], x[1], x[2], x[3], x[4] + dc->s.viewportX, x[5] + dc->s.viewportY, &matrix);
    GdipMultiplyWorldTransform(d->graphics, matrix, 0);
    GdipDeleteMatrix(matrix);
    GdipSetSmoothingMode(d->graphics, antialias ? 4 : 3);
    GdipSetTextRenderingHint(d->graphics, 4);
    return 1;
}

static void EndDraw(Drawing *d)
{
    if (d->dc->foreign)
        GdipRestoreGraphics(d->graphics, d->state);
    else
    {
        GdipDeleteGraphics(d->graphics);
        Release(&d->target, 1);
    }
}

/* ---- stock objects, pens, brushes ------------------------------------------------------------------------------ */

static Pen *MakePen(Pen *p, int style, int width, uint32_t color, int endCap, int join, const int *dashes, int count)
{
    p->o.type = OBJ_PEN;
    p->style = style;
    p->width = width;
    p->color = color;
    GdipCreatePen1(Argb(color), width > 0 ? (float)width : 1.0f, 2, &p->pen);
    switch (style)
    {
    case 1: GdipSetPenDashStyle(p->pen, 1); break;
    case 2: GdipSetPenDashStyle(p->pen, 2); break;
    case 3: GdipSetPenDashStyle(p->pen, 3); break;
    case 4: GdipSetPenDashStyle(p->pen, 4); break;
    case 7:
        if (dashes && count > 0)
        {
            float f[16];
            int n = count < 16 ? count : 16;
            for (int i = 0; i < n; i++)
                f[i] = dashes[i] > 0 ? (float)dashes[i] / (width > 0 ? width : 1) : 0.1f;
            GdipSetPenDashArray(p->pen, f, n);
        }
        break;
    }
    int cap = endCap == 0x100 ? 1 : endCap == 0x200 ? 0 : 2;   /* square, flat, round */
    GdipSetPenLineCap197819(p->pen, cap, cap, 0);
    GdipSetPenLineJoin(p->pen, join == 0x1000 ? 1 : join == 0x2000 ? 0 : 2);   /* bevel, miter, round */
    return p;
}

static Brush *MakeSolidBrush(Brush *b, uint32_t color)
{
    b->o.type = OBJ_BRUSH;
    b->color = color;
    GdipCreateSolidFill(Argb(color), &b->brush);
    return b;
}

static Font *MakeFont(const LOGFONTA *lf);

static Obj *Stock(int index)
{
    static int made;
    if (!made)
    {
        if (!Load())
            return NULL;
        made = 1;
        static const uint32_t brushColors[] = {0xFFFFFF, 0xC0C0C0, 0x808080, 0x404040, 0x000000, 0x000000};
        for (int i = 0; i < 6; i++)
        {
            MakeSolidBrush(&stockBrushes[i], brushColors[i]);
            stockBrushes[i].o.stock = 1;
            stockBrushes[i].isNull = i == 5;
            NewHandle(&stockBrushes[i].o);
        }
        MakePen(&stockPens[0], 0, 1, 0xFFFFFF, 0, 0, NULL, 0);
        MakePen(&stockPens[1], 0, 1, 0x000000, 0, 0, NULL, 0);
        MakePen(&stockPens[2], 5, 1, 0x000000, 0, 0, NULL, 0);
        for (int i = 0; i < 3; i++)
        {
            stockPens[i].o.stock = 1;
            NewHandle(&stockPens[i].o);
        }
        LOGFONTA lf;
        memset(&lf, 0, sizeof lf);
        lf.lfHeight = -12;
        lf.lfWeight = 400;
        systemFont = MakeFont(&lf);
        systemFont->o.stock = 1;
    }
    switch (index)
    {
    case 0: case 1: case 2: case 3: case 4: case 5: return &stockBrushes[index].o;
    case 18: return &stockBrushes[0].o;
    case 6: case 7: case 8: return &stockPens[index - 6].o;
    case 19: return &stockPens[1].o;
    case 10: case 11: case 12: case 13: case 14: case 16: case 17: return &systemFont->o;
    default: return NULL;
    }
}

void *GetStockObject(int index)
{
    Obj *o = Stock(index);
    return o ? o->handle : NULL;
}

void *CreatePen(int style, int width, uint32_t color)
{
    if (!Load())
        return NULL;
    Pen *p = calloc(1, sizeof *p);
    return NewHandle(&MakePen(p, style & 0xF, width, color, style & 0xF00, style & 0xF000, NULL, 0)->o);
}

typedef struct { uint32_t lbStyle, lbColor; intptr_t lbHatch; } LOGBRUSH;

void *ExtCreatePen(int style, int width, const LOGBRUSH *brush, int count, const int *dashes)
{
    if (!Load())
        return NULL;
    Pen *p = calloc(1, sizeof *p);
    int lineStyle = style & 0xF;
    if (brush && brush->lbStyle == 1)   /* BS_NULL */
        lineStyle = 5;
    return NewHandle(&MakePen(p, lineStyle, (style & 0x10000) ? width : 1, brush ? brush->lbColor : 0, style & 0xF00, style & 0xF000, dashes, count)->o);
}

void *CreateSolidBrush(uint32_t color)
{
    if (!Load())
        return NULL;
    Brush *b = calloc(1, sizeof *b);
    return NewHandle(&MakeSolidBrush(b, color)->o);
}

void *CreatePatternBrush(void *hbmp)
{
    Bitmap *source = (Bitmap *)Lookup(hbmp, OBJ_BITMAP);
    if (!source || !Load())
        return NULL;
    Brush *b = calloc(1, sizeof *b);
    b->o.type = OBJ_BRUSH;
    b->patternBits = malloc((size_t)source->width * source->height * 4);
    for (int y = 0; y < source->height; y++)
        for (int x = 0; x < source->width; x++)
            b->patternBits[(size_t)y * source->width + x] = 0xFF000000u | ReadPixel(source, x, y);
    GdipCreateBitmapFromScan0(source->width, source->height, source->width * 4, 0x22009, b->patternBits, &b->pattern);
    GdipCreateTexture(b->pattern, 0, &b->brush);
    return NewHandle(&b->o);
}

void *SetBrushOrgEx(void *hdc, int x, int y, PointI *old)
{
    DC *dc = GetDCObject(hdc);
    if (!dc)
        return NULL;
    if (old)
        old->X = dc->s.brushOrgX, old->Y = dc->s.brushOrgY;
    dc->s.brushOrgX = x;
    dc->s.brushOrgY = y;
    return (void *)1;
}

/* The brush to fill with, placed at the DC's brush origin; NULL for the hollow brush. */
static void *FillBrush(DC *dc, Brush *b)
{
    if (!b || b->isNull)
        return NULL;
    if (b->pattern)
    {
        GdipResetTextureTransform(b->brush);
        GdipTranslateTextureTransform(b->brush, (float)dc->s.brushOrgX, (float)dc->s.brushOrgY, 0);
    }
    return b->brush;
}

static void *OutlinePen(DC *dc)
{
    return dc->s.pen && dc->s.pen->style != 5 ? dc->s.pen->pen : NULL;
}

/* ---- fonts -------------------------------------------------------------------------------------------------------- */

int Utf16(const char *text, int count, uint16_t *out, int capacity)
{
    int n = 0;
    const unsigned char *s = (const unsigned char *)text;
    while (*s && n < capacity - 1 && (count < 0 || n < count))
    {
        uint32_t c = *s++;
        if (c >= 0xC0)
        {
            int extra = c >= 0xF0 ? 3 : c >= 0xE0 ? 2 : 1;
            c &= 0x3F >> extra;
            while (extra-- && (*s & 0xC0) == 0x80)
                c = c << 6 | (*s++ & 0x3F);
        }
        if (c >= 0x10000 && n < capacity - 2)
        {
            c -= 0x10000;
            out[n++] = (uint16_t)(0xD800 | (c >> 10));
            out[n++] = (uint16_t)(0xDC00 | (c & 0x3FF));
        }
        else
            out[n++] = (uint16_t)c;
    }
    out[n] = 0;
    return n;
}

static Font *MakeFont(const LOGFONTA *lf)
{
    Font *f = calloc(1, sizeof *f);
    f->o.type = OBJ_FONT;
    f->lf = *lf;
    uint16_t face[LF_FACESIZE + 1];
    char name[LF_FACESIZE + 1];
    memcpy(name, lf->lfFaceName, LF_FACESIZE);
    name[LF_FACESIZE] = 0;
    Utf16(name, -1, face, LF_FACESIZE + 1);
    if (!face[0] || GdipCreateFontFamilyFromName(face, NULL, &f->family) != 0)
        GdipGetGenericFontFamilySansSerif(&f->family);
    f->style = (lf->lfWeight >= 600 ? 1 : 0) | (lf->lfItalic ? 2 : 0) | (lf->lfUnderline ? 4 : 0) | (lf->lfStrikeOut ? 8 : 0);
    uint16_t em = 2048, ascent = 1854, descent = 434, spacing = 2355;
    GdipGetEmHeight(f->family, f->style, &em);
    GdipGetCellAscent(f->family, f->style, &ascent);
    GdipGetCellDescent(f->family, f->style, &descent);
    GdipGetLineSpacing(f->family, f->style, &spacing);
    /* A negative height is the em height in pixels; a positive one is the cell height (ascent and descent). */
    float size = lf->lfHeight < 0 ? (float)-lf->lfHeight : lf->lfHeight > 0 ? (float)lf->lfHeight * em / (ascent + descent) : 12.0f;
    f->emPixels = size;
    f->ascent = (int)ceilf(size * ascent / em);
    f->descent = (int)ceilf(size * descent / em);
    f->lineSpacing = (int)ceilf(size * spacing / em);
    GdipCreateFont(f->family, size, f->style, 2, &f->font);
    return f;
}

void *CreateFontIndirect(const LOGFONTA *lf)
{
    if (!lf || !Load())
        return NULL;
    return NewHandle(&MakeFont(lf)->o);
}

/* Registers the font data with fontconfig (as a file of this process's temporary folder), so its face can be named. */
void *AddFontMemResourceEx(const void *data, uint32_t size, void *reserved, uint32_t *count)
{
    static int serial;
    void *fc = dlopen("libfontconfig.so.1", RTLD_NOW);
    int (*addFile)(void *, const unsigned char *) = fc ? (int (*)(void *, const unsigned char *))dlsym(fc, "FcConfigAppFontAddFile") : NULL;
    if (!data || !size || !addFile)
        return NULL;
    const char *dir = getenv("TMPDIR");
    char path[4096];
    snprintf(path, sizeof path, "%s/gdi32-font-%d-%d.ttf", dir && *dir ? dir : "/tmp", (int)getpid(), ++serial);
    FILE *file = fopen(path, "wb");
    if (!file)
        return NULL;
    fwrite(data, 1, size, file);
    fclose(file);
    if (!addFile(NULL, (const unsigned char *)path))
        return NULL;
    if (count)
        *count = 1;
    return (void *)(intptr_t)serial;
}

static Font *CurrentFont(DC *dc)
{
    return dc->s.font ? dc->s.font : (Font *)Stock(13);
}

/* The width of the first count UTF-16 units of text in the font, in pixels. */
static float TextWidth(Font *f, const uint16_t *text, int count)
{
    if (count <= 0)
        return 0;
    RectF layout = {0, 0, 100000, 100000}, bounds = {0, 0, 0, 0};
    int chars, lines;
    GdipMeasureString(measureGraphics, text, count, f->font, &layout, typographic, &bounds, &chars, &lines);
    return bounds.Width;
}

typedef struct
{
    int tmHeight, tmAscent, tmDescent, tmInternalLeading, tmExternalLeading, tmAveCharWidth, tmMaxCharWidth, tmWeight,
        tmOverhang, tmDigitizedAspectX, tmDigitizedAspectY;
    unsigned char tmFirstChar, tmLastChar, tmDefaultChar, tmBreakChar, tmItalic, tmUnderlined, tmStruckOut,
        tmPitchAndFamily, tmCharSet;
} TEXTMETRICA;

int GetTextMetrics(void *hdc, TEXTMETRICA *tm)
{
    DC *dc = GetDCObject(hdc);
    if (!dc || !tm)
        return 0;
    Font *f = CurrentFont(dc);
    static const uint16_t x[] = {'x'}, w[] = {'W'};
    memset(tm, 0, sizeof *tm);
    tm->tmAscent = f->ascent;
    tm->tmDescent = f->descent;
    tm->tmHeight = f->ascent + f->descent;
    tm->tmInternalLeading = tm->tmHeight - (int)ceilf(f->emPixels) > 0 ? tm->tmHeight - (int)ceilf(f->emPixels) : 0;
    tm->tmExternalLeading = f->lineSpacing > tm->tmHeight ? f->lineSpacing - tm->tmHeight : 0;
    tm->tmAveCharWidth = (int)ceilf(TextWidth(f, x, 1));
    tm->tmMaxCharWidth = (int)ceilf(TextWidth(f, w, 1));
    tm->tmWeight = f->lf.lfWeight ? f->lf.lfWeight : 400;
    tm->tmDigitizedAspectX = tm->tmDigitizedAspectY = 96;
    tm->tmFirstChar = 32;
    tm->tmLastChar = 255;
    tm->tmDefaultChar = '?';
    tm->tmBreakChar = ' ';
    tm->tmItalic = f->lf.lfItalic;
    tm->tmUnderlined = f->lf.lfUnderline;
    tm->tmStruckOut = f->lf.lfStrikeOut;
    tm->tmPitchAndFamily = f->lf.lfPitchAndFamily | 0x06;   /* TMPF_VECTOR | TMPF_TRUETYPE */
    tm->tmCharSet = f->lf.lfCharSet;
    return 1;
}

typedef struct { int abcA, abcB, abcC; } ABC;

int GetCharABCWidths(void *hdc, int first, int last, ABC *abc)
{
    DC *dc = GetDCObject(hdc);
    if (!dc || !abc || last < first)
        return 0;
    Font *f = CurrentFont(dc);
    for (int c = first; c <= last; c++)
    {
        uint16_t ch = (uint16_t)c;
        abc[c - first].abcA = abc[c - first].abcC = 0;
        abc[c - first].abcB = (int)lroundf(TextWidth(f, &ch, 1));
    }
    return 1;
}

typedef struct { int cx, cy; } SIZE;

int GetTextExtentPoint32(void *hdc, const char *text, int count, SIZE *size)
{
    DC *dc = GetDCObject(hdc);
    if (!dc || !size)
        return 0;
    Font *f = CurrentFont(dc);
    uint16_t buffer[4096];
    int n = Utf16(text ? text : "", count, buffer, 4096);
    size->cx = (int)ceilf(TextWidth(f, buffer, n));
    size->cy = f->ascent + f->descent;
    return 1;
}

int GetTextExtentExPoint(void *hdc, const char *text, int count, int maxExtent, int *fit, int *dx, SIZE *size)
{
    DC *dc = GetDCObject(hdc);
    if (!dc || !size)
        return 0;
    Font *f = CurrentFont(dc);
    uint16_t buffer[4096];
    int n = Utf16(text ? text : "", count, buffer, 4096);
    int fitting = 0;
    for (int i = 1; i <= n && (fit || dx); i++)
    {
        int w = (int)ceilf(TextWidth(f, buffer, i));
        if (dx)
            dx[i - 1] = w;
        if (w <= maxExtent)
            fitting = i;
        else if (!dx)
            break;
    }
    if (fit)
        *fit = fitting;
    size->cx = (int)ceilf(TextWidth(f, buffer, n));
    size->cy = f->ascent + f->descent;
    return 1;
}

typedef struct { int left, top, right, bottom; } RECT;

static void FillRectWith(Drawing *d, unsigned argb, float x, float y, float w, float h)
{
    void *brush;
    GdipCreateSolidFill(argb, &brush);
    GdipFillRectangle(d->graphics, brush, x, y, w, h);
    GdipDeleteBrush(brush);
}

/* Draws n UTF-16 units at (x, y) (the top left of the text box), each at its own advance where dx gives them. */
static void DrawTextRun(DC *dc, Drawing *d, const uint16_t *text, int n, float x, float y, const int *dx)
{
    Font *f = CurrentFont(dc);
    void *brush;
    GdipCreateSolidFill(Argb(dc->s.textColor), &brush);
    if (dx)
        for (int i = 0; i < n; i++)
        {
            RectF at = {x, y, 0, 0};
            GdipDrawString(d->graphics, text + i, 1, f->font, &at, typographic, brush);
            x += dx[i];
        }
    else
    {
        RectF at = {x, y, 0, 0};
        GdipDrawString(d->graphics, text, n, f->font, &at, typographic, brush);
    }
    GdipDeleteBrush(brush);
}

int ExtTextOut(void *hdc, int x, int y, unsigned options, const RECT *rect, const char *text, int count, const int *dx)
{
    DC *dc = GetDCObject(hdc);
    Drawing d;
    if (!dc || !BeginDraw(dc, &d, 1))
        return 0;
    Font *f = CurrentFont(dc);
    uint16_t buffer[4096];
    int n = Utf16(text ? text : "", count, buffer, 4096);
    float width = 0;
    if (dx)
        for (int i = 0; i < n; i++)
            width += dx[i];
    else
        width = TextWidth(f, buffer, n);
    int height = f->ascent + f->descent;
    if (dc->s.textAlign & 1)   /* TA_UPDATECP */
        x = dc->s.curX, y = dc->s.curY;
    float left = (dc->s.textAlign & 6) == 6 ? x - width / 2 : (dc->s.textAlign & 6) == 2 ? x - width : x;
    float top = (dc->s.textAlign & 24) == 24 ? y - f->ascent : (dc->s.textAlign & 24) == 8 ? y - height : y;
    if (rect && (options & 2))   /* ETO_OPAQUE */
        FillRectWith(&d, Argb(dc->s.bkColor), rect->left, rect->top, rect->right - rect->left, rect->bottom - rect->top);
    if (rect && (options & 4))   /* ETO_CLIPPED */
        GdipSetClipRectI(d.graphics, rect->left, rect->top, rect->right - rect->left, rect->bottom - rect->top, 1);
    if (dc->s.bkMode == 2 && !(rect && (options & 2)))
        FillRectWith(&d, Argb(dc->s.bkColor), left, top, width, height);
    DrawTextRun(dc, &d, buffer, n, left, top, dx);
    if (dc->s.textAlign & 1)
        dc->s.curX = (int)lroundf((dc->s.textAlign & 6) == 0 ? x + width : x);
    EndDraw(&d);
    return 1;
}

/* DrawText of user32: the text in the rectangle, aligned as the format says; DT_CALCRECT only measures it. */
int GdiDrawText(void *hdc, const char *text, int count, RECT *rect, unsigned format)
{
    DC *dc = GetDCObject(hdc);
    if (!dc || !rect)
        return 0;
    Font *f = CurrentFont(dc);
    uint16_t buffer[4096];
    int n = Utf16(text ? text : "", count, buffer, 4096);
    int lineHeight = f->ascent + f->descent;
    RectF layout = {(float)rect->left, (float)rect->top, (float)(rect->right - rect->left), (float)(rect->bottom - rect->top)};
    void *fmt;
    GdipCloneStringFormat(typographic, &fmt);
    GdipSetStringFormatFlags(fmt, 0x0800 | ((format & 0x10) && !(format & 0x20) ? 0 : 0x1000) | ((format & 0x100) ? 0x4000 : 0));
    GdipSetStringFormatAlign(fmt, (format & 1) ? 1 : (format & 2) ? 2 : 0);
    GdipSetStringFormatLineAlign(fmt, (format & 0x20) && (format & 4) ? 1 : (format & 0x20) && (format & 8) ? 2 : 0);
    RectF bounds = {0, 0, 0, 0};
    int chars, lines = 1;
    GdipMeasureString(measureGraphics, buffer, n, f->font, &layout, fmt, &bounds, &chars, &lines);
    int height = lines > 0 ? lines * lineHeight : lineHeight;
    if (format & 0x400)   /* DT_CALCRECT */
    {
        rect->right = rect->left + (int)ceilf(bounds.Width);
        rect->bottom = rect->top + height;
        GdipDeleteStringFormat(fmt);
        return height;
    }
    Drawing d;
    if (BeginDraw(dc, &d, 1))
    {
        if (dc->s.bkMode == 2)
            FillRectWith(&d, Argb(dc->s.bkColor), bounds.X, bounds.Y, bounds.Width, bounds.Height);
        void *brush;
        GdipCreateSolidFill(Argb(dc->s.textColor), &brush);
        GdipDrawString(d.graphics, buffer, n, f->font, &layout, fmt, brush);
        GdipDeleteBrush(brush);
        EndDraw(&d);
    }
    GdipDeleteStringFormat(fmt);
    return height;
}

int SetTextAlign(void *hdc, int align)
{
    DC *dc = GetDCObject(hdc);
    if (!dc)
        return -1;
    int old = dc->s.textAlign;
    dc->s.textAlign = align;
    return old;
}

int GetTextAlign(void *hdc)
{
    DC *dc = GetDCObject(hdc);
    return dc ? dc->s.textAlign : -1;
}

#define SET_STATE(name, field) \
    int name(void *hdc, int value) \
    { \
        DC *dc = GetDCObject(hdc); \
        if (!dc) \
            return -1; \
        int old = (int)dc->s.field; \
        dc->s.field = value; \
        return old; \
    }
SET_STATE(SetTextColor, textColor)
SET_STATE(SetBkColor, bkColor)
SET_STATE(SetBkMode, bkMode)
SET_STATE(SetROP2, rop2)
SET_STATE(SetStretchBltMode, stretchMode)
SET_STATE(SetGraphicsMode, graphicsMode)

int SetViewportOrgEx(void *hdc, int x, int y, PointI *old)
{
    DC *dc = GetDCObject(hdc);
    if (!dc)
        return 0;
    if (old)
        old->X = dc->s.viewportX, old->Y = dc->s.viewportY;
    dc->s.viewportX = x;
    dc->s.viewportY = y;
    return 1;
}

int SetWorldTransform(void *hdc, const float *xform)
{
    DC *dc = GetDCObject(hdc);
    if (!dc || !xform || dc->s.graphicsMode != 2)
        return 0;
    memcpy(dc->s.xform, xform, sizeof dc->s.xform);
    return 1;
}

int GetWorldTransform(void *hdc, float *xform)
{
    DC *dc = GetDCObject(hdc);
    if (!dc || !xform)
        return 0;
    memcpy(xform, dc->s.xform, sizeof dc->s.xform);
    return 1;
}

/* ---- DC objects ------------------------------------------------------------------------------------------------- */

void *CreateCompatibleDC(void *hdc)
{
    DC *dc = NewDC(NULL, NULL);
    return dc ? dc->o.handle : NULL;
}

int DeleteDC(void *hdc)
{
    DC *dc = (DC *)Lookup(hdc, OBJ_DC);
    if (!dc)
        return 0;
    FreeObject(&dc->o);
    return 1;
}

int SaveDC(void *hdc)
{
    DC *dc = GetDCObject(hdc);
    if (!dc || dc->saved >= MAX_SAVED)
        return 0;
    DCState *s = &dc->stack[dc->saved++];
    *s = dc->s;
    if (dc->s.clip)
        GdipCloneRegion(dc->s.clip, &s->clip);
    s->bitmap->o.selected++;
    s->pen->o.selected++;
    s->brush->o.selected++;
    s->font->o.selected++;
    return dc->saved;
}

int RestoreDC(void *hdc, int level)
{
    DC *dc = GetDCObject(hdc);
    int target = level < 0 ? dc->saved + level : level - 1;
    if (!dc || target < 0 || target >= dc->saved)
        return 0;
    while (dc->saved > target)
    {
        DCState *s = &dc->stack[--dc->saved];
        DeleteRegionObject(&dc->s.clip);
        Unselect(&dc->s.bitmap->o), Unselect(&dc->s.pen->o), Unselect(&dc->s.brush->o), Unselect(&dc->s.font->o);
        dc->s = *s;
    }
    SetProxyImage(dc);
    return 1;
}

int GetDeviceCaps(void *hdc, int index)
{
    DC *dc = GetDCObject(hdc);
    int width = 1024, height = 768;
    ScreenSize(&width, &height);
    if (dc && !dc->foreign && !dc->isScreen)
        width = dc->s.bitmap->width, height = dc->s.bitmap->height;
    switch (index)
    {
    case 8: return width;                         /* HORZRES */
    case 10: return height;                       /* VERTRES */
    case 4: return width * 254 / 960;             /* HORZSIZE, mm at 96 dpi */
    case 6: return height * 254 / 960;            /* VERTSIZE */
    case 12: return dc && !dc->foreign && !dc->isScreen ? dc->s.bitmap->bpp : 32;   /* BITSPIXEL */
    case 14: return 1;                            /* PLANES */
    case 24: return -1;                           /* NUMCOLORS */
    case 38: return 0x0001 | 0x0008 | 0x0800 | 0x0200;   /* RASTERCAPS: BITBLT, BITMAP64, STRETCHBLT, DI_BITMAP */
    case 88: case 90: return 96;                  /* LOGPIXELSX/Y */
    case 116: return 60;                          /* VREFRESH */
    default: return 0;
    }
}

/* ---- bitmaps as objects ---------------------------------------------------------------------------------------- */

typedef struct
{
    uint32_t biSize;
    int32_t biWidth, biHeight;
    uint16_t biPlanes, biBitCount;
    uint32_t biCompression, biSizeImage;
    int32_t biXPelsPerMeter, biYPelsPerMeter;
    uint32_t biClrUsed, biClrImportant;
} BITMAPINFOHEADER;

static Bitmap *BitmapFromInfo(const BITMAPINFOHEADER *h, void *bits)
{
    int bpp = h->biBitCount;
    if (bpp != 1 && bpp != 8 && bpp != 16 && bpp != 24 && bpp != 32)
        return NULL;
    Bitmap *b = NewBitmap(h->biWidth, h->biHeight < 0 ? -h->biHeight : h->biHeight, bpp, h->biHeight > 0, bits);
    if (bpp <= 8)
    {
        const uint32_t *colors = (const uint32_t *)((const char *)h + h->biSize);
        int n = h->biClrUsed ? (int)h->biClrUsed : 1 << bpp;
        for (int i = 0; i < n && i < 256; i++)
            b->palette[i] = colors[i] & 0xFFFFFF;
    }
    return b;
}

void *CreateDIBSection(void *hdc, const BITMAPINFOHEADER *info, int usage, void **bits, void *section, int offset)
{
    if (!info || !Load())
        return NULL;
    Bitmap *b = BitmapFromInfo(info, NULL);
    if (!b)
        return NULL;
    if (bits)
        *bits = b->bits;
    return b->o.handle;
}

void *CreateCompatibleBitmap(void *hdc, int width, int height)
{
    if (!Load())
        return NULL;
    return NewBitmap(width, height, 32, 0, NULL)->o.handle;
}

typedef struct { int32_t bmType, bmWidth, bmHeight, bmWidthBytes; int16_t bmPlanes, bmBitsPixel; void *bmBits; } BITMAP;

int GetObject(void *handle, int size, void *out)
{
    Obj *o = Lookup(handle, 0);
    if (!o)
        return 0;
    if (o->type == OBJ_BITMAP)
    {
        Bitmap *b = (Bitmap *)o;
        BITMAP bm = {0, b->width, b->height, b->stride, 1, (int16_t)b->bpp, b->bits};
        if (out)
            memcpy(out, &bm, size < (int)sizeof bm ? size : (int)sizeof bm);
        return sizeof bm;
    }
    if (o->type == OBJ_FONT)
    {
        if (out)
            memcpy(out, &((Font *)o)->lf, size < (int)sizeof(LOGFONTA) ? size : (int)sizeof(LOGFONTA));
        return sizeof(LOGFONTA);
    }
    return 0;
}

int GetDIBColorTable(void *hdc, int start, int count, uint32_t *colors)
{
    DC *dc = GetDCObject(hdc);
    if (!dc || dc->s.bitmap->bpp > 8 || !colors)
        return 0;
    int n = 0;
    for (int i = start; i < dc->s.bitmap->colors && n < count; i++, n++)
        colors[n] = dc->s.bitmap->palette[i];
    return n;
}

int SetDIBColorTable(void *hdc, int start, int count, const uint32_t *colors)
{
    DC *dc = GetDCObject(hdc);
    if (!dc || dc->s.bitmap->bpp > 8 || !colors)
        return 0;
    int n = 0;
    for (int i = start; i < dc->s.bitmap->colors && n < count; i++, n++)
        dc->s.bitmap->palette[i] = colors[n] & 0xFFFFFF;
    return n;
}

int SetPixel(void *hdc, int x, int y, uint32_t color)
{
    DC *dc = GetDCObject(hdc);
    if (!dc)
        return -1;
    if (dc->foreign)
    {
        Drawing d;
        if (BeginDraw(dc, &d, 0))
        {
            FillRectWith(&d, Argb(color), x, y, 1, 1);
            EndDraw(&d);
        }
        return (int)color;
    }
    x += dc->s.viewportX, y += dc->s.viewportY;
    Bitmap *b = dc->s.bitmap;
    if (x < 0 || y < 0 || x >= b->width || y >= b->height)
        return -1;
    uint32_t rgb = (color & 0xFF) << 16 | (color & 0xFF00) | ((color >> 16) & 0xFF);
    WritePixel(b, x, y, rgb);
    rgb = ReadPixel(b, x, y);
    return (int)((rgb & 0xFF) << 16 | (rgb & 0xFF00) | ((rgb >> 16) & 0xFF));
}

int GetPixel(void *hdc, int x, int y)
{
    DC *dc = GetDCObject(hdc);
    if (!dc || dc->foreign)
        return -1;
    x += dc->s.viewportX, y += dc->s.viewportY;
    Bitmap *b = dc->s.bitmap;
    if (x < 0 || y < 0 || x >= b->width || y >= b->height)
        return -1;
    uint32_t rgb = ReadPixel(b, x, y);
    return (int)((rgb & 0xFF) << 16 | (rgb & 0xFF00) | ((rgb >> 16) & 0xFF));
}

/* ---- selection and deletion ------------------------------------------------------------------------------------- */

static int RegionType(void *region)
{
    int empty = 1;
    GdipIsEmptyRegion(region, measureGraphics, &empty);
    return empty ? 1 : 2;   /* NULLREGION, SIMPLEREGION */
}

int SelectClipRgn(void *hdc, void *hrgn)
{
    DC *dc = GetDCObject(hdc);
    if (!dc)
        return 0;
    DeleteRegionObject(&dc->s.clip);
    Region *r = (Region *)Lookup(hrgn, OBJ_REGION);
    if (!r)
        return 2;
    GdipCloneRegion(r->region, &dc->s.clip);
    return RegionType(dc->s.clip);
}

void *SelectObject(void *hdc, void *handle)
{
    DC *dc = GetDCObject(hdc);
    Obj *o = Lookup(handle, 0);
    if (!dc || !o)
        return NULL;
    Obj *old = NULL;
    switch (o->type)
    {
    case OBJ_BITMAP: old = &dc->s.bitmap->o; dc->s.bitmap = (Bitmap *)o; SetProxyImage(dc); break;
    case OBJ_PEN: old = &dc->s.pen->o; dc->s.pen = (Pen *)o; break;
    case OBJ_BRUSH: old = &dc->s.brush->o; dc->s.brush = (Brush *)o; break;
    case OBJ_FONT: old = &dc->s.font->o; dc->s.font = (Font *)o; break;
    case OBJ_REGION: return (void *)(intptr_t)SelectClipRgn(hdc, handle);
    default: return NULL;
    }
    o->selected++;
    void *result = old->handle;
    Unselect(old);
    return result;
}

int DeleteObject(void *handle)
{
    Obj *o = Lookup(handle, 0);
    if (!o || o->type == OBJ_DC)
        return 0;
    if (o->stock)
        return 1;
    if (o->selected)
        o->deletePending = 1;
    else
        FreeObject(o);
    return 1;
}

/* ---- regions ----------------------------------------------------------------------------------------------------- */

static void *NewRegion(void *region)
{
    Region *r = calloc(1, sizeof *r);
    r->o.type = OBJ_REGION;
    r->region = region;
    return NewHandle(&r->o);
}

void *CreateRectRgn(int left, int top, int right, int bottom)
{
    if (!Load())
        return NULL;
    RectI rect = {left < right ? left : right, top < bottom ? top : bottom, abs(right - left), abs(bottom - top)};
    void *region;
    GdipCreateRegionRectI(&rect, &region);
    return NewRegion(region);
}

void *CreatePolygonRgn(const PointI *points, int count, int mode)
{
    if (!points || count < 3 || !Load())
        return NULL;
    void *path, *region;
    GdipCreatePath(mode == 2 ? 1 : 0, &path);   /* WINDING, else ALTERNATE */
    GdipAddPathPolygonI(path, points, count);
    GdipCreateRegionPath(path, &region);
    GdipDeletePath(path);
    return NewRegion(region);
}

int CombineRgn(void *dest, void *source1, void *source2, int mode)
{
    Region *d = (Region *)Lookup(dest, OBJ_REGION), *a = (Region *)Lookup(source1, OBJ_REGION), *b = (Region *)Lookup(source2, OBJ_REGION);
    if (!d || !a || (mode != 5 && !b))
        return 0;
    void *result;
    GdipCloneRegion(a->region, &result);
    static const int modes[] = {0, 1, 2, 3, 4};   /* RGN_AND, OR, XOR, DIFF -> Intersect, Union, Xor, Exclude */
    if (mode >= 1 && mode <= 4)
        GdipCombineRegionRegion(result, b->region, modes[mode]);
    DeleteRegionObject(&d->region);
    d->region = result;
    return RegionType(result);
}

int GetRgnBox(void *hrgn, RECT *rect)
{
    Region *r = (Region *)Lookup(hrgn, OBJ_REGION);
    if (!r || !rect)
        return 0;
    RectF bounds = {0, 0, 0, 0};
    GdipGetRegionBounds(r->region, measureGraphics, &bounds);
    rect->left = (int)floorf(bounds.X);
    rect->top = (int)floorf(bounds.Y);
    rect->right = (int)ceilf(bounds.X + bounds.Width);
    rect->bottom = (int)ceilf(bounds.Y + bounds.Height);
    return RegionType(r->region);
}

/* ---- lines and shapes ---------------------------------------------------------------------------------------------- */

static float Half(DC *dc)
{
    return dc->s.pen && (dc->s.pen->width <= 1 || dc->s.pen->width % 2) ? 0.5f : 0.0f;
}

int MoveToEx(void *hdc, int x, int y, PointI *old)
{
    DC *dc = GetDCObject(hdc);
    if (!dc)
        return 0;
    if (old)
        old->X = dc->s.curX, old->Y = dc->s.curY;
    dc->s.curX = x;
    dc->s.curY = y;
    return 1;
}

int LineTo(void *hdc, int x, int y)
{
    DC *dc = GetDCObject(hdc);
    Drawing d;
    if (!dc)
        return 0;
    void *pen = OutlinePen(dc);
    if (pen && BeginDraw(dc, &d, 0))
    {
        float h = Half(dc);
        GdipDrawLine(d.graphics, pen, dc->s.curX + h, dc->s.curY + h, x + h, y + h);
        EndDraw(&d);
    }
    dc->s.curX = x;
    dc->s.curY = y;
    return 1;
}

int Ellipse(void *hdc, int left, int top, int right, int bottom)
{
    DC *dc = GetDCObject(hdc);
    Drawing d;
    if (!dc || !BeginDraw(dc, &d, 1))
        return 0;
    void *brush = FillBrush(dc, dc->s.brush), *pen = OutlinePen(dc);
    if (brush)
        GdipFillEllipse(d.graphics, brush, left, top, right - left, bottom - top);
    if (pen)
    {
        float h = Half(dc);
        GdipDrawEllipse(d.graphics, pen, left + h, top + h, right - left - 1, bottom - top - 1);
    }
    EndDraw(&d);
    return 1;
}

int RoundRect(void *hdc, int left, int top, int right, int bottom, int width, int height)
{
    DC *dc = GetDCObject(hdc);
    Drawing d;
    if (!dc || !BeginDraw(dc, &d, 1))
        return 0;
    float w = width > right - left ? right - left : width, h = height > bottom - top ? bottom - top : height;
    float r = right - 1, b = bottom - 1;
    void *path;
    GdipCreatePath(0, &path);
    if (w > 0 && h > 0)
    {
        GdipAddPathArc(path, left, top, w, h, 180, 90);
        GdipAddPathArc(path, r - w, top, w, h, 270, 90);
        GdipAddPathArc(path, r - w, b - h, w, h, 0, 90);
        GdipAddPathArc(path, left, b - h, w, h, 90, 90);
    }
    else
    {
        PointI corners[] = {{left, top}, {(int)r, top}, {(int)r, (int)b}, {left, (int)b}};
        GdipAddPathPolygonI(path, corners, 4);
    }
    GdipClosePathFigure(path);
    void *brush = FillBrush(dc, dc->s.brush), *pen = OutlinePen(dc);
    if (brush)
        GdipFillPath(d.graphics, brush, path);
    if (pen)
        GdipDrawPath(d.graphics, pen, path);
    GdipDeletePath(path);
    EndDraw(&d);
    return 1;
}

static float Angle(float cx, float cy, int x, int y)
{
    return atan2f(y - cy, x - cx) * 180.0f / (float)M_PI;
}

/* The arc of the ellipse in the rectangle, counterclockwise from the radial through the start point to that through the end. */
int Arc(void *hdc, int left, int top, int right, int bottom, int xs, int ys, int xe, int ye)
{
    DC *dc = GetDCObject(hdc);
    Drawing d;
    if (!dc || !BeginDraw(dc, &d, 1))
        return 0;
    void *pen = OutlinePen(dc);
    float cx = (left + right) / 2.0f, cy = (top + bottom) / 2.0f;
    float start = Angle(cx, cy, xs, ys), end = Angle(cx, cy, xe, ye);
    float sweep = end - start;   /* y grows downwards: counterclockwise on the screen is a negative GDI+ sweep */
    if (sweep >= 0)
        sweep -= 360;
    if (pen)
        GdipDrawArc(d.graphics, pen, left, top, right - left, bottom - top, start, sweep);
    EndDraw(&d);
    return 1;
}

int AngleArc(void *hdc, int x, int y, int radius, float startAngle, float sweepAngle)
{
    DC *dc = GetDCObject(hdc);
    Drawing d;
    if (!dc || !BeginDraw(dc, &d, 1))
        return 0;
    void *pen = OutlinePen(dc);
    float a0 = startAngle * (float)M_PI / 180, a1 = (startAngle + sweepAngle) * (float)M_PI / 180;
    float sx = x + radius * cosf(a0), sy = y - radius * sinf(a0);
    if (pen)
    {
        GdipDrawLine(d.graphics, pen, dc->s.curX, dc->s.curY, sx, sy);
        GdipDrawArc(d.graphics, pen, x - radius, y - radius, 2.0f * radius, 2.0f * radius, -startAngle, -sweepAngle);
    }
    dc->s.curX = (int)lroundf(x + radius * cosf(a1));
    dc->s.curY = (int)lroundf(y - radius * sinf(a1));
    EndDraw(&d);
    return 1;
}

int GdiFillRect(void *hdc, const RECT *rect, void *hbrush)
{
    DC *dc = GetDCObject(hdc);
    Brush *b = (Brush *)Lookup(hbrush, OBJ_BRUSH);
    Drawing d;
    if (!dc || !rect || !b || !BeginDraw(dc, &d, 0))
        return 0;
    void *brush = FillBrush(dc, b);
    if (brush)
        GdipFillRectangle(d.graphics, brush, rect->left, rect->top, rect->right - rect->left, rect->bottom - rect->top);
    EndDraw(&d);
    return 1;
}

/* ---- blits ----------------------------------------------------------------------------------------------------------- */

/* The raster operation on one pixel (0x00RRGGBB), for the operations of two operands that the framework uses. */
static uint32_t Rop(unsigned rop, uint32_t source, uint32_t dest, uint32_t pattern)
{
    switch (rop)
    {
    case 0x00CC0020: return source;                  /* SRCCOPY */
    case 0x008800C6: return source & dest;           /* SRCAND */
    case 0x00EE0086: return source | dest;           /* SRCPAINT */
    case 0x00660046: return source ^ dest;           /* SRCINVERT */
    case 0x00440328: return source & ~dest;          /* SRCERASE */
    case 0x00330008: return ~source;                 /* NOTSRCCOPY */
    case 0x001100A6: return ~(source | dest);        /* NOTSRCERASE */
    case 0x00BB0226: return ~source | dest;          /* MERGEPAINT */
    case 0x00C000CA: return source & pattern;        /* MERGECOPY */
    case 0x00550009: return ~dest;                   /* DSTINVERT */
    case 0x00F00021: return pattern;                 /* PATCOPY */
    case 0x005A0049: return pattern ^ dest;          /* PATINVERT */
    case 0x00000042: return 0;                       /* BLACKNESS */
    case 0x00FF0062: return 0xFFFFFF;                /* WHITENESS */
    case 0x00AA0029: return dest;                    /* DSTCOPY (no-op) */
    default: return source;
    }
}

/* A blit or stretch from src (NULL for pattern-only operations) to dst, with a colour key where keyed is set. */
static int Blit(void *hdcDest, int x, int y, int w, int h, void *hdcSrc, int sx, int sy, int sw, int sh, unsigned rop,
                int keyed, uint32_t key)
{
    DC *dst = GetDCObject(hdcDest), *src = hdcSrc ? GetDCObject(hdcSrc) : NULL;
    if (!dst || w == 0 || h == 0)
        return dst != NULL;
    int needsSource = rop == 0x00CC0020 || keyed || (rop != 0x00F00021 && rop != 0x005A0049 && rop != 0x00000042 &&
                                                     rop != 0x00FF0062 && rop != 0x00550009 && rop != 0x00AA0029);
    if (needsSource && (!src || src->foreign))
        return 0;
    /* Plain copies and colour-keyed copies go through GDI+ (they keep the clip, the transforms and foreign targets). */
    if (rop == 0x00CC0020 || keyed)
    {
        Drawing d;
        if (!BeginDraw(dst, &d, 0))
            return 0;
        Gp32 source = Acquire(src->s.bitmap);
        void *attributes = NULL;
        if (keyed)
        {
            GdipCreateImageAttributes(&attributes);
            GdipSetImageAttributesColorKeys(attributes, 0, 1, Argb(key), Argb(key));
        }
        GdipSetCompositingMode(d.graphics, keyed ? 0 : 1);
        GdipSetInterpolationMode(d.graphics, dst->s.stretchMode == 4 ? 3 : 5);   /* bilinear for HALFTONE, else nearest */
        GdipSetPixelOffsetMode(d.graphics, 4);
        GdipDrawImageRectRectI(d.graphics, source.image, x, y, w, h, sx + src->s.viewportX, sy + src->s.viewportY, sw, sh, 2,
                               attributes, NULL, NULL);
        if (attributes)
            GdipDisposeImageAttributes(attributes);
        Release(&source, 0);
        EndDraw(&d);
        return 1;
    }
    /* Other raster operations work on the pixels of the destination bitmap. */
    if (dst->foreign)
        return 0;
    Bitmap *db = dst->s.bitmap, *sb = src ? src->s.bitmap : NULL;
    uint32_t pattern = dst->s.brush && !dst->s.brush->pattern ? dst->s.brush->color : 0;
    pattern = (pattern & 0xFF) << 16 | (pattern & 0xFF00) | ((pattern >> 16) & 0xFF);
    int ox = x + dst->s.viewportX, oy = y + dst->s.viewportY;
    for (int j = 0; j < (h < 0 ? -h : h); j++)
        for (int i = 0; i < (w < 0 ? -w : w); i++)
        {
            int dx = ox + i, dy = oy + j;
            if (dx < 0 || dy < 0 || dx >= db->width || dy >= db->height)
                continue;
            uint32_t s = 0;
            if (sb)
            {
                int px = sx + src->s.viewportX + (int)((long long)i * sw / w), py = sy + src->s.viewportY + (int)((long long)j * sh / h);
                if (px < 0 || py < 0 || px >= sb->width || py >= sb->height)
                    continue;
                s = ReadPixel(sb, px, py);
            }
            WritePixel(db, dx, dy, Rop(rop, s, ReadPixel(db, dx, dy), pattern) & 0xFFFFFF);
        }
    return 1;
}

int BitBlt(void *hdcDest, int x, int y, int w, int h, void *hdcSrc, int sx, int sy, unsigned rop)
{
    return Blit(hdcDest, x, y, w, h, hdcSrc, sx, sy, w, h, rop, 0, 0);
}

int StretchBlt(void *hdcDest, int x, int y, int w, int h, void *hdcSrc, int sx, int sy, int sw, int sh, unsigned rop)
{
    return Blit(hdcDest, x, y, w, h, hdcSrc, sx, sy, sw, sh, rop, 0, 0);
}

int GdiTransparentBlt(void *hdcDest, int x, int y, int w, int h, void *hdcSrc, int sx, int sy, int sw, int sh, uint32_t key)
{
    return Blit(hdcDest, x, y, w, h, hdcSrc, sx, sy, sw, sh, 0x00CC0020, 1, key);
}

int TransparentBlt(void *hdcDest, int x, int y, int w, int h, void *hdcSrc, int sx, int sy, int sw, int sh, uint32_t key)
{
    return GdiTransparentBlt(hdcDest, x, y, w, h, hdcSrc, sx, sy, sw, sh, key);
}

/* MaskBlt: where the monochrome mask's pixel is set the foreground operation applies, elsewhere the background one. */
int MaskBlt(void *hdcDest, int x, int y, int w, int h, void *hdcSrc, int sx, int sy, void *hbmMask, int mx, int my, unsigned rop)
{
    Bitmap *mask = (Bitmap *)Lookup(hbmMask, OBJ_BITMAP);
    DC *dst = GetDCObject(hdcDest), *src = GetDCObject(hdcSrc);
    if (!mask)
        return BitBlt(hdcDest, x, y, w, h, hdcSrc, sx, sy, rop & 0x00FFFFFF);
    if (!dst || dst->foreign || !src || src->foreign)
        return 0;
    unsigned fore = (rop & 0x00FFFFFF), back = ((rop >> 8) & 0x00FF0000) | (fore & 0xFFFF);
    Bitmap *db = dst->s.bitmap, *sb = src->s.bitmap;
    for (int j = 0; j < h; j++)
        for (int i = 0; i < w; i++)
        {
            int dx = x + i + dst->s.viewportX, dy = y + j + dst->s.viewportY;
            int px = sx + i + src->s.viewportX, py = sy + j + src->s.viewportY;
            if (dx < 0 || dy < 0 || dx >= db->width || dy >= db->height || px < 0 || py < 0 || px >= sb->width || py >= sb->height)
                continue;
            int set = mx + i < mask->width && my + j < mask->height && ReadPixel(mask, mx + i, my + j) != 0;
            WritePixel(db, dx, dy, Rop(set ? fore : back, ReadPixel(sb, px, py), ReadPixel(db, dx, dy), 0) & 0xFFFFFF);
        }
    return 1;
}

int SetDIBitsToDevice(void *hdc, int x, int y, int w, int h, int sx, int sy, int startScan, int lines, void *bits,
                      const BITMAPINFOHEADER *info, int usage)
{
    if (!info || !bits || !Load())
        return 0;
    Bitmap *b = BitmapFromInfo(info, bits);
    if (!b)
        return 0;
    DC *source = NewDC(b, NULL);
    /* Bottom-up sources count their rows from the bottom, as the call's source origin does. */
    int top = b->bottomUp ? b->height - sy - h : sy;
    int ok = Blit(hdc, x, y, w, h, source->o.handle, sx, top, w, h, 0x00CC0020, 0, 0);
    FreeObject(&source->o);
    FreeObject(&b->o);
    return ok ? lines : 0;
}

/* ---- the screen ---------------------------------------------------------------------------------------------------- */

/* The size of the X display that DISPLAY names (through libX11, loaded when first asked), else 1024 x 768. */
void ScreenSize(int *width, int *height)
{
    static int w, h;
    if (!w)
    {
        w = 1024, h = 768;
        void *x11 = dlopen("libX11.so.6", RTLD_NOW);
        void *(*open)(const char *) = x11 ? (void *(*)(const char *))dlsym(x11, "XOpenDisplay") : NULL;
        int (*dw)(void *, int) = x11 ? (int (*)(void *, int))dlsym(x11, "XDisplayWidth") : NULL;
        int (*dh)(void *, int) = x11 ? (int (*)(void *, int))dlsym(x11, "XDisplayHeight") : NULL;
        int (*ds)(void *) = x11 ? (int (*)(void *))dlsym(x11, "XDefaultScreen") : NULL;
        int (*close)(void *) = x11 ? (int (*)(void *))dlsym(x11, "XCloseDisplay") : NULL;
        void *display = open && getenv("DISPLAY") ? open(NULL) : NULL;
        if (display && dw && dh && ds)
        {
            w = dw(display, ds(display));
            h = dh(display, ds(display));
        }
        if (display && close)
            close(display);
    }
    *width = w;
    *height = h;
}
