/* Stand-in for Windows' user32.dll GetAsyncKeyState, built as libuser32.so;
   reads the key/button state of the X display in $DISPLAY. */
#include <pthread.h>
#include <X11/Xlib.h>
#include <X11/keysym.h>

/* Windows virtual-key code -> up to two X keysyms (either one down counts). */
static const struct { int vk; KeySym ks[2]; } keymap[] = {
    { 0x08, { XK_BackSpace } },   { 0x09, { XK_Tab } },
    { 0x0D, { XK_Return } },
    { 0x10, { XK_Shift_L, XK_Shift_R } },
    { 0x11, { XK_Control_L, XK_Control_R } },
    { 0x12, { XK_Alt_L, XK_Alt_R } },
    { 0x13, { XK_Pause } },       { 0x14, { XK_Caps_Lock } },
    { 0x1B, { XK_Escape } },      { 0x20, { XK_space } },
    { 0x21, { XK_Prior } },       { 0x22, { XK_Next } },
    { 0x23, { XK_End } },         { 0x24, { XK_Home } },
    { 0x25, { XK_Left } },        { 0x26, { XK_Up } },
    { 0x27, { XK_Right } },       { 0x28, { XK_Down } },
    { 0x2C, { XK_Print } },       { 0x2D, { XK_Insert } },
    { 0x2E, { XK_Delete } },
    { 0x5B, { XK_Super_L } },     { 0x5C, { XK_Super_R } },
    { 0x5D, { XK_Menu } },
    { 0x6A, { XK_KP_Multiply } }, { 0x6B, { XK_KP_Add } },
    { 0x6D, { XK_KP_Subtract } }, { 0x6E, { XK_KP_Decimal } },
    { 0x6F, { XK_KP_Divide } },
    { 0x90, { XK_Num_Lock } },    { 0x91, { XK_Scroll_Lock } },
    { 0xA0, { XK_Shift_L } },     { 0xA1, { XK_Shift_R } },
    { 0xA2, { XK_Control_L } },   { 0xA3, { XK_Control_R } },
    { 0xA4, { XK_Alt_L } },       { 0xA5, { XK_Alt_R } },
    { 0xBA, { XK_semicolon } },   { 0xBB, { XK_equal } },
    { 0xBC, { XK_comma } },       { 0xBD, { XK_minus } },
    { 0xBE, { XK_period } },      { 0xBF, { XK_slash } },
    { 0xC0, { XK_grave } },       { 0xDB, { XK_bracketleft } },
    { 0xDC, { XK_backslash } },   { 0xDD, { XK_bracketright } },
    { 0xDE, { XK_apostrophe } },
};

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static Display *dpy;
static int tried;

/* Fill ks[0..1] for vk; returns 0 if the key is unknown. */
static int lookup(int vk, KeySym ks[2])
{
    unsigned int i;
    ks[0] = ks[1] = NoSymbol;
    if (vk >= 0x41 && vk <= 0x5A)
        ks[0] = XK_a + (vk - 0x41);
    else if (vk >= 0x30 && vk <= 0x39)
        ks[0] = XK_0 + (vk - 0x30);
    else if (vk >= 0x60 && vk <= 0x69)
        ks[0] = XK_KP_0 + (vk - 0x60);
    else if (vk >= 0x70 && vk <= 0x87)
        ks[0] = XK_F1 + (vk - 0x70);
    else
        for (i = 0; i < sizeof keymap / sizeof keymap[0]; i++)
            if (keymap[i].vk == vk) {
                ks[0] = keymap[i].ks[0];
                ks[1] = keymap[i].ks[1];
                break;
            }
    return ks[0] != NoSymbol;
}

/* Caller holds lock and has an open display. */
static int key_down(int vk)
{
    KeySym ks[2];
    char keys[32];
    int i;

    if (vk == 0x01 || vk == 0x02 || vk == 0x04) {   /* mouse buttons */
        Window root, child;
        int rx, ry, wx, wy;
        unsigned int mask;
        unsigned int want = vk == 0x01 ? Button1Mask :
                            vk == 0x02 ? Button3Mask : Button2Mask;
        if (!XQueryPointer(dpy, DefaultRootWindow(dpy), &root, &child,
                           &rx, &ry, &wx, &wy, &mask))
            return 0;
        return (mask & want) != 0;
    }
    if (!lookup(vk, ks))
        return 0;
    XQueryKeymap(dpy, keys);
    for (i = 0; i < 2 && ks[i] != NoSymbol; i++) {
        KeyCode kc = XKeysymToKeycode(dpy, ks[i]);
        if (kc && (keys[kc / 8] & (1 << (kc % 8))))
            return 1;
    }
    return 0;
}

short GetAsyncKeyState(int vKey)
{
    int down = 0;
    pthread_mutex_lock(&lock);
    if (!tried) {                   /* open the display once */
        tried = 1;
        dpy = XOpenDisplay(NULL);
    }
    if (dpy)
        down = key_down(vKey);
    pthread_mutex_unlock(&lock);
    return down ? (short)0x8000 : 0;
}
