/* Stands in for the Windows graphics device interface gdi32.dll (and msimg32's AlphaBlend) as the display station's
   drawing framework (parts 007/379: TelvarenNativeMethods) calls it. It is PLAIN: it draws nothing.
   - DCs, bitmaps, pens, brushes, fonts and regions are handles that are allocated and freed; a DC remembers what is
     selected into it and set on it (colours, modes, text alignment, viewport and brush origin, world transform, clip
     region, current position, SaveDC/RestoreDC); a handle this library did not give out (one of Mono's
     Graphics.GetHdc()) gets such a DC record too; a DC's own handle is a GDI+ Graphics of a scratch pixel (see NewDC);
   - a DIB section is real pixel memory of the asked size with a copy of its BITMAPINFO (colour table); GetObject of a
     bitmap describes it; SetPixel/GetPixel store and read a pixel of the selected DIB section (8, 16, 24, 32 bits);
   - lines, shapes, text output, fills and blits succeed and draw nothing;
   - text metrics and extents are plain arithmetic from the font's height (no font engine): a character is half the
     height wide; regions are their bounding rectangles.
   user32's DC calls (GetDC, ReleaseDC, FillRect, DrawText) are in user32.c, over GdiGetDC/GdiReleaseDC/GdiDrawText. */
#include <dlfcn.h>
#include <pthread.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

typedef struct { int left, top, right, bottom; } RECT;
typedef struct { int x, y; } POINT;
typedef struct { int cx, cy; } SIZE;
typedef struct { uint32_t biSize; int32_t biWidth, biHeight; uint16_t biPlanes, biBitCount; uint32_t biCompression,
    biSizeImage; int32_t biXPelsPerMeter, biYPelsPerMeter; uint32_t biClrUsed, biClrImportant; } BITMAPINFOHEADER;
typedef struct { BITMAPINFOHEADER h; uint32_t colors[256]; } BITMAPINFO;
typedef struct { int32_t lfHeight, lfWidth, lfEscapement, lfOrientation, lfWeight; uint8_t lfItalic, lfUnderline,
    lfStrikeOut, lfCharSet, lfOutPrecision, lfClipPrecision, lfQuality, lfPitchAndFamily; char lfFaceName[32]; } LOGFONTA;
typedef struct { int tmHeight, tmAscent, tmDescent, tmInternalLeading, tmExternalLeading, tmAveCharWidth, tmMaxCharWidth,
    tmWeight, tmOverhang, tmDigitizedAspectX, tmDigitizedAspectY; uint8_t tmFirstChar, tmLastChar, tmDefaultChar,
    tmBreakChar, tmItalic, tmUnderlined, tmStruckOut, tmPitchAndFamily, tmCharSet; } TEXTMETRICA;
typedef struct { int abcA, abcB, abcC; } ABC;
typedef struct { int32_t bmType, bmWidth, bmHeight, bmWidthBytes; int16_t bmPlanes, bmBitsPixel; void *bmBits; } BITMAP;

enum { DC_ = 1, BITMAP_, PEN_, BRUSH_, FONT_, REGION_ };

typedef struct
{
    void *bitmap, *pen, *brush, *font;
    RECT clip;
    int hasClip, textColor, bkColor, bkMode, textAlign, rop2, stretchMode, graphicsMode, curX, curY, vpX, vpY, brX, brY;
    float xform[6];
} State;

typedef struct
{
    int type, stock, screen, outside;
    void *handle, *image;       /* DC: the handle the caller holds (a Graphics, or an outside handle), its scratch image */
    State s, saved[16];         /* DC */
    int nSaved;
    int width, height, stride;  /* bitmap */
    uint8_t *bits;
    BITMAPINFO info;
    LOGFONTA font;              /* font */
    RECT box;                   /* region */
} Obj;

#define BASE 0x10000000u
#define MAX 65536
static Obj *table[MAX];
static unsigned next = 1;

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;   /* over the tables' slots */

