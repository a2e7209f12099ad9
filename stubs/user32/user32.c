/*
 * Stand-in for the Windows user32.dll and gdi32.dll calls Gateway.exe makes (see Gateway.cs):
 * RegisterWindowMessage, PostMessage, GetDesktopWindow, GetDC (user32) and GetDeviceCaps (gdi32).
 * Built by gcc from the Gateway build into bin/libdasuser32.so and mapped to those dll names
 * by the <dllmap> entries in Gateway.exe.config.
 *
 * - RegisterWindowMessage gives every process the same message id (0xC000-0xFFFF) for the
 *   same string, as the Windows atom table does.
 * - PostMessage to HWND_BROADCAST sends the message to every window on the X display as the
 *   ClientMessage Mono's Windows Forms driver uses for posted messages (_SWF_PostMessageAtom),
 *   so a running Gateway's WndProc receives it. PostMessage to one window sends it to that one.
 * - GetDesktopWindow/GetDC name the X root window; GetDeviceCaps(LOGPIXELSX/LOGPIXELSY)
 *   gives the display's resolution in dots per inch, computed from its size in pixels and
 *   millimetres (96 when no display can be opened).
 * libX11 is loaded at run time, so building needs only gcc.
 */
#include <dlfcn.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

typedef void Display;
typedef unsigned long XID;

/* Xlib's XClientMessageEvent, inside the XEvent union (24 longs). */
typedef struct {
    int type;
    unsigned long serial;
    int send_event;
    Display *display;
    XID window;
    XID message_type;
    int format;
    long l[5];
} ClientMessageEvent;

typedef union {
    ClientMessageEvent xclient;
    long pad[24];
} Event;

#define CLIENT_MESSAGE 33
#define HWND_BROADCAST 0xffff
#define LOGPIXELSX 88
#define LOGPIXELSY 90

static struct {
    int loaded;
    Display *(*OpenDisplay)(const char *);
    int (*CloseDisplay)(Display *);
    int (*DefaultScreen)(Display *);
    XID (*DefaultRootWindow)(Display *);
    int (*QueryTree)(Display *, XID, XID *, XID *, XID **, unsigned int *);
    XID (*InternAtom)(Display *, const char *, int);
    int (*SendEvent)(Display *, XID, int, long, Event *);
    int (*Flush)(Display *);
    int (*Free)(void *);
    int (*DisplayWidth)(Display *, int);
    int (*DisplayHeight)(Display *, int);
    int (*DisplayWidthMM)(Display *, int);
    int (*DisplayHeightMM)(Display *, int);
} x;

static int load_x11(void)
{
    if (!x.loaded) {
        void *lib = dlopen("libX11.so.6", RTLD_NOW | RTLD_GLOBAL);
        x.loaded = -1;
        if (lib) {
            x.OpenDisplay = dlsym(lib, "XOpenDisplay");
            x.CloseDisplay = dlsym(lib, "XCloseDisplay");
            x.DefaultScreen = dlsym(lib, "XDefaultScreen");
            x.DefaultRootWindow = dlsym(lib, "XDefaultRootWindow");
            x.QueryTree = dlsym(lib, "XQueryTree");
            x.InternAtom = dlsym(lib, "XInternAtom");
            x.SendEvent = dlsym(lib, "XSendEvent");
            x.Flush = dlsym(lib, "XFlush");
            x.Free = dlsym(lib, "XFree");
            x.DisplayWidth = dlsym(lib, "XDisplayWidth");
            x.DisplayHeight = dlsym(lib, "XDisplayHeight");
            x.DisplayWidthMM = dlsym(lib, "XDisplayWidthMM");
            x.DisplayHeightMM = dlsym(lib, "XDisplayHeightMM");
            if (x.OpenDisplay && x.CloseDisplay && x.DefaultScreen && x.DefaultRootWindow && x.QueryTree
                && x.InternAtom && x.SendEvent && x.Flush && x.Free && x.DisplayWidth && x.DisplayHeight
                && x.DisplayWidthMM && x.DisplayHeightMM)
                x.loaded = 1;
        }
    }
    return x.loaded == 1;
}

