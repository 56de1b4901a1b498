/*
 * Stand-in for the Windows user32.dll functions that the controls of 004 and 010 call, for running
 * under Mono on Linux (Mono loads this library for "user32.dll" through the <dllmap> of
 * GraphicControls.dll.config and CSEnvironment.dll.config). Windows Forms under Mono keeps its own
 * windows, so these functions cannot reach them: the window, scroll-bar, focus, capture and timer
 * calls are accepted and change nothing, device contexts are none, messages answer 0, no other
 * program's window is found, and no key is down. GetCursorPos reads the real pointer position from the X
 * server; ScreenToClient leaves the point as it is. SetTimer with a window posts WM_TIMER to that
 * window every interval until KillTimer, as Windows does: Mono's windows are X windows, and Mono
 * takes a "_SWF_PostMessageAtom" client message sent to one as a message posted to it (the
 * TimerProc form is not supported; the callers pass none).
 */
#include <dlfcn.h>
#include <pthread.h>
#include <stddef.h>
#include <time.h>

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

/* Xlib's client message event (XClientMessageEvent), padded to the size of an XEvent. */
typedef union {
	struct {
		int type;
		unsigned long serial;
		int send_event;
		void *display;
		unsigned long window;
		unsigned long message_type;
		int format;
		long l[5];
	} xclient;
	long pad[24];
} CLIENT_EVENT;

#define CLIENT_MESSAGE 33
#define WM_TIMER 0x0113
#define MAX_TIMERS 256

/* One running timer: the window and id it was set with, its interval and when it is due next. */
static struct { unsigned long hwnd, id; long elapse; struct timespec due; void *proc; } timers[MAX_TIMERS];
static int timerCount;
static pthread_mutex_t timerLock = PTHREAD_MUTEX_INITIALIZER;
static pthread_cond_t timerChanged = PTHREAD_COND_INITIALIZER;
static pthread_t timerThread;
static void *timerDisplay;
static unsigned long postAtom;
static int (*sendEvent)(void *, unsigned long, int, long, void *);
static int (*flush)(void *);

static void add_ms(struct timespec *t, long ms)
{
	t->tv_sec += ms / 1000;
	t->tv_nsec += (ms % 1000) * 1000000L;
	if (t->tv_nsec >= 1000000000L) {
		t->tv_sec++;
		t->tv_nsec -= 1000000000L;
	}
}

static int before(const struct timespec *a, const struct timespec *b)
{
	return a->tv_sec < b->tv_sec || (a->tv_sec == b->tv_sec && a->tv_nsec < b->tv_nsec);
}

/* Posts WM_TIMER for each timer that is due, then sleeps until the next one or a change. */
static void *run_timers(void *unused)
{
	pthread_mutex_lock(&timerLock);
	for (;;) {
		struct timespec now;
		int i, next = -1;
		clock_gettime(CLOCK_REALTIME, &now);
		for (i = 0; i < timerCount; i++) {
			if (!before(&now, &timers[i].due)) {
				CLIENT_EVENT event = { 0 };
				event.xclient.type = CLIENT_MESSAGE;
				event.xclient.window = timers[i].hwnd;
				event.xclient.message_type = postAtom;
				event.xclient.format = 32;
				event.xclient.l[0] = (long)timers[i].hwnd;
				event.xclient.l[1] = WM_TIMER;
				event.xclient.l[2] = (long)timers[i].id;
				event.xclient.l[3] = (long)timers[i].proc;
				sendEvent(timerDisplay, timers[i].hwnd, 0, 0, &event);
				flush(timerDisplay);
				timers[i].due = now;
				add_ms(&timers[i].due, timers[i].elapse);
			}
			if (next < 0 || before(&timers[i].due, &timers[next].due))
				next = i;
		}
		if (next < 0)
			pthread_cond_wait(&timerChanged, &timerLock);
		else {
			struct timespec due = timers[next].due;
			pthread_cond_timedwait(&timerChanged, &timerLock, &due);
		}
	}
	return NULL;
}

/* Opens the timers' own connection to the X server and starts their thread, once. */
static int start_timers(void)
{
	void *x11;
	void *(*open)(const char *);
	unsigned long (*atom)(void *, const char *, int);

	if (timerDisplay != NULL)
		return 1;
	if ((x11 = dlopen("libX11.so.6", RTLD_LAZY)) == NULL)
		return 0;
	open = (void *(*)(const char *))dlsym(x11, "XOpenDisplay");
	atom = (unsigned long (*)(void *, const char *, int))dlsym(x11, "XInternAtom");
	sendEvent = (int (*)(void *, unsigned long, int, long, void *))dlsym(x11, "XSendEvent");
	flush = (int (*)(void *))dlsym(x11, "XFlush");
	if (open == NULL || atom == NULL || sendEvent == NULL || flush == NULL || (timerDisplay = open(NULL)) == NULL)
		return 0;
	postAtom = atom(timerDisplay, "_SWF_PostMessageAtom", 0);
	return pthread_create(&timerThread, NULL, run_timers, NULL) == 0;
}

unsigned long SetTimer(void *hwnd, unsigned long id, unsigned elapse, void *proc)
{
	int i;

	pthread_mutex_lock(&timerLock);
	if (hwnd == NULL || !start_timers()) {
		pthread_mutex_unlock(&timerLock);
		return 0;
	}
	for (i = 0; i < timerCount; i++)
		if (timers[i].hwnd == (unsigned long)hwnd && timers[i].id == id)
			break;
	if (i == MAX_TIMERS) {
		pthread_mutex_unlock(&timerLock);
		return 0;
	}
	if (i == timerCount)
		timerCount++;
	timers[i].hwnd = (unsigned long)hwnd;
	timers[i].id = id;
	timers[i].elapse = elapse;
	timers[i].proc = proc;
	clock_gettime(CLOCK_REALTIME, &timers[i].due);
	add_ms(&timers[i].due, elapse);
	pthread_cond_signal(&timerChanged);
	pthread_mutex_unlock(&timerLock);
	return id ? id : 1;
}

int KillTimer(void *hwnd, unsigned long id)
{
	int i, found = 0;

	pthread_mutex_lock(&timerLock);
	for (i = 0; i < timerCount; i++)
		if (timers[i].hwnd == (unsigned long)hwnd && timers[i].id == id) {
			timers[i] = timers[--timerCount];
			found = 1;
			break;
		}
	pthread_cond_signal(&timerChanged);
	pthread_mutex_unlock(&timerLock);
	return found;
}
