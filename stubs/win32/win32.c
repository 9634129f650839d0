/* Stand-in for the Windows host under Linux/Mono: the kernel32, wininet, user32 and gdi32 entry points
   the program calls, mapped by the <dllmap> entries in src/App.config (Windows is untouched).
   - kernel32 GetPrivateProfileString / WritePrivateProfileString: real INI files (sections and keys
     matched case-insensitively, a '\' in the path read as '/').
   - wininet InternetGetConnectedState: connected (the services it guards are stood in locally).
   - user32/gdi32 layered windows: the bitmap selected into the DC goes into an X child window of the
     form (a Mono form's Handle is its X window), shaped to the opaque pixels; DCs, SelectObject,
     DeleteObject, CreateRoundRectRgn (a GDI+ region, as Mono's Region.FromHrgn expects) and the
     caption drag of SendMessage(WM_NCLBUTTONDOWN, HTCAPTION).
   - The taskbar: the panel of the tray host `trayer` (WM_CLASS "panel", "trayer") answers for
     Shell_TrayWnd, its notify area TrayNotifyWnd and its clock TrayClockWClass (the panel's
     room beside the docked icons).
   - SystemParametersInfo(SPI_SETDESKWALLPAPER) prints the picture's path; SetParent, SetWindowPos
     (HWND_BOTTOM lowers the window) and ReleaseCapture give plain answers.
   Build: gcc -shared -fPIC -O2 -o libwin32host.so win32.c -lX11 -lXext -lgdiplus -lpthread */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <X11/Xlib.h>
#include <X11/Xutil.h>
#include <X11/extensions/shape.h>
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <unistd.h>

/* ---------------- kernel32: INI files ---------------- */

static pthread_mutex_t ini_mu = PTHREAD_MUTEX_INITIALIZER;

static char *ini_load(const char *file, char **path, size_t *n) {
  char *p = strdup(file), *buf = 0; FILE *f;
  for (char *s = p; *s; s++) if (*s == '\\') *s = '/';
  *path = p; *n = 0;
  if ((f = fopen(p, "rb"))) {
    fseek(f, 0, SEEK_END); long len = ftell(f); fseek(f, 0, SEEK_SET);
    buf = malloc(len + 1);
    *n = fread(buf, 1, len, f); buf[*n] = 0; fclose(f);
  }
  return buf;
}

static int is_ws(char c) { return c == ' ' || c == '\t' || c == '\r'; }
static int same(const char *a, const char *e, const char *s) { return (size_t)(e - a) == strlen(s) && !strncasecmp(a, s, e - a); }

typedef struct { int has_sec; char *ins, *line, *line_end, *v, *ve; } Hit;

/* Finds key in the first section named sec: the key's line and value (trimmed), and where a new key of the
   section goes (after its last non-blank line). */
static void ini_find(char *buf, size_t n, const char *sec, const char *key, Hit *h) {
  char *end = buf + n, *p = buf, *q, *a, *b; int in = 0;
  memset(h, 0, sizeof *h);
  if (n >= 3 && !memcmp(buf, "\xEF\xBB\xBF", 3)) p += 3;
  for (; p < end; p = q + 1) {
    q = memchr(p, '\n', end - p); if (!q) q = end;
    for (a = p; a < q && is_ws(*a); a++);
    for (b = q; b > a && is_ws(b[-1]); b--);
    if (a == b) continue;
    if (*a == '[') {
      char *r = memchr(a, ']', b - a), *s = a + 1, *t;
      if (!r) r = b;
      while (s < r && is_ws(*s)) s++;
      for (t = r; t > s && is_ws(t[-1]); t--);
      if (in) break;
      if ((in = same(s, t, sec))) h->has_sec = 1, h->ins = q;
      continue;
    }
    if (!in) continue;
    h->ins = q;
    char *eq = memchr(a, '=', b - a), *ke;
    if (!eq || h->line) continue;
    for (ke = eq; ke > a && is_ws(ke[-1]); ke--);
    if (!same(a, ke, key)) continue;
    h->line = p; h->line_end = q > p && q[-1] == '\r' ? q - 1 : q;
    for (a = eq + 1; a < b && is_ws(*a); a++);
    h->v = a; h->ve = b;
  }
}