int RegisterWindowMessage(const char *name)
{
    /* FNV-1a over the name, folded into the range Windows uses for registered messages. */
    uint32_t hash = 2166136261u;
    for (const unsigned char *p = (const unsigned char *)name; p && *p; p++) {
        hash ^= *p;
        hash *= 16777619u;
    }
    return 0xC000 + (int)(hash % 0x4000);
}

int RegisterWindowMessageA(const char *name) { return RegisterWindowMessage(name); }

static void post_to(Display *display, XID atom, XID window, int msg, intptr_t wparam, intptr_t lparam)
{
    Event event;
    memset(&event, 0, sizeof(event));
    event.xclient.type = CLIENT_MESSAGE;
    event.xclient.send_event = 1;
    event.xclient.display = display;
    event.xclient.window = window;
    event.xclient.message_type = atom;
    event.xclient.format = 32;
    event.xclient.l[0] = (long)window;   /* the receiving window's handle */
    event.xclient.l[1] = msg;
    event.xclient.l[2] = (long)wparam;
    event.xclient.l[3] = (long)lparam;
    x.SendEvent(display, window, 0, 0, &event);
}

/* Every window below parent, down to the given depth (Forms windows sit a few levels down). */
static void post_tree(Display *display, XID atom, XID parent, int depth, int msg, intptr_t wparam, intptr_t lparam)
{
    XID root, up, *children = NULL;
    unsigned int count = 0;
    if (depth <= 0 || !x.QueryTree(display, parent, &root, &up, &children, &count))
        return;
    for (unsigned int i = 0; i < count; i++) {
        post_to(display, atom, children[i], msg, wparam, lparam);
        post_tree(display, atom, children[i], depth - 1, msg, wparam, lparam);
    }
    if (children)
        x.Free(children);
}

int PostMessage(intptr_t hwnd, int msg, intptr_t wparam, intptr_t lparam)
{
    Display *display;
    XID atom;
    if (!load_x11() || !(display = x.OpenDisplay(NULL)))
        return 0;
    atom = x.InternAtom(display, "_SWF_PostMessageAtom", 0);
    if (hwnd == HWND_BROADCAST)
        post_tree(display, atom, x.DefaultRootWindow(display), 4, msg, wparam, lparam);
    else
        post_to(display, atom, (XID)hwnd, msg, wparam, lparam);
    x.Flush(display);
    x.CloseDisplay(display);
    return 1;
}

int PostMessageA(intptr_t hwnd, int msg, intptr_t wparam, intptr_t lparam) { return PostMessage(hwnd, msg, wparam, lparam); }

intptr_t GetDesktopWindow(void)
{
    Display *display;
    intptr_t root = 0;
    if (load_x11() && (display = x.OpenDisplay(NULL))) {
        root = (intptr_t)x.DefaultRootWindow(display);
        x.CloseDisplay(display);
    }
    return root;
}

/* The device context of a window is the window itself here: GetDeviceCaps only asks its display. */
intptr_t GetDC(intptr_t hwnd)
{
    return hwnd ? hwnd : 1;
}

int GetDeviceCaps(intptr_t hdc, int index)
{
    Display *display;
    int dpi = 96;
    (void)hdc;
    if ((index == LOGPIXELSX || index == LOGPIXELSY) && load_x11() && (display = x.OpenDisplay(NULL))) {
        int screen = x.DefaultScreen(display);
        int pixels = index == LOGPIXELSY ? x.DisplayHeight(display, screen) : x.DisplayWidth(display, screen);
        int mm = index == LOGPIXELSY ? x.DisplayHeightMM(display, screen) : x.DisplayWidthMM(display, screen);
        if (mm > 0)
            dpi = (int)(pixels * 25.4 / mm + 0.5);
        x.CloseDisplay(display);
    }
    return dpi;
}
