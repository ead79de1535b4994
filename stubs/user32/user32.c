/*
 * Stand-in for Windows' user32.dll on X11: Windows is the host that can't be had here, so this
 * gives the program only the user32 functions it calls. It is built into a file named user32.dll
 * beside the exe, where Mono looks first for DllImport("user32.dll"):
 *     gcc -shared -fPIC -o user32.dll user32.c -lX11 -lXfixes -lpthread
 * Window messages are posted the way Mono's X11 driver takes them: an X ClientMessage of type
 * "_SWF_PostMessageAtom" sent to the window, data.l = hWnd, msg, wParam, lParam. The key grabs
 * and the clipboard owner events are read by a thread with its own Display connection.
 */
#include <X11/Xlib.h>
#include <X11/extensions/Xfixes.h>
#include <pthread.h>

#define WM_DRAWCLIPBOARD 0x0308
#define WM_HOTKEY 0x0312
#define MOD_ALT 1
#define MOD_CONTROL 2
#define MOD_SHIFT 4
#define SLOTS 16

static Display *display;
static Window root;
static Atom post_atom;
static int fixes_event_base;
static pthread_once_t once = PTHREAD_ONCE_INIT;
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;

static struct { Window hwnd; int id; KeyCode keycode; unsigned int state; } hotkeys[SLOTS];
static Window viewers[SLOTS];

static void post(Window hwnd, long msg, long wparam, long lparam) {
    XEvent event = { 0 };
    event.xclient.type = ClientMessage;
    event.xclient.window = hwnd;
    event.xclient.message_type = post_atom;
    event.xclient.format = 32;
    event.xclient.data.l[0] = hwnd;
    event.xclient.data.l[1] = msg;
    event.xclient.data.l[2] = wparam;
    event.xclient.data.l[3] = lparam;
    XSendEvent(display, hwnd, False, NoEventMask, &event);
    XFlush(display);
}

static void *event_loop(void *unused) {
    for (;;) {
        XEvent event;
        XNextEvent(display, &event);
        pthread_mutex_lock(&lock);
        for (int i = 0; i < SLOTS; i++) {
            if (event.type == KeyPress && hotkeys[i].hwnd && hotkeys[i].keycode == event.xkey.keycode &&
                hotkeys[i].state == (event.xkey.state & (ControlMask | ShiftMask | Mod1Mask)))
                post(hotkeys[i].hwnd, WM_HOTKEY, hotkeys[i].id, 0);
            if (event.type == fixes_event_base + XFixesSelectionNotify && viewers[i])
                post(viewers[i], WM_DRAWCLIPBOARD, 0, 0);
        }
        pthread_mutex_unlock(&lock);
    }
    return unused;
}

static void open_display(void) {
    int error_base;
    pthread_t thread;
    XInitThreads();
    display = XOpenDisplay(NULL);
    if (!display)
        return;
    root = DefaultRootWindow(display);
    post_atom = XInternAtom(display, "_SWF_PostMessageAtom", False);
    XFixesQueryExtension(display, &fixes_event_base, &error_base);
    XFixesSelectSelectionInput(display, root, XInternAtom(display, "CLIPBOARD", False),
                               XFixesSetSelectionOwnerNotifyMask);
    XFlush(display);
    pthread_create(&thread, NULL, event_loop, NULL);
}

static int connected(void) {
    pthread_once(&once, open_display);
    return display != NULL;
}

int RegisterHotKey(Window hwnd, int id, unsigned int mod, unsigned int key) {
    unsigned int state = (mod & MOD_CONTROL ? ControlMask : 0) | (mod & MOD_SHIFT ? ShiftMask : 0) |
                         (mod & MOD_ALT ? Mod1Mask : 0);
    if (!connected())
        return 0;
    pthread_mutex_lock(&lock);
    for (int i = 0; i < SLOTS; i++) {
        if (!hotkeys[i].hwnd) {
            hotkeys[i].hwnd = hwnd;
            hotkeys[i].id = id;
            hotkeys[i].keycode = XKeysymToKeycode(display, key);
            hotkeys[i].state = state;
            XGrabKey(display, hotkeys[i].keycode, state, root, True, GrabModeAsync, GrabModeAsync);
            XFlush(display);
            pthread_mutex_unlock(&lock);
            return 1;
        }
    }
    pthread_mutex_unlock(&lock);
    return 0;
}

int UnregisterHotKey(Window hwnd, int id) {
    if (!connected())
        return 0;
    pthread_mutex_lock(&lock);
    for (int i = 0; i < SLOTS; i++) {
        if (hotkeys[i].hwnd == hwnd && hotkeys[i].id == id) {
            XUngrabKey(display, hotkeys[i].keycode, hotkeys[i].state, root);
            XFlush(display);
            hotkeys[i].hwnd = 0;
        }
    }
    pthread_mutex_unlock(&lock);
    return 1;
}

/* There is no chain of other viewers here: the next viewer is always 0. */
Window SetClipboardViewer(Window hwnd) {
    if (!connected())
        return 0;
    pthread_mutex_lock(&lock);
    for (int i = 0; i < SLOTS; i++) {
        if (!viewers[i]) {
            viewers[i] = hwnd;
            break;
        }
    }
    pthread_mutex_unlock(&lock);
    return 0;
}

int ChangeClipboardChain(Window hwnd_remove, Window hwnd_next) {
    pthread_mutex_lock(&lock);
    for (int i = 0; i < SLOTS; i++) {
        if (viewers[i] == hwnd_remove)
            viewers[i] = hwnd_next;
    }
    pthread_mutex_unlock(&lock);
    return 1;
}

static Window only_child(Window hwnd) {
    Window root_return, parent, *children = NULL, child = 0;
    unsigned int count = 0;
    if (XQueryTree(display, hwnd, &root_return, &parent, &children, &count) && count == 1)
        child = children[0];
    if (children)
        XFree(children);
    return child;
}

/* A form's handle on Mono's X11 driver is the one child of its top-level X window, so that child
 * stands for the top-level window, as its handle does on Windows. */
Window GetForegroundWindow(void) {
    Window focus, child;
    int revert_to;
    if (!connected())
        return 0;
    XGetInputFocus(display, &focus, &revert_to);
    if (focus == PointerRoot || focus == None)
        return 0;
    child = only_child(focus);
    return child ? child : focus;
}

/* 0 for a top-level window: a child of the root, or one that a window manager framed (WM_STATE). */
Window GetParent(Window hwnd) {
    Window root_return, parent = 0, *children = NULL;
    unsigned int count;
    Atom type = None;
    int format;
    unsigned long items, after;
    unsigned char *data = NULL;
    if (!connected() || !XQueryTree(display, hwnd, &root_return, &parent, &children, &count))
        return 0;
    if (children)
        XFree(children);
    XGetWindowProperty(display, hwnd, XInternAtom(display, "WM_STATE", False), 0, 0, False,
                       AnyPropertyType, &type, &format, &items, &after, &data);
    if (data)
        XFree(data);
    return parent == root_return || type != None ? 0 : parent;
}

int SetForegroundWindow(Window hwnd) {
    if (!connected() || !hwnd)
        return 0;
    XRaiseWindow(display, hwnd);
    XSetInputFocus(display, hwnd, RevertToParent, CurrentTime);
    XFlush(display);
    return 1;
}
