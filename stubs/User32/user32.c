/* Stand-in for the Windows window manager (user32.dll), which Mono on Linux doesn't have: the window functions the
   code calls to find a window by its title and bring it to the front. There are no Windows windows here, so no window
   is found and none is brought to the front; the calls return as Windows does for an unknown window. */
#include <stddef.h>

void *FindWindowW(const void *className, const void *windowName) { return NULL; }
void *FindWindowExW(void *parent, void *childAfter, const void *className, const void *windowName) { return NULL; }
int ShowWindow(void *window, int command) { return 0; }
int SetForegroundWindow(void *window) { return 0; }
