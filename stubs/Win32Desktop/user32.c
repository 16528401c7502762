/* Stands in for the Windows desktop's user32.dll calls of part 106 (CreateVProTab): FindWindow and ShowWindow, with
   which the wizard hides its console window while its own window is open. This host keeps no windows of its own for
   them to find, so FindWindow finds none (NULL) and ShowWindow, given none, reports it was not visible (FALSE).
   Part 452's VisionView for the PC calls SetForegroundWindow to raise a copy that runs already: Mono's windows are
   not this library's, so it raises none (FALSE).
   For the display station's drawing framework (parts 007/379) also the DC calls, over the plain gdi32 stand-in
   (libgdi32.so, which draws nothing): GetDC (a DC of the screen) and ReleaseDC, FillRect (draws nothing), DrawText
   (draws nothing; measures with the font's height); the desktop window and its rectangles (the screen, the X
   display's size); the keyboard state (no key is down: Mono reads the keyboard itself); SetWindowRgn takes the region
   over (Mono's windows are not shaped by it).
   Part 023 (WaferID's ControlParentFix) reads and sets a window's extended style with GetWindowLong/SetWindowLong:
   each window's long values are kept in a small table by handle and index (a value never set reads 0); Mono's
   windows are not styled by them.
   Part 243's explorer window joins the clipboard viewers' chain (SetClipboardViewer, ChangeClipboardChain), asks for
   the focused window (GetFocus), sends it messages (SendMessage) and walks a window's children (EnumChildWindows):
   this host keeps no clipboard viewers and no windows of its own (Mono's windows are not this library's), so the
   chain has no next viewer (NULL), no window has the focus (NULL), a message to none is answered 0 and no child is
   enumerated.
   Part 243's dialogs and part 140's record panel free the icon handles that they made from bitmaps (DestroyIcon):
   under Mono such a handle is not a Windows icon of this library, so nothing is freed here (TRUE). */
#include <stddef.h>
#include <stdlib.h>
#include <pthread.h>

typedef struct { int left, top, right, bottom; } RECT;

void *GdiGetDC(void);
int GdiReleaseDC(void *hdc);
int GdiFillRect(void *hdc, const RECT *rect, void *hbrush);
int GdiDrawText(void *hdc, const char *text, int count, RECT *rect, unsigned format);
int DeleteObject(void *handle);
void ScreenSize(int *width, int *height);

void *FindWindow(const char *lpClassName, const char *lpWindowName)
{
    return NULL;
}

int ShowWindow(void *hWnd, int nCmdShow)
{
    return 0;
}

int SetForegroundWindow(void *hWnd)
{
    return 0;
}

#define DESKTOP ((void *)0x10010)

void *GetDC(void *hWnd)
{
    return GdiGetDC();
}

int ReleaseDC(void *hWnd, void *hdc)
{
    return GdiReleaseDC(hdc);
}

int FillRect(void *hdc, const RECT *rect, void *hbrush)
{
    return GdiFillRect(hdc, rect, hbrush);
}

int DrawText(void *hdc, const char *text, int count, RECT *rect, unsigned format)
{
    return GdiDrawText(hdc, text, count, rect, format);
}

void *GetDesktopWindow(void)
{
    return DESKTOP;
}

static int ScreenRect(void *hWnd, RECT *rect)
{
    int width, height;
    if (hWnd != DESKTOP || !rect)
        return 0;
    ScreenSize(&width, &height);
    rect->left = rect->top = 0;
    rect->right = width;
    rect->bottom = height;
    return 1;
}

int GetWindowRect(void *hWnd, RECT *rect)
{
    return ScreenRect(hWnd, rect);
}

int GetClientRect(void *hWnd, RECT *rect)
{
    return ScreenRect(hWnd, rect);
}

int SetWindowRgn(void *hWnd, void *hRgn, int redraw)
{
    if (hRgn)
        DeleteObject(hRgn);
    return 1;
}

short GetAsyncKeyState(int key)
{
    return 0;
}

short GetKeyState(int key)
{
    return 0;
}

typedef struct { void *hWnd; int index; int value; } WindowLong;

static WindowLong *longs;
static int longCount, longSpace;
static pthread_mutex_t longLock = PTHREAD_MUTEX_INITIALIZER;

static WindowLong *FindLong(void *hWnd, int index, int add)
{
    for (int i = 0; i < longCount; i++)
        if (longs[i].hWnd == hWnd && longs[i].index == index)
            return &longs[i];
    if (!add)
        return NULL;
    if (longCount == longSpace)
    {
        WindowLong *more = realloc(longs, (longSpace ? longSpace * 2 : 64) * sizeof *longs);
        if (!more)
            return NULL;
        longs = more;
        longSpace = longSpace ? longSpace * 2 : 64;
    }
    longs[longCount] = (WindowLong){ hWnd, index, 0 };
    return &longs[longCount++];
}

int GetWindowLong(void *hWnd, int index)
{
    pthread_mutex_lock(&longLock);
    WindowLong *entry = FindLong(hWnd, index, 0);
    int value = entry ? entry->value : 0;
    pthread_mutex_unlock(&longLock);
    return value;
}

/* Gives the value before (0 if none was set), as the desktop's does. */
int SetWindowLong(void *hWnd, int index, int value)
{
    pthread_mutex_lock(&longLock);
    WindowLong *entry = FindLong(hWnd, index, 1);
    int old = 0;
    if (entry)
    {
        old = entry->value;
        entry->value = value;
    }
    pthread_mutex_unlock(&longLock);
    return old;
}

void *SetClipboardViewer(void *hWndNewViewer)
{
    return NULL;
}

int ChangeClipboardChain(void *hWndRemove, void *hWndNewNext)
{
    return 0;
}

void *GetFocus(void)
{
    return NULL;
}

void *SendMessage(void *hWnd, unsigned msg, void *wParam, void *lParam)
{
    return NULL;
}

void *SendMessageW(void *hWnd, unsigned msg, void *wParam, void *lParam)
{
    return NULL;
}

int EnumChildWindows(void *hWndParent, void *lpEnumFunc, void *lParam)
{
    return 0;
}

int DestroyIcon(void *hIcon)
{
    return 1;
}
