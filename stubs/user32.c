/*
 * Stand-in for the parts of Windows' user32.dll that ScreenShotWM calls, for running it under Mono
 * on an X display. Mono finds it as libuser32.so on LD_LIBRARY_PATH.
 *
 * Windows are X windows: a top-level window is a child of the root window, and window handle 0 is
 * the root window. A device context is a libgdiplus Graphics over an X window, so the BitBlt that
 * Mono maps to libgdiplus copies the window's pixels.
 */
#include <stdio.h>
#include <string.h>
#include <sys/utsname.h>
#include <X11/Xlib.h>
#include <X11/Xatom.h>
#include <X11/Xutil.h>
#include <X11/keysym.h>

typedef struct _Graphics GpGraphics;
int GdipCreateFromXDrawable_linux(Drawable drawable, Display *display, GpGraphics **graphics);
int GdipGetDC(GpGraphics *graphics, void **hdc);
int GdipReleaseDC(GpGraphics *graphics, void *hdc);
int GdipDeleteGraphics(GpGraphics *graphics);

#define SPI_GETOEMINFO 0x0102

typedef struct {
    int left, top, right, bottom;
} RECT;

static Display *display;

static Display *get_display(void)
{
    if (!display)
        display = XOpenDisplay(NULL);
    return display;
}

static Window to_window(void *hwnd)
{
    return hwnd ? (Window)hwnd : DefaultRootWindow(get_display());
}

static int has_name(Window w, const char *name)
{
    Display *d = get_display();
    char *wm_name = NULL;
    unsigned char *net_name = NULL;
    Atom type;
    int format, found;
    unsigned long count, rest;

    found = XFetchName(d, w, &wm_name) && strcmp(wm_name, name) == 0;
    if (wm_name)
        XFree(wm_name);
    if (!found && XGetWindowProperty(d, w, XInternAtom(d, "_NET_WM_NAME", False), 0, 1024, False,
                                     XInternAtom(d, "UTF8_STRING", False), &type, &format, &count,
                                     &rest, &net_name) == Success && net_name) {
        found = strcmp((char *)net_name, name) == 0;
        XFree(net_name);
    }
    return found;
}

/* Top-level windows only, as on Windows; the class name is not matched. */
void *FindWindow(const char *class_name, const char *window_name)
{
    Display *d = get_display();
    Window root, parent, *children, found = 0;
    unsigned int count, i;

    (void)class_name;
    if (!d || !XQueryTree(d, DefaultRootWindow(d), &root, &parent, &children, &count))
        return NULL;
    for (i = 0; i < count && !found; i++)
        if (has_name(children[i], window_name))
            found = children[i];
    if (children)
        XFree(children);
    return (void *)found;
}

int SetForegroundWindow(void *hwnd)
{
    Display *d = get_display();
    XWindowAttributes attributes;

    if (!XGetWindowAttributes(d, to_window(hwnd), &attributes) || attributes.map_state != IsViewable)
        return 0;
    XRaiseWindow(d, to_window(hwnd));
    XSetInputFocus(d, to_window(hwnd), RevertToParent, CurrentTime);
    XSync(d, False);
    return 1;
}

int SystemParametersInfo(unsigned int action, unsigned int param, char *buffer, unsigned int win_ini)
{
    struct utsname name;

    (void)win_ini;
    if (action != SPI_GETOEMINFO || uname(&name) != 0)
        return 0;
    snprintf(buffer, param, "%s %s", name.sysname, name.machine);
    return 1;
}

/* The top-level window that holds the input focus; the root window when no window holds it. */
void *GetForegroundWindow(void)
{
    Display *d = get_display();
    Window focus, root, parent, *children;
    unsigned int count;
    int revert;

    XGetInputFocus(d, &focus, &revert);
    if (focus == None || focus == PointerRoot)
        return (void *)DefaultRootWindow(d);
    for (;;) {
        children = NULL;
        if (!XQueryTree(d, focus, &root, &parent, &children, &count))
            break;
        if (children)
            XFree(children);
        if (parent == root)
            break;
        focus = parent;
    }
    return (void *)focus;
}

int GetWindowRect(void *hwnd, RECT *rect)
{
    Display *d = get_display();
    XWindowAttributes attributes;
    Window child;
    int x, y;

    if (!XGetWindowAttributes(d, to_window(hwnd), &attributes) ||
        !XTranslateCoordinates(d, to_window(hwnd), attributes.root, 0, 0, &x, &y, &child))
        return 0;
    rect->left = x;
    rect->top = y;
    rect->right = x + attributes.width;
    rect->bottom = y + attributes.height;
    return 1;
}

void *GetWindowDC(void *hwnd)
{
    GpGraphics *graphics = NULL;
    void *hdc = NULL;

    if (GdipCreateFromXDrawable_linux(to_window(hwnd), get_display(), &graphics) == 0)
        GdipGetDC(graphics, &hdc);
    return hdc;
}

void *GetDC(void *hwnd)
{
    return GetWindowDC(hwnd);
}

/* libgdiplus hands out the Graphics itself as its device context. */
int ReleaseDC(void *hwnd, void *hdc)
{
    (void)hwnd;
    GdipReleaseDC(hdc, hdc);
    GdipDeleteGraphics(hdc);
    return 1;
}

/* Windows' virtual-key code to an X key symbol, for the keys a person presses; 0 for the rest. */
static KeySym to_keysym(int vk)
{
    if (vk >= 'A' && vk <= 'Z')
        return XK_a + (vk - 'A');
    if (vk >= '0' && vk <= '9')
        return XK_0 + (vk - '0');
    if (vk >= 0x70 && vk <= 0x7B)
        return XK_F1 + (vk - 0x70);
    switch (vk) {
    case 0x08: return XK_BackSpace;
    case 0x09: return XK_Tab;
    case 0x0D: return XK_Return;
    case 0x1B: return XK_Escape;
    case 0x20: return XK_space;
    case 0x25: return XK_Left;
    case 0x26: return XK_Up;
    case 0x27: return XK_Right;
    case 0x28: return XK_Down;
    }
    return NoSymbol;
}

short GetAsyncKeyState(int vk)
{
    Display *d = get_display();
    KeySym keysym = to_keysym(vk);
    KeyCode keycode;
    char keys[32];

    if (keysym == NoSymbol || !(keycode = XKeysymToKeycode(d, keysym)))
        return 0;
    XQueryKeymap(d, keys);
    return (keys[keycode / 8] & (1 << (keycode % 8))) ? (short)0x8000 : 0;
}
