/*
 * Stand-in for the Windows user32.dll functions that the controls of 004 and 010 call, for running
 * under Mono on Linux (Mono loads this library for "user32.dll" through the <dllmap> of
 * GraphicControls.dll.config and CSEnvironment.dll.config). Windows Forms under Mono keeps its own
 * windows, so these functions cannot reach them: the window, scroll-bar, focus, capture and timer
 * calls are accepted and change nothing (a timer set here never fires), device contexts are none,
 * messages answer 0, no other program's window is found, and no key is down. GetCursorPos reads the real pointer position from the X
 * server; ScreenToClient leaves the point as it is.
 */
#include <dlfcn.h>
#include <stddef.h>

typedef struct { int x, y; } POINT;

int SetScrollRange(void *hwnd, int bar, int min, int max, int redraw) { return 1; }
int SetScrollPos(void *hwnd, int bar, int pos, int redraw) { return 0; }
int GetScrollPos(void *hwnd, int bar) { return 0; }
int ShowScrollBar(void *hwnd, int bar, int show) { return 1; }
int EnableScrollBar(void *hwnd, unsigned flags, unsigned arrows) { return 1; }
void *GetFocus(void) { return NULL; }
void *SetFocus(void *hwnd) { return NULL; }
void *GetCapture(void) { return NULL; }
void *SetCapture(void *hwnd) { return NULL; }
int ReleaseCapture(void) { return 1; }
void *GetWindowDC(void *hwnd) { return NULL; }
int ReleaseDC(void *hwnd, void *hdc) { return 0; }
long SendMessage(void *hwnd, unsigned msg, void *wparam, void *lparam) { return 0; }
void *GetDlgItem(void *hwnd, int id) { return NULL; }
unsigned long SetTimer(void *hwnd, unsigned long id, unsigned elapse, void *proc) { return id ? id : 1; }
int KillTimer(void *hwnd, unsigned long id) { return 1; }
short GetKeyState(int key) { return 0; }
int ScreenToClient(void *hwnd, POINT *point) { return 1; }
void *FindWindow(const char *cls, const char *name) { return NULL; }
void *FindWindowEx(void *parent, void *after, const char *cls, const char *name) { return NULL; }
void *GetForegroundWindow(void) { return NULL; }
int SetForegroundWindow(void *hwnd) { return 0; }
int BringWindowToTop(void *hwnd) { return 0; }
int ShowWindow(void *hwnd, int cmd) { return 0; }
int ShowWindowAsync(void *hwnd, int cmd) { return 0; }
int IsIconic(void *hwnd) { return 0; }
int IsWindowVisible(void *hwnd) { return 0; }
int SetActiveWindow(void *hwnd) { return 0; }
int GetWindowText(void *hwnd, void *text, int count) { return 0; }
int GetClassName(void *hwnd, void *text, int count) { return 0; }
int EnumWindows(void *proc, long lparam) { return 1; }

int GetCursorPos(POINT *point)
{
	static void *display;
	static int (*query)(void *, unsigned long, unsigned long *, unsigned long *, int *, int *, int *, int *, unsigned *);
	static unsigned long (*root)(void *);
	unsigned long r, c;
	int x, y, wx, wy;
	unsigned mask;

	if (display == NULL) {
		void *x11 = dlopen("libX11.so.6", RTLD_LAZY);
		void *(*open)(const char *);
		if (x11 == NULL)
			return 0;
		open = (void *(*)(const char *))dlsym(x11, "XOpenDisplay");
		query = dlsym(x11, "XQueryPointer");
		root = (unsigned long (*)(void *))dlsym(x11, "XDefaultRootWindow");
		if (open == NULL || query == NULL || root == NULL || (display = open(NULL)) == NULL)
			return 0;
	}
	if (!query(display, root(display), &r, &c, &x, &y, &wx, &wy, &mask))
		return 0;
	point->x = x;
	point->y = y;
	return 1;
}