unsigned GetPrivateProfileString(const char *sec, const char *key, const char *def, char *out, unsigned size, const char *file) {
  char *path, *buf, *v; size_t n, len; Hit h = {0};
  if (!size) return 0;
  if (!def) def = "";
  pthread_mutex_lock(&ini_mu);
  buf = ini_load(file, &path, &n);
  if (buf && sec && key) ini_find(buf, n, sec, key, &h);
  if (h.line) {
    v = h.v, len = h.ve - h.v;
    if (len >= 2 && (*v == '"' || *v == '\'') && v[len - 1] == *v) v++, len -= 2;
  } else for (v = (char *)def, len = strlen(def); len && v[len - 1] == ' '; len--);
  if (len > size - 1) len = size - 1;
  memcpy(out, v, len); out[len] = 0;
  free(buf); free(path);
  pthread_mutex_unlock(&ini_mu);
  return (unsigned)len;
}

/* A NULL value deletes the key. The file and the section are created when missing. */
int WritePrivateProfileString(const char *sec, const char *key, const char *val, const char *file) {
  char *path, *buf, *a, *b, *c = 0; size_t n; Hit h; FILE *f; int ok = 0;
  if (!sec || !key) return 0;
  pthread_mutex_lock(&ini_mu);
  buf = ini_load(file, &path, &n);
  if (!buf) buf = calloc(1, 1);
  const char *nl = strstr(buf, "\r\n") ? "\r\n" : "\n";
  ini_find(buf, n, sec, key, &h);
  if (h.line) {                                   /* replace (or drop) the key's line */
    a = h.line; b = h.line_end;
    if (!val) { b = memchr(b, '\n', buf + n - b); b = b ? b + 1 : buf + n; }
  } else if (h.has_sec) {                         /* new key after the section's last line */
    a = b = h.ins < buf + n ? h.ins + 1 : buf + n;
    if (h.ins == buf + n) c = (char *)nl;
  } else {                                        /* new section at the end */
    a = b = buf + n;
  }
  if ((f = fopen(path, "wb"))) {
    fwrite(buf, 1, a - buf, f);
    if (val) {
      if (c) fputs(c, f);
      if (!h.has_sec) fprintf(f, "%s[%s]%s", n && buf[n - 1] != '\n' ? nl : "", sec, nl);
      fprintf(f, "%s=%s%s", key, val, h.line ? "" : nl);
    }
    fwrite(b, 1, buf + n - b, f);
    ok = !fclose(f);
  }
  free(buf); free(path);
  pthread_mutex_unlock(&ini_mu);
  return ok;
}

/* ---------------- wininet ---------------- */

int InternetGetConnectedState(int *flags, int reserved) {
  if (flags) *flags = 0x02;                       /* INTERNET_CONNECTION_LAN */
  return 1;
}

/* ---------------- gdi32/user32: DCs, regions, layered windows ---------------- */

typedef struct { unsigned w, h; int stride, fmt; unsigned char *p; void *pad[16]; } BD; /* GDI+ BitmapData + slack */
int GdipBitmapLockBits(void*, const int*, unsigned, int, BD*), GdipBitmapUnlockBits(void*, BD*), GdipDisposeImage(void*);
int GdipCreatePath(int, void**), GdipAddPathArcI(void*, int, int, int, int, float, float), GdipClosePathFigure(void*);
int GdipCreateRegionPath(void*, void**), GdipDeletePath(void*), GdipDeleteRegion(void*);
static Display *d; static XContext ctx;
static pthread_mutex_t mu = PTHREAD_MUTEX_INITIALIZER;
static int dpy(void) { if (!d) d = XOpenDisplay(0), ctx = XUniqueContext(); return d != 0; }

