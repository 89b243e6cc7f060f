/*
 * Stand-in for the native XProcessControlCtl COM control, which Linux does not have, and for the
 * one ole32 entry point, CoCreateInstance, that Mono calls to create it. Built into
 * stubs/libole32.so and found through LD_LIBRARY_PATH. Window handles are X11 windows, and the
 * window work is handed to Xlib (with Xinerama for the monitors).
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <X11/Xlib.h>
#include <X11/Xatom.h>
#include <X11/extensions/Xinerama.h>

typedef int32_t HRESULT;
typedef uint16_t *BSTR;
typedef struct { uint32_t d1; uint16_t d2, d3; uint8_t d4[8]; } GUID;

/* A VARIANT as Mono lays it out: 2-byte vt, three reserved shorts, a union of two pointers. */
typedef struct {
    uint16_t vt, reserved1, reserved2, reserved3;
    union { int16_t iVal; int32_t lVal; int16_t boolVal; BSTR bstrVal; void *pad[2]; } u;
} VARIANT;

enum { VT_I2 = 2, VT_I4 = 3, VT_BSTR = 8, VT_BOOL = 11 };

#define S_OK ((HRESULT)0)
#define E_NOTIMPL ((HRESULT)0x80004001)
#define E_NOINTERFACE ((HRESULT)0x80004002)
#define E_FAIL ((HRESULT)0x80004005)
#define E_INVALIDARG ((HRESULT)0x80070057)
#define REGDB_E_CLASSNOTREG ((HRESULT)0x80040154)

static const GUID CLSID_XProcessControlCtl =
    { 0xFA6E2EA9, 0xD816, 0x4F00, { 0x94, 0x0B, 0x60, 0x9C, 0x9E, 0x88, 0x47, 0xA4 } };
static const GUID IID_IUnknown =
    { 0x00000000, 0x0000, 0x0000, { 0xC0, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x46 } };
static const GUID IID_IXProcessControlCtl =
    { 0x1BC97412, 0x9258, 0x4FEE, { 0xAD, 0x5C, 0x64, 0x76, 0x54, 0xA9, 0x24, 0x9B } };

typedef struct { void *const *vtbl; uint32_t refs; } Control;

/* One table of named windows for the process, shared by every control object. */
typedef struct { char *name; Window window; } Entry;
static Entry *entries;
static int count;

static Display *dpy;
static int (*previous_handler)(Display *, XErrorEvent *);

/* Errors on this stand-in's display (a handle that is no window) fail only the call that made
   them, which sees a zero status; errors on other displays go to the handler set before. */
static int on_error(Display *d, XErrorEvent *e)
{
    return d == dpy || !previous_handler ? 0 : previous_handler(d, e);
}

/* A BSTR as UTF-8, malloc'd: UTF-16 text whose length in bytes stands in the 4 bytes before it. */
static char *utf8(BSTR s)
{
    uint32_t n = s ? ((uint32_t *)s)[-1] / 2 : 0, i, c;
    char *out = malloc(3 * n + 1), *o = out;
    for (i = 0; i < n; i++) {
        c = s[i];
        if (c >= 0xD800 && c < 0xDC00 && i + 1 < n && s[i + 1] >= 0xDC00 && s[i + 1] < 0xE000)
            c = 0x10000 + ((c - 0xD800) << 10) + (s[++i] - 0xDC00);
        if (c < 0x80) *o++ = c;
        else if (c < 0x800) { *o++ = 0xC0 | c >> 6; *o++ = 0x80 | (c & 0x3F); }
        else if (c < 0x10000) { *o++ = 0xE0 | c >> 12; *o++ = 0x80 | (c >> 6 & 0x3F); *o++ = 0x80 | (c & 0x3F); }
        else { *o++ = 0xF0 | c >> 18; *o++ = 0x80 | (c >> 12 & 0x3F); *o++ = 0x80 | (c >> 6 & 0x3F); *o++ = 0x80 | (c & 0x3F); }
    }
    *o = 0;
    return out;
}

static Entry *lookup(const char *name)
{
    for (int i = 0; i < count; i++)
        if (strcmp(entries[i].name, name) == 0) return &entries[i];
    return NULL;
}

static Entry *find(BSTR name)
{
    char *n = utf8(name);
    Entry *found = lookup(n);
    free(n);
    return found;
}

/* Where w stands: its top-left corner in root coordinates and its attributes. 0 when w is no window. */
static int position(Window w, XWindowAttributes *a, int *x, int *y)
{
    Window child;
    return XGetWindowAttributes(dpy, w, a) && XTranslateCoordinates(dpy, w, a->root, 0, 0, x, y, &child);
}

/* The top-level window that holds w: its ancestor just below the root. None when w is no window. */
static Window top_level(Window w)
{
    Window root, parent, *children;
    unsigned int n;
    for (;;) {
        if (!XQueryTree(dpy, w, &root, &parent, &children, &n)) return None;
        if (children) XFree(children);
        if (parent == root) return w;
        w = parent;
    }
}

static void find_pos(const char *name, int *x, int *y, int *width, int *height)
{
    Entry *e = lookup(name);
    XWindowAttributes a;
    *x = *y = *width = *height = 0;
    if (e && position(e->window, &a, x, y)) {
        *width = a.width;
        *height = a.height;
    }
    XSync(dpy, False);
}

static HRESULT QueryInterface(Control *self, const GUID *riid, void **ppv)
{
    if (memcmp(riid, &IID_IUnknown, sizeof(GUID)) && memcmp(riid, &IID_IXProcessControlCtl, sizeof(GUID))) {
        *ppv = NULL;
        return E_NOINTERFACE;
    }
    *ppv = self;
    self->refs++;
    return S_OK;
}