static void *Add(Obj *o)
{
    pthread_mutex_lock(&lock);
    for (unsigned n = 0; n < MAX - 1; n++, next = next % (MAX - 1) + 1)
        if (!table[next])
        {
            table[next] = o;
            pthread_mutex_unlock(&lock);
            return (void *)(uintptr_t)(BASE + next * 4);
        }
    pthread_mutex_unlock(&lock);
    free(o);
    return NULL;
}

static Obj *New(int type)
{
    Obj *o = calloc(1, sizeof *o);
    o->type = type;
    return o;
}

static Obj *Get(void *h, int type)
{
    uintptr_t i = ((uintptr_t)h - BASE) / 4;
    if ((uintptr_t)h < BASE || i >= MAX || (uintptr_t)h % 4 || !table[i])
        return NULL;
    return table[i]->type == type || !type ? table[i] : NULL;
}

void *GetStockObject(int index)
{
    static void *stock[20];
    if (index < 0 || index > 19 || index == 9 || index == 15)
        return NULL;
    if (!stock[index])
    {
        Obj *o = New(index <= 5 || index == 18 ? BRUSH_ : index <= 8 || index == 19 ? PEN_ : FONT_);
        o->stock = 1;
        o->font.lfHeight = 16;
        stock[index] = Add(o);
    }
    return stock[index];
}

static void *NewBitmap(const BITMAPINFOHEADER *h, int colors, void **bits);

static void Reset(State *s)
{
    static void *defaultBitmap;   /* a memory DC's first bitmap: 1 x 1, monochrome */
    if (!defaultBitmap)
    {
        BITMAPINFOHEADER h = {sizeof h, 1, 1, 1, 1};
        Get(defaultBitmap = NewBitmap(&h, 0, NULL), 0)->stock = 1;
    }
    memset(s, 0, sizeof *s);
    s->bitmap = defaultBitmap;
    s->pen = GetStockObject(7);
    s->brush = GetStockObject(0);
    s->font = GetStockObject(13);
    s->bkColor = 0xFFFFFF;
    s->bkMode = 2;
    s->rop2 = 13;
    s->stretchMode = s->graphicsMode = 1;
    s->xform[0] = s->xform[3] = 1;
}

/* Under Mono an HDC is a GDI+ Graphics (Graphics.GetHdc hands one out, Graphics.FromHdc takes one): so that the
   framework's Graphics.FromHdc accepts this library's DCs, a DC's handle is a Graphics of a 1 x 1 scratch bitmap, made
   through the public calls of Mono's libgdiplus; what is drawn through it lands in that scratch pixel. */
static int (*gdipBitmap)(int, int, int, int, void *, void **), (*gdipGraphics)(void *, void **), (*gdipDelete)(void *),
    (*gdipDispose)(void *);

static void *ScratchGraphics(void **image)
{
    static int loaded;
    void *g = NULL, *lib;
    if (!loaded++ && ((lib = dlopen("libgdiplus.so.0", RTLD_NOW)) || (lib = dlopen("libgdiplus.so", RTLD_NOW))))
    {
        struct { uint32_t version; void *callback; int noThread, noCodecs; } input = {1, NULL, 0, 0};
        uintptr_t token;
        int (*startup)(uintptr_t *, const void *, void *) = (int (*)(uintptr_t *, const void *, void *))dlsym(lib, "GdiplusStartup");
        *(void **)&gdipBitmap = dlsym(lib, "GdipCreateBitmapFromScan0");
        *(void **)&gdipGraphics = dlsym(lib, "GdipGetImageGraphicsContext");
        *(void **)&gdipDelete = dlsym(lib, "GdipDeleteGraphics");
        *(void **)&gdipDispose = dlsym(lib, "GdipDisposeImage");
        if (startup)
            startup(&token, &input, NULL);
    }
    if (gdipBitmap && gdipGraphics && gdipDelete && gdipDispose && !gdipBitmap(1, 1, 4, 0x22009, NULL, image)
        && gdipGraphics(*image, &g))
        gdipDispose(*image), g = NULL;
    return g;
}