void *GetDC(void *w) { static void *screen; return &screen; }           /* a DC is one slot: the selected object */
void *CreateCompatibleDC(void *dc) { return calloc(1, sizeof(void*)); }
int DeleteDC(void **dc) { free(dc); return 1; }
int ReleaseDC(void *w, void *dc) { return 1; }
int ReleaseCapture(void) { return 1; }
void *SelectObject(void **dc, void *o) { void *old = *dc; *dc = o; return old; }
static void *rgns[16];          /* regions handed out and not yet deleted (Region.FromHrgn copies them) */
int DeleteObject(void *o) {     /* a region from CreateRoundRectRgn, else a GetHbitmap() clone */
  int i, rgn = 0;
  pthread_mutex_lock(&mu);
  for (i = 0; i < 16 && !rgn; i++) if (o && rgns[i] == o) rgns[i] = 0, rgn = 1;
  pthread_mutex_unlock(&mu);
  return o && !(rgn ? GdipDeleteRegion(o) : GdipDisposeImage(o));
}
void *CreateRoundRectRgn(int x1, int y1, int x2, int y2, int w, int h) {   /* GpRegion*, as Region.FromHrgn expects */
  void *p, *r = 0; int i;
  w = w < 2 ? 2 : w; h = h < 2 ? 2 : h;
  GdipCreatePath(0, &p);
  GdipAddPathArcI(p, x1, y1, w, h, 180, 90); GdipAddPathArcI(p, x2 - w, y1, w, h, 270, 90);
  GdipAddPathArcI(p, x2 - w, y2 - h, w, h, 0, 90); GdipAddPathArcI(p, x1, y2 - h, w, h, 90, 90);
  GdipClosePathFigure(p); GdipCreateRegionPath(p, &r); GdipDeletePath(p);
  pthread_mutex_lock(&mu);
  for (i = 0; i < 16; i++) if (!rgns[i]) { rgns[i] = r; break; }
  pthread_mutex_unlock(&mu);
  return r;
}
/* Puts the bitmap selected into hsrc into the background pixmap of our own child window of hwnd (Mono never paints
   it, the X server repaints it on expose) and shapes hwnd's top-level to the pixels with alpha > 0. */
int UpdateLayeredWindow(void *hwnd, void *hdst, int *pdst, int *psz, void **hsrc, int *psrc, unsigned key, void *bl, unsigned fl) {
  Window w = (Window)hwnd, c, r, top, *k; unsigned n; int ox, oy, ok = 0; XWindowAttributes wa; XPointer cp; BD b;
  if (!hsrc || !*hsrc || !psz) return 0;
  int rc[4] = { psrc ? psrc[0] : 0, psrc ? psrc[1] : 0, psz[0], psz[1] };
  pthread_mutex_lock(&mu);
  if (dpy() && XGetWindowAttributes(d, w, &wa) && !GdipBitmapLockBits(*hsrc, rc, 1, 0x26200A, &b)) { /* read, 32bppArgb */
    if (XFindContext(d, w, ctx, &cp)) {
      c = XCreateSimpleWindow(d, w, 0, 0, b.w, b.h, 0, 0, 0);
      XSaveContext(d, w, ctx, (XPointer)c); XMapWindow(d, c);
    } else c = (Window)cp;
    XImage *im = XCreateImage(d, wa.visual, wa.depth, ZPixmap, 0, (char*)b.p, b.w, b.h, 32, b.stride);
    Pixmap pm = XCreatePixmap(d, w, b.w, b.h, wa.depth);
    GC gc = XCreateGC(d, pm, 0, 0);
    XPutImage(d, pm, gc, im, 0, 0, 0, 0, b.w, b.h);
    im->data = 0; XDestroyImage(im); XFreeGC(d, gc);
    int bpl = (b.w + 7) / 8; char *m = calloc(bpl, b.h);
    for (unsigned y = 0; y < b.h; y++) for (unsigned x = 0; x < b.w; x++)
      if (b.p[y * b.stride + x * 4 + 3] > 0) m[y * bpl + x / 8] |= 1 << (x & 7);   /* as Windows hit-tests layered windows */
    GdipBitmapUnlockBits(*hsrc, &b);
    Pixmap mp = XCreateBitmapFromData(d, w, m, b.w, b.h); free(m);
    if (XQueryTree(d, w, &r, &top, &k, &n)) {
      if (k) XFree(k);
      XTranslateCoordinates(d, w, top, 0, 0, &ox, &oy, &r);
      XShapeCombineMask(d, top, ShapeBounding, ox, oy, mp, ShapeSet);
    }
    XFreePixmap(d, mp);
    XResizeWindow(d, c, b.w, b.h); XRaiseWindow(d, c);
    XSetWindowBackgroundPixmap(d, c, pm); XFreePixmap(d, pm); XClearWindow(d, c);
    XSync(d, False); ok = 1;
  }
  pthread_mutex_unlock(&mu);
  return ok;
}
/* Win32's modal move loop moves the window with SetWindowPos, which hands the window its move (WM_MOVE) at once:
   here the program's own Control.Location of the form behind hwnd is set, through the running Mono's embedding API.
   Reading Control.MousePosition then asks the X server, which sends Mono's queued moves first. */
