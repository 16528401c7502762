/* Stands in for the Windows desktop's user32.dll calls of part 106 (CreateVProTab): FindWindow and ShowWindow, with
   which the wizard hides its console window while its own window is open. This host keeps no windows of its own for
   them to find, so FindWindow finds none (NULL) and ShowWindow, given none, reports it was not visible (FALSE).
   Part 452's VisionView for the PC calls SetForegroundWindow to raise a copy that runs already: Mono's windows are
   not this library's, so it raises none (FALSE). */
#include <stddef.h>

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