#define MAXDC 4096
static Obj *dcs[MAXDC];

static Obj *NewDC(void *outside, int screen)
{
    Obj *o = New(DC_);
    o->screen = screen;
    o->outside = outside != NULL;
    o->handle = outside ? outside : ScratchGraphics(&o->image);
    if (!o->handle)
        o->handle = malloc(1);   /* no libgdiplus: a handle of its own */
    Reset(&o->s);
    pthread_mutex_lock(&lock);
    for (int i = 0; i < MAXDC; i++)
        if (!dcs[i] || (i == MAXDC - 1 && dcs[i]->outside))   /* full: the last outside one's record goes */
        {
            free(dcs[i]);
            dcs[i] = o;
            break;
        }
    pthread_mutex_unlock(&lock);
    return o;
}

/* The DC of a handle: one of this library's, or the record that stands for an outside one (made at its first use). */
static Obj *DC(void *h)
{
    for (int i = 0; h && i < MAXDC; i++)
        if (dcs[i] && dcs[i]->handle == h)
            return dcs[i];
    return h && !Get(h, 0) ? NewDC(h, 1) : NULL;
}

void *CreateCompatibleDC(void *hdc) { Obj *o = NewDC(NULL, 0); return o ? o->handle : NULL; }
void *GdiGetDC(void) { Obj *o = NewDC(NULL, 1); return o ? o->handle : NULL; }

int DeleteDC(void *hdc)
{
    Obj *o = NULL;
    pthread_mutex_lock(&lock);
    for (int i = 0; hdc && i < MAXDC && !o; i++)
        if (dcs[i] && dcs[i]->handle == hdc)
            o = dcs[i], dcs[i] = NULL;
    pthread_mutex_unlock(&lock);
    if (o && o->image)
        gdipDelete(hdc), gdipDispose(o->image);
    else if (o && !o->outside)
        free(hdc);
    free(o);
    return o != NULL;
}

int GdiReleaseDC(void *hdc)
{
    Obj *o = DC(hdc);
    return o && o->screen && !o->outside ? DeleteDC(hdc) : 0;
}

int DeleteObject(void *h)
{
    Obj *o = Get(h, 0);
    if (!o || o->type == DC_)
        return 0;
    if (o->stock)
        return 1;
    pthread_mutex_lock(&lock);
    table[((uintptr_t)h - BASE) / 4] = NULL;
    pthread_mutex_unlock(&lock);
    free(o->bits);
    free(o);
    return 1;
}

void *SelectObject(void *hdc, void *h)
{
    Obj *dc = DC(hdc), *o = Get(h, 0);
    void **slot = !dc || !o ? NULL : o->type == BITMAP_ ? &dc->s.bitmap : o->type == PEN_ ? &dc->s.pen
                : o->type == BRUSH_ ? &dc->s.brush : o->type == FONT_ ? &dc->s.font : NULL;
    if (dc && o && o->type == REGION_)
    {
        dc->s.clip = o->box;
        dc->s.hasClip = 1;
        return (void *)(intptr_t)(o->box.right > o->box.left && o->box.bottom > o->box.top ? 2 : 1);
    }
    if (!slot)
        return NULL;
    void *old = *slot;
    *slot = h;
    return old;
}

int SaveDC(void *hdc)
{
    Obj *dc = DC(hdc);
    if (!dc || dc->nSaved >= 16)
        return 0;
    dc->saved[dc->nSaved++] = dc->s;
    return dc->nSaved;
}

int RestoreDC(void *hdc, int level)
{
    Obj *dc = DC(hdc);
    int target = !dc ? -1 : level < 0 ? dc->nSaved + level : level - 1;
    if (!dc || target < 0 || target >= dc->nSaved)
        return 0;
    dc->s = dc->saved[target];
    dc->nSaved = target;
    return 1;
}