static void move_form(void *hwnd, int x, int y) {
  static void *(*invoke)(void *, void *, void **, void **), *from, *set, *ask;
  if (!ask) {
    void *(*image)(const char *) = dlsym(RTLD_DEFAULT, "mono_image_loaded");
    void *(*desc)(const char *, int) = dlsym(RTLD_DEFAULT, "mono_method_desc_new");
    void *(*find)(void *, void *) = dlsym(RTLD_DEFAULT, "mono_method_desc_search_in_image");
    void *img = image ? image("System.Windows.Forms") : 0;
    if (!img || !desc || !find || !(invoke = dlsym(RTLD_DEFAULT, "mono_runtime_invoke"))) return;
    from = find(desc("System.Windows.Forms.Control:FromHandle", 1), img);
    set = find(desc("System.Windows.Forms.Control:set_Location", 1), img);
    if (!from || !set || !(ask = find(desc("System.Windows.Forms.Control:get_MousePosition", 1), img))) return;
  }
  int pt[2] = { x, y };
  void *exc = 0, *args[1] = { &hwnd }, *frm = invoke(from, 0, args, &exc);
  args[0] = pt;
  if (frm && !exc) invoke(set, frm, args, &exc), invoke(ask, 0, 0, &exc);
}
/* WM_NCLBUTTONDOWN + HTCAPTION: move hwnd's top-level with the pointer until button 1 is up (like Win32's modal move,
   the program handles each move while the drag runs; the button's release reaches it afterwards). */
long SendMessage(void *hwnd, unsigned msg, long wp, long lp) {
  Window r, top, c, *k; unsigned n, m; int x0, y0, px, py, x, y, wx, wy, ok;
  if (msg != 0xA1 || (int)wp != 2) return 0;
  pthread_mutex_lock(&mu);
  if ((ok = dpy() && XQueryTree(d, (Window)hwnd, &r, &top, &k, &n))) {
    if (k) XFree(k);
    XTranslateCoordinates(d, top, r, 0, 0, &x0, &y0, &c); XQueryPointer(d, r, &r, &c, &px, &py, &wx, &wy, &m);
  }
  pthread_mutex_unlock(&mu);
  for (int lx = px, ly = py; ok; usleep(10000)) {
    pthread_mutex_lock(&mu);
    ok = XQueryPointer(d, r, &r, &c, &x, &y, &wx, &wy, &m);
    pthread_mutex_unlock(&mu);
    if (ok && (x != lx || y != ly)) move_form(hwnd, x0 + (lx = x) - px, y0 + (ly = y) - py);
    ok = ok && (m & Button1Mask);
  }
  return 0;
}
long SendMessageA(void*, unsigned, long, long) __attribute__((alias("SendMessage"))),
     SendMessageW(void*, unsigned, long, long) __attribute__((alias("SendMessage")));

/* ---------------- user32: the taskbar (trayer's panel), window placement, wallpaper ---------------- */

#define TAG_NOTIFY (1UL << 32)                    /* the panel as the notify area */
#define TAG_CLOCK  (2UL << 32)                    /* the panel as the clock */
typedef struct { int x, y; } POINT;
typedef struct { int left, top, right, bottom; } RECT;

static int quiet(Display *x, XErrorEvent *e) { return 0; }
static int (*loud)(Display *, XErrorEvent *);
static int xbegin(void) { pthread_mutex_lock(&mu); if (!dpy()) { pthread_mutex_unlock(&mu); return 0; } loud = XSetErrorHandler(quiet); return 1; }
static void xend(void) { XSync(d, False); XSetErrorHandler(loud); pthread_mutex_unlock(&mu); }

static int is_tray(Window w) {
  XClassHint ch; int yes;
  if (!XGetClassHint(d, w, &ch)) return 0;
  yes = ch.res_name && ch.res_class && !strcmp(ch.res_name, "panel") && !strcmp(ch.res_class, "trayer");
  if (ch.res_name) XFree(ch.res_name);
  if (ch.res_class) XFree(ch.res_class);
  return yes;
}
static Window find_tray(Window w, int depth) {     /* trayer's panel among the top-levels (or inside a WM frame) */
  Window r, p, *k, t = 0; unsigned n;
  if (!XQueryTree(d, w, &r, &p, &k, &n)) return 0;
  for (unsigned i = 0; i < n && !t; i++) t = is_tray(k[i]) ? k[i] : depth ? find_tray(k[i], depth - 1) : 0;
  if (k) XFree(k);
  return t;
}

void *FindWindow(const char *cls, const char *title) {
  Window t = 0;
  if (cls && !strcmp(cls, "Shell_TrayWnd") && xbegin()) t = find_tray(DefaultRootWindow(d), 1), xend();
  return (void *)t;
}
void *FindWindowA(const char*, const char*) __attribute__((alias("FindWindow")));