static uint32_t AddRef(Control *self)
{
    return ++self->refs;
}

static uint32_t Release(Control *self)
{
    uint32_t refs = --self->refs;
    if (refs == 0) free(self);
    return refs;
}

static HRESULT NotImplemented(void)
{
    return E_NOTIMPL;
}

static HRESULT SetWindowHandle(Control *self, BSTR name, int32_t handle)
{
    Entry *e = find(name);
    if (!e) {
        entries = realloc(entries, (count + 1) * sizeof(Entry));
        e = &entries[count++];
        e->name = utf8(name);
    }
    e->window = (Window)(uint32_t)handle;
    XSync(dpy, False);
    return S_OK;
}

static HRESULT RequestScreenOptimization(Control *self, BSTR name)
{
    Entry *e = find(name);
    Window top = e ? top_level(e->window) : None;
    XWindowAttributes a;
    int x, y, n = 0;
    if (top && position(top, &a, &x, &y)) {
        XineramaScreenInfo *m = XineramaIsActive(dpy) ? XineramaQueryScreens(dpy, &n) : NULL;
        if (m && n > 0) {
            int i = 0;
            while (i < n && !(x >= m[i].x_org && x < m[i].x_org + m[i].width
                              && y >= m[i].y_org && y < m[i].y_org + m[i].height)) i++;
            if (i == n) i = 0;
            XMoveResizeWindow(dpy, top, m[i].x_org, m[i].y_org, m[i].width, m[i].height);
        } else {
            XMoveResizeWindow(dpy, top, 0, 0, WidthOfScreen(a.screen), HeightOfScreen(a.screen));
        }
        if (m) XFree(m);
    }
    XSync(dpy, False);
    return S_OK;
}

static HRESULT FindLivePos(Control *self, int *x, int *y, int *width, int *height,
                           int *x2, int *y2, int *width2, int *height2, int *dual_mon)
{
    int n = 0;
    XineramaScreenInfo *m = XineramaIsActive(dpy) ? XineramaQueryScreens(dpy, &n) : NULL;
    find_pos("Live", x, y, width, height);
    *dual_mon = n >= 2;
    *x2 = *dual_mon ? m[1].x_org : 0;
    *y2 = *dual_mon ? m[1].y_org : 0;
    *width2 = *dual_mon ? m[1].width : 0;
    *height2 = *dual_mon ? m[1].height : 0;
    if (m) XFree(m);
    return S_OK;
}

static HRESULT FindSearchPos(Control *self, int *x, int *y, int *width, int *height)
{
    find_pos("Search", x, y, width, height);
    return S_OK;
}

static HRESULT FindConfigPos(Control *self, int *x, int *y, int *width, int *height)
{
    find_pos("Config", x, y, width, height);
    return S_OK;
}

static HRESULT SwitchProcess(Control *self, BSTR src, BSTR dest)
{
    Entry *from = find(src), *to = find(dest);
    Window w;
    if (from && (w = top_level(from->window))) XUnmapWindow(dpy, w);
    if (to && (w = top_level(to->window))) XMapRaised(dpy, w);
    XSync(dpy, False);
    return S_OK;
}

static HRESULT NotifyInternalConfigChanged(Control *self, BSTR name, VARIANT value)
{
    char number[16], *text;
    if (value.vt == VT_BSTR) text = utf8(value.u.bstrVal);
    else if (value.vt == VT_I2 || value.vt == VT_I4 || value.vt == VT_BOOL) {
        snprintf(number, sizeof number, "%d",
                 value.vt == VT_I2 ? value.u.iVal : value.vt == VT_I4 ? value.u.lVal : value.u.boolVal != 0);
        text = strdup(number);
    } else return E_INVALIDARG;
    char *n = utf8(name);
    Atom property = XInternAtom(dpy, n, False);
    for (int i = 0; i < count; i++)
        XChangeProperty(dpy, entries[i].window, property, XA_STRING, 8, PropModeReplace,
                        (unsigned char *)text, strlen(text));
    XSync(dpy, False);
    free(n);
    free(text);
    return S_OK;
}

static HRESULT GetWindowHandle(Control *self, BSTR name, int32_t *handle)
{
    Entry *e = find(name);
    if (e) *handle = (int32_t)e->window;
    XSync(dpy, False);
    return S_OK;
}

static HRESULT FindMapPos(Control *self, int *x, int *y, int *width, int *height)
{
    find_pos("Map", x, y, width, height);
    return S_OK;
}

static HRESULT GetWindowCount(Control *self, int32_t *n)
{
    *n = count;
    XSync(dpy, False);
    return S_OK;
}

/* IUnknown, the four IDispatch slots, then IXProcessControlCtl's methods in its order. */
static void *const vtbl[] = {
    QueryInterface, AddRef, Release,
    NotImplemented, NotImplemented, NotImplemented, NotImplemented,
    SetWindowHandle, RequestScreenOptimization, FindLivePos, FindSearchPos, FindConfigPos,
    SwitchProcess, NotifyInternalConfigChanged, GetWindowHandle, FindMapPos, GetWindowCount,
};

HRESULT CoCreateInstance(const GUID *rclsid, void *outer, uint32_t context, const GUID *riid, void **ppv)
{
    *ppv = NULL;
    if (memcmp(rclsid, &CLSID_XProcessControlCtl, sizeof(GUID))) return REGDB_E_CLASSNOTREG;
    if (!dpy) {
        if (!(dpy = XOpenDisplay(NULL))) return E_FAIL;
        previous_handler = XSetErrorHandler(on_error);
    }
    Control *c = malloc(sizeof(Control));
    c->vtbl = vtbl;
    c->refs = 0;
    HRESULT hr = QueryInterface(c, riid, ppv);
    if (hr != S_OK) free(c);
    return hr;
}