#define SET(name, field) int name(void *hdc, int v) { Obj *dc = DC(hdc); if (!dc) return -1; int old = dc->s.field; dc->s.field = v; return old; }
SET(SetTextColor, textColor)
SET(SetBkColor, bkColor)
SET(SetBkMode, bkMode)
SET(SetROP2, rop2)
SET(SetStretchBltMode, stretchMode)
SET(SetGraphicsMode, graphicsMode)
SET(SetTextAlign, textAlign)

int GetTextAlign(void *hdc) { Obj *dc = DC(hdc); return dc ? dc->s.textAlign : -1; }

static int Move(int *x, int *y, int nx, int ny, POINT *old)
{
    if (old)
        old->x = *x, old->y = *y;
    *x = nx, *y = ny;
    return 1;
}

int SetViewportOrgEx(void *hdc, int x, int y, POINT *old) { Obj *dc = DC(hdc); return dc && Move(&dc->s.vpX, &dc->s.vpY, x, y, old); }
void *SetBrushOrgEx(void *hdc, int x, int y, POINT *old) { Obj *dc = DC(hdc); return dc && Move(&dc->s.brX, &dc->s.brY, x, y, old) ? (void *)1 : NULL; }
int MoveToEx(void *hdc, int x, int y, POINT *old) { Obj *dc = DC(hdc); return dc && Move(&dc->s.curX, &dc->s.curY, x, y, old); }
int LineTo(void *hdc, int x, int y) { Obj *dc = DC(hdc); return dc && Move(&dc->s.curX, &dc->s.curY, x, y, NULL); }

int SetWorldTransform(void *hdc, const float *x)
{
    Obj *dc = DC(hdc);
    if (!dc || !x || dc->s.graphicsMode != 2)
        return 0;
    memcpy(dc->s.xform, x, sizeof dc->s.xform);
    return 1;
}

int GetWorldTransform(void *hdc, float *x)
{
    Obj *dc = DC(hdc);
    if (!dc || !x)
        return 0;
    memcpy(x, dc->s.xform, sizeof dc->s.xform);
    return 1;
}

/* The size of the X display that DISPLAY names (through libX11, loaded when first asked), else 1024 x 768. */
void ScreenSize(int *width, int *height)
{
    static int w, h;
    if (!w)
    {
        void *x = dlopen("libX11.so.6", RTLD_NOW), *d = NULL;
        void *(*open)(const char *) = x ? (void *(*)(const char *))dlsym(x, "XOpenDisplay") : NULL;
        int (*size)(void *, int) = x ? (int (*)(void *, int))dlsym(x, "XDisplayWidth") : NULL;
        int (*size2)(void *, int) = x ? (int (*)(void *, int))dlsym(x, "XDisplayHeight") : NULL;
        int (*close)(void *) = x ? (int (*)(void *))dlsym(x, "XCloseDisplay") : NULL;
        w = 1024, h = 768;
        if (open && size && size2 && close && getenv("DISPLAY") && (d = open(NULL)))
            w = size(d, 0), h = size2(d, 0), close(d);
    }
    *width = w;
    *height = h;
}

int GetDeviceCaps(void *hdc, int index)
{
    int w, h;   /* a memory DC's too are the screen's */
    ScreenSize(&w, &h);
    switch (index)
    {
    case 4: return w * 254 / 960;   /* HORZSIZE, mm at 96 dpi */
    case 6: return h * 254 / 960;
    case 8: return w;               /* HORZRES */
    case 10: return h;
    case 12: return 32;             /* BITSPIXEL */
    case 14: return 1;              /* PLANES */
    case 24: return -1;             /* NUMCOLORS */
    case 38: return 0x0A09;         /* RASTERCAPS: BITBLT, BITMAP64, DI_BITMAP, STRETCHBLT */
    case 88: case 90: return 96;    /* LOGPIXELSX/Y */
    case 116: return 60;            /* VREFRESH */
    default: return 0;
    }
}

/* ---- bitmaps ---- */

