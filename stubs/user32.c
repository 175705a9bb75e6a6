/*
 * Stand-in for the parts of Windows' user32.dll that ScreenShotWM calls, for running it under Mono
 * on an X display. Mono finds it as libuser32.so on LD_LIBRARY_PATH.
 *
 * Windows are X windows: a top-level window is a child of the root window, and window handle 0 is
 * the root window.
 */
#include <stdio.h>
#include <string.h>
#include <sys/utsname.h>
#include <X11/Xlib.h>
#include <X11/Xatom.h>
#include <X11/Xutil.h>
#include <X11/keysym.h>

#define SPI_GETOEMINFO 0x0102

static Display *display;
static int (*previous_handler)(Display *, XErrorEvent *);

/* A window that went away between two calls is no reason to end the program. */
static int on_error(Display *d, XErrorEvent *e)
{
    if (d == display || !previous_handler)
        return 0;
    return previous_handler(d, e);
}

static Display *get_display(void)
{
    if (!display) {
        display = XOpenDisplay(NULL);
        previous_handler = XSetErrorHandler(on_error);
    }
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