/* The tray's children are its notify area and its clock; any other window's are its X children. */
int EnumChildWindows(void *parent, int (*cb)(void *, void **), void **lp) {
  Window r, p, *k = 0, t = 0; unsigned n = 0, i;
  if (!xbegin()) return 0;
  if (!(t = (Window)parent == find_tray(DefaultRootWindow(d), 1))) XQueryTree(d, (Window)parent, &r, &p, &k, &n);
  xend();
  if (t) {
    if (cb((void *)(TAG_NOTIFY | (unsigned long)parent), lp)) cb((void *)(TAG_CLOCK | (unsigned long)parent), lp);
    return 1;
  }
  for (i = 0; i < n && cb((void *)k[i], lp); i++);
  if (k) XFree(k);
  return n > 0;
}

int GetClassName(void *h, char *out, int size) {
  unsigned long v = (unsigned long)h; char s[256] = ""; XClassHint ch = {0, 0}; int len;
  if (size <= 0) return 0;
  if (v >> 32) strcpy(s, (v & ~0xFFFFFFFFUL) == TAG_NOTIFY ? "TrayNotifyWnd" : "TrayClockWClass");
  else if (v && xbegin()) {
    if (v == find_tray(DefaultRootWindow(d), 1)) strcpy(s, "Shell_TrayWnd");
    else if (XGetClassHint(d, v, &ch) && ch.res_class) snprintf(s, sizeof s, "%s", ch.res_class);
    if (ch.res_name) XFree(ch.res_name);
    if (ch.res_class) XFree(ch.res_class);
    xend();
  }
  len = strlen(s); if (len > size - 1) len = size - 1;
  memcpy(out, s, len); out[len] = 0;
  return len;
}
int GetClassNameA(void*, char*, int) __attribute__((alias("GetClassName")));

/* The deepest window under the point; anywhere on trayer's panel is the taskbar clock. */
void *WindowFromPoint(POINT pt) {
  Window root, w, c, tray; int x, y; unsigned long res = 0;
  if (!xbegin()) return 0;
  root = w = DefaultRootWindow(d);
  tray = find_tray(root, 1);
  while (XTranslateCoordinates(d, root, w, pt.x, pt.y, &x, &y, &c) && c) {
    w = c;
    if (tray && w == tray) {   /* over a docked icon: that icon; elsewhere on the panel: the clock */
      res = XTranslateCoordinates(d, root, w, pt.x, pt.y, &x, &y, &c) && c ? c : TAG_CLOCK | tray;
      break;
    }
  }
  if (!res && w != root) res = w;
  xend();
  return (void *)res;
}

int GetWindowRect(void *h, RECT *rc) {
  Window w = (Window)((unsigned long)h & 0xFFFFFFFFUL), c; XWindowAttributes wa; int x, y, ok = 0;
  if (!w || !xbegin()) return 0;
  if (XGetWindowAttributes(d, w, &wa) && XTranslateCoordinates(d, w, DefaultRootWindow(d), 0, 0, &x, &y, &c)) {
    rc->left = x - wa.border_width; rc->top = y - wa.border_width;
    rc->right = x + wa.width + wa.border_width; rc->bottom = y + wa.height + wa.border_width; ok = 1;
  }
  xend();
  return ok;
}

/* The previous parent of a top-level window is the desktop. */
void *SetParent(void *child, void *parent) {
  Window root = 0;
  if (xbegin()) root = DefaultRootWindow(d), xend();
  return (void *)root;
}

/* HWND_BOTTOM lowers hwnd's top-level window below the others; the rest is accepted as is. */
int SetWindowPos(void *hwnd, void *after, int x, int y, int cx, int cy, unsigned flags) {
  Window w = (Window)hwnd, r, p, *k; unsigned n;
  if ((long)after != 1 || !xbegin()) return 1;
  while (XQueryTree(d, w, &r, &p, &k, &n)) { if (k) XFree(k); if (p == r) break; w = p; }
  XLowerWindow(d, w);
  xend();
  return 1;
}

int SystemParametersInfo(unsigned action, unsigned param, void *pv, unsigned winini) {
  if (action == 20 && pv) printf("SystemParametersInfo: desktop wallpaper %s\n", (const char *)pv), fflush(stdout);
  return 1;
}
int SystemParametersInfoA(unsigned, unsigned, void*, unsigned) __attribute__((alias("SystemParametersInfo")));