static void *NewBitmap(const BITMAPINFOHEADER *h, int colors, void **bits)
{
    int bpp = h->biBitCount, height = h->biHeight < 0 ? -h->biHeight : h->biHeight;
    if (h->biWidth <= 0 || !height || (bpp != 1 && bpp != 4 && bpp != 8 && bpp != 16 && bpp != 24 && bpp != 32))
        return NULL;
    Obj *o = New(BITMAP_);
    o->info.h = *h;
    o->info.h.biSize = sizeof o->info.h;
    int n = h->biClrUsed ? (int)h->biClrUsed : bpp <= 8 ? 1 << bpp : h->biCompression == 3 ? 3 : 0;
    if (colors && n <= 256)
        memcpy(o->info.colors, (const char *)h + h->biSize, n * 4);
    o->width = h->biWidth;
    o->height = height;
    o->stride = (o->width * bpp + 31) / 32 * 4;
    o->bits = calloc((size_t)o->stride * height, 1);
    if (bits)
        *bits = o->bits;
    return Add(o);
}

void *CreateDIBSection(void *hdc, const BITMAPINFOHEADER *info, int usage, void **bits, void *section, int offset)
{
    return info ? NewBitmap(info, 1, bits) : NULL;
}

void *CreateCompatibleBitmap(void *hdc, int width, int height)
{
    BITMAPINFOHEADER h = {sizeof h, width, -height, 1, 32};
    return NewBitmap(&h, 0, NULL);
}

int GetObject(void *handle, int size, void *out)
{
    Obj *o = Get(handle, 0);
    BITMAP bm;
    const void *from = o && o->type == BITMAP_ ? (const void *)&bm : o && o->type == FONT_ ? (const void *)&o->font : NULL;
    int n = from == &bm ? (int)sizeof bm : from ? (int)sizeof o->font : 0;
    if (from == &bm)
        bm = (BITMAP){0, o->width, o->height, o->stride, 1, (int16_t)o->info.h.biBitCount, o->bits};
    if (out && from)
        memcpy(out, from, size < n ? size : n);
    return n;
}

static int ColorTable(void *hdc, int start, int count, uint32_t *colors, int set)
{
    Obj *dc = DC(hdc), *b = dc ? Get(dc->s.bitmap, BITMAP_) : NULL;
    int n = 0;
    if (!b || b->info.h.biBitCount > 8 || !colors)
        return 0;
    for (; start + n < (1 << b->info.h.biBitCount) && n < count; n++)
        set ? (b->info.colors[start + n] = colors[n]) : (colors[n] = b->info.colors[start + n]);
    return n;
}

int GetDIBColorTable(void *hdc, int start, int count, uint32_t *colors) { return ColorTable(hdc, start, count, colors, 0); }
int SetDIBColorTable(void *hdc, int start, int count, uint32_t *colors) { return ColorTable(hdc, start, count, colors, 1); }

/* The selected DIB section's pixel at (x, y) of the viewport, NULL outside it or for fewer than 8 bits a pixel. */
static uint8_t *Pixel(void *hdc, int x, int y, Obj **bitmap)
{
    Obj *dc = DC(hdc), *b = dc ? Get(dc->s.bitmap, BITMAP_) : NULL;
    x += dc ? dc->s.vpX : 0, y += dc ? dc->s.vpY : 0;
    if (!b || x < 0 || y < 0 || x >= b->width || y >= b->height || b->info.h.biBitCount < 8)
        return NULL;
    *bitmap = b;
    return b->bits + (size_t)(b->info.h.biHeight > 0 ? b->height - 1 - y : y) * b->stride + x * b->info.h.biBitCount / 8;
}

static int Is565(Obj *b) { return b->info.h.biCompression == 3 && b->info.colors[1] == 0x7E0; }

int GetPixel(void *hdc, int x, int y)
{
    Obj *b;
    uint8_t *p = Pixel(hdc, x, y, &b);
    uint32_t c, r, g, bl;
    if (!p)
        return -1;
    switch (b->info.h.biBitCount)
    {
    case 8: c = b->info.colors[*p]; break;
    case 16:   /* 5-6-5 where the masks say so, else 5-5-5; each field widened to 8 bits */
        c = *(uint16_t *)p;
        if (Is565(b))
            r = c >> 11, g = (c >> 5) & 63, g = g << 2 | g >> 4;
        else
            r = (c >> 10) & 31, g = (c >> 5) & 31, g = g << 3 | g >> 2;
        bl = c & 31;
        c = (r << 3 | r >> 2) << 16 | g << 8 | (bl << 3 | bl >> 2);
        break;
    default: c = p[2] << 16 | p[1] << 8 | p[0]; break;
    }
    return (int)((c & 0xFF) << 16 | (c & 0xFF00) | ((c >> 16) & 0xFF));   /* a COLORREF: 0x00BBGGRR */
}

int SetPixel(void *hdc, int x, int y, int color)
{
    Obj *b;
    uint8_t *p = Pixel(hdc, x, y, &b);
    uint32_t r = color & 0xFF, g = (color >> 8) & 0xFF, bl = (color >> 16) & 0xFF, best = 0, d, bestD = ~0u;
    if (!p)
        return DC(hdc) ? color : -1;   /* a window's or a 1/4-bit bitmap's pixel: drawn nowhere */
    switch (b->info.h.biBitCount)
    {
    case 8:
        for (int i = 0; i < 256; i++)
        {
            uint32_t c = b->info.colors[i];
            int dr = (int)((c >> 16) & 0xFF) - (int)r, dg = (int)((c >> 8) & 0xFF) - (int)g, db = (int)(c & 0xFF) - (int)bl;
            if ((d = dr * dr + dg * dg + db * db) < bestD)
                bestD = d, best = i;
        }
        *p = (uint8_t)best;
        break;
    case 16: *(uint16_t *)p = Is565(b) ? (r >> 3) << 11 | (g >> 2) << 5 | bl >> 3 : (r >> 3) << 10 | (g >> 3) << 5 | bl >> 3; break;
    case 32: p[3] = 0; /* fall through */
    default: p[0] = bl, p[1] = g, p[2] = r; break;
    }
    return GetPixel(hdc, x, y);
}

/* ---- pens, brushes, fonts ---- */

static void *Plain(int type) { return Add(New(type)); }
void *CreatePen(int style, int width, int color) { return Plain(PEN_); }
void *ExtCreatePen(int style, int width, const void *brush, int count, const int *dashes) { return Plain(PEN_); }
void *CreateSolidBrush(int color) { return Plain(BRUSH_); }
void *CreatePatternBrush(void *hbmp) { return Get(hbmp, BITMAP_) ? Plain(BRUSH_) : NULL; }

void *CreateFontIndirect(const LOGFONTA *lf)
{
    if (!lf)
        return NULL;
    Obj *o = New(FONT_);
    o->font = *lf;
    return Add(o);
}

/* No font engine: the data is taken and no face is added to any. */
void *AddFontMemResourceEx(const void *data, uint32_t size, void *reserved, uint32_t *count)
{
    static intptr_t serial;
    if (!data || !size)
        return NULL;
    if (count)
        *count = 1;
    return (void *)++serial;
}

/* The selected font's cell height in pixels (its height either way round; 16 where it gives none). */
static int Height(Obj *dc)
{
    Obj *f = dc ? Get(dc->s.font, FONT_) : NULL;
    int h = f ? abs(f->font.lfHeight) : 0;
    return h ? h : 16;
}

static int Chars(const char *text, int count)   /* UTF-8 characters, at most count */
{
    int n = 0;
    for (const unsigned char *s = (const unsigned char *)(text ? text : ""); *s && (count < 0 || n < count); s++)
        n += (*s & 0xC0) != 0x80;
    return n;
}

int GetTextMetrics(void *hdc, TEXTMETRICA *tm)
{
    Obj *dc = DC(hdc), *f = dc ? Get(dc->s.font, FONT_) : NULL;
    if (!dc || !tm)
        return 0;
    int h = Height(dc);
    memset(tm, 0, sizeof *tm);
    tm->tmHeight = h;
    tm->tmAscent = h - h / 5;
    tm->tmDescent = h / 5;
    tm->tmAveCharWidth = h / 2 > 0 ? h / 2 : 1;
    tm->tmMaxCharWidth = h;
    tm->tmWeight = f && f->font.lfWeight ? f->font.lfWeight : 400;
    tm->tmDigitizedAspectX = tm->tmDigitizedAspectY = 96;
    tm->tmFirstChar = 32, tm->tmLastChar = 255, tm->tmDefaultChar = '?', tm->tmBreakChar = ' ';
    if (f)
        tm->tmItalic = f->font.lfItalic, tm->tmUnderlined = f->font.lfUnderline, tm->tmStruckOut = f->font.lfStrikeOut,
        tm->tmPitchAndFamily = f->font.lfPitchAndFamily, tm->tmCharSet = f->font.lfCharSet;
    return 1;
}

int GetCharABCWidths(void *hdc, int first, int last, ABC *abc)
{
    Obj *dc = DC(hdc);
    if (!dc || !abc || last < first)
        return 0;
    for (int c = first; c <= last; c++)
        abc[c - first] = (ABC){0, Height(dc) / 2 > 0 ? Height(dc) / 2 : 1, 0};
    return 1;
}

int GetTextExtentExPoint(void *hdc, const char *text, int count, int maxExtent, int *fit, int *dx, SIZE *size)
{
    Obj *dc = DC(hdc);
    if (!dc || !size)
        return 0;
    int n = Chars(text, count), w = Height(dc) / 2 > 0 ? Height(dc) / 2 : 1;
    for (int i = 0; dx && i < n; i++)
        dx[i] = (i + 1) * w;
    if (fit)
        *fit = maxExtent / w < n ? maxExtent / w : n;
    size->cx = n * w;
    size->cy = Height(dc);
    return 1;
}

int GetTextExtentPoint32(void *hdc, const char *text, int count, SIZE *size)
{
    return GetTextExtentExPoint(hdc, text, count, 0, NULL, NULL, size);
}

/* DrawText of user32: draws nothing; its height is that of its lines, DT_CALCRECT (0x400) sets the rectangle to it. */
int GdiDrawText(void *hdc, const char *text, int count, RECT *rect, unsigned format)
{
    Obj *dc = DC(hdc);
    if (!dc || !rect)
        return 0;
    int lines = 1, width = 0, line = 0, w = Height(dc) / 2 > 0 ? Height(dc) / 2 : 1;
    for (const unsigned char *s = (const unsigned char *)(text ? text : ""); *s && (count < 0 || s - (const unsigned char *)text < count); s++)
        if (*s == '\n' && !(format & 0x20))   /* not DT_SINGLELINE */
            lines++, line = 0;
        else if ((*s & 0xC0) != 0x80 && (line += w) > width)
            width = line;
    if (format & 0x400)
        rect->right = rect->left + width, rect->bottom = rect->top + lines * Height(dc);
    return lines * Height(dc);
}

/* ---- regions: their bounding rectangles ---- */

static void *Region(int l, int t, int r, int b)
{
    Obj *o = New(REGION_);
    o->box = r > l && b > t ? (RECT){l, t, r, b} : (RECT){0, 0, 0, 0};
    return Add(o);
}

static int Kind(RECT *r) { return r->right > r->left && r->bottom > r->top ? 2 : 1; }   /* SIMPLEREGION, NULLREGION */

void *CreateRectRgn(int l, int t, int r, int b) { return Region(l < r ? l : r, t < b ? t : b, l < r ? r : l, t < b ? b : t); }

void *CreatePolygonRgn(const POINT *p, int count, int mode)
{
    if (!p || count < 3)
        return NULL;
    RECT r = {p[0].x, p[0].y, p[0].x, p[0].y};
    for (int i = 1; i < count; i++)
        r = (RECT){p[i].x < r.left ? p[i].x : r.left, p[i].y < r.top ? p[i].y : r.top,
                   p[i].x > r.right ? p[i].x : r.right, p[i].y > r.bottom ? p[i].y : r.bottom};
    return Region(r.left, r.top, r.right, r.bottom);
}

int CombineRgn(void *dest, void *src1, void *src2, int mode)
{
    Obj *d = Get(dest, REGION_), *a = Get(src1, REGION_), *b = Get(src2, REGION_);
    if (!d || !a || (mode != 5 && !b))
        return 0;
    RECT x = a->box, y = mode != 5 ? b->box : x;
    if (mode == 1)   /* RGN_AND */
        x = (RECT){x.left > y.left ? x.left : y.left, x.top > y.top ? x.top : y.top,
                   x.right < y.right ? x.right : y.right, x.bottom < y.bottom ? x.bottom : y.bottom};
    else if ((mode == 2 || mode == 3) && Kind(&y) == 2)   /* RGN_OR, RGN_XOR */
        x = Kind(&x) == 1 ? y : (RECT){x.left < y.left ? x.left : y.left, x.top < y.top ? x.top : y.top,
                   x.right > y.right ? x.right : y.right, x.bottom > y.bottom ? x.bottom : y.bottom};
    d->box = Kind(&x) == 2 ? x : (RECT){0, 0, 0, 0};   /* RGN_DIFF, RGN_COPY: the first's box */
    return Kind(&d->box);
}

int GetRgnBox(void *hrgn, RECT *rect)
{
    Obj *r = Get(hrgn, REGION_);
    if (!r || !rect)
        return 0;
    *rect = r->box;
    return Kind(&r->box);
}

int SelectClipRgn(void *hdc, void *hrgn)
{
    Obj *dc = DC(hdc), *r = Get(hrgn, REGION_);
    if (!dc)
        return 0;
    dc->s.hasClip = r != NULL;
    if (r)
        dc->s.clip = r->box;
    return r ? Kind(&r->box) : 2;
}

/* ---- drawing: succeeds on a DC and draws nothing ---- */

static int Ok(void *hdc) { return DC(hdc) != NULL; }
int Ellipse(void *hdc, int l, int t, int r, int b) { return Ok(hdc); }
int RoundRect(void *hdc, int l, int t, int r, int b, int w, int h) { return Ok(hdc); }
int Arc(void *hdc, int l, int t, int r, int b, int xs, int ys, int xe, int ye) { return Ok(hdc); }
int AngleArc(void *hdc, int x, int y, int radius, float start, float sweep) { return Ok(hdc); }
int Polyline(void *hdc, const POINT *p, int count) { return Ok(hdc) && p; }
int Polygon(void *hdc, const POINT *p, int count) { return Ok(hdc) && p; }
int GdiFillRect(void *hdc, const RECT *rect, void *brush) { return Ok(hdc) && rect && Get(brush, BRUSH_); }
int ExtTextOut(void *hdc, int x, int y, unsigned options, const RECT *rect, const char *text, int count, const int *dx) { return Ok(hdc); }
int BitBlt(void *d, int x, int y, int w, int h, void *s, int sx, int sy, unsigned rop) { return Ok(d) && (!s || Ok(s)); }
int StretchBlt(void *d, int x, int y, int w, int h, void *s, int sx, int sy, int sw, int sh, unsigned rop) { return Ok(d) && Ok(s); }
int GdiTransparentBlt(void *d, int x, int y, int w, int h, void *s, int sx, int sy, int sw, int sh, int key) { return Ok(d) && Ok(s); }
int MaskBlt(void *d, int x, int y, int w, int h, void *s, int sx, int sy, void *mask, int mx, int my, unsigned rop) { return Ok(d) && (!s || Ok(s)); }
int AlphaBlend(void *d, int x, int y, int w, int h, void *s, int sx, int sy, int sw, int sh, uint32_t blend) { return Ok(d) && Ok(s); }

int SetDIBitsToDevice(void *hdc, int x, int y, int w, int h, int sx, int sy, int start, int lines, const void *bits,
                      const BITMAPINFOHEADER *info, int usage)
{
    return Ok(hdc) && bits && info ? lines : 0;
}
