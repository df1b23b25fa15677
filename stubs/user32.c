/* Stand-in for Windows' user32.dll on X11, so that AutoText runs with Mono on Linux: exactly the
   user32 functions that AutoText calls, built as libuser32.so, which Mono loads for
   DllImport("user32.dll"). The global low-level hooks see every key and button event of the X
   display through the RECORD extension, keys injected by keybd_event included; keybd_event
   injects through the XTEST extension. Built by src/AutoText.csproj with: gcc -lX11 -lXtst */
#include <X11/Xlib.h>
#include <X11/XKBlib.h>
#include <X11/Xproto.h>
#include <X11/keysym.h>
#include <X11/extensions/record.h>
#include <X11/extensions/XTest.h>
#include <pthread.h>
#include <stdint.h>

typedef intptr_t (*HOOKPROC)(int code, uintptr_t wParam, intptr_t lParam);

enum { WH_KEYBOARD_LL = 13, WM_KEYDOWN = 256, WM_KEYUP = 257, WM_LBUTTONDOWN = 513, WM_LBUTTONUP = 514,
       KEYEVENTF_KEYUP = 2 };

struct KBDLLHOOKSTRUCT { uint32_t vkCode, scanCode, flags, time; uintptr_t extraInfo; };
struct MSLLHOOKSTRUCT { int32_t x, y; uint32_t mouseData, flags, time; uintptr_t extraInfo; };

/* Windows virtual-key codes with their X keysyms and, for a key that types a character, that
   character with Shift on a US keyboard (its keysym is the character without Shift). The letters
   A-Z (65-90, keysyms a-z) are not listed. */
static const struct { unsigned vk; KeySym sym; char shifted; } keys[] = {
    {8, XK_BackSpace}, {9, XK_Tab}, {13, XK_Return}, {32, ' ', ' '}, {33, XK_Prior}, {34, XK_Next},
    {35, XK_End}, {36, XK_Home}, {37, XK_Left}, {38, XK_Up}, {39, XK_Right}, {40, XK_Down},
    {45, XK_Insert}, {46, XK_Delete}, {48, '0', ')'}, {49, '1', '!'}, {50, '2', '@'}, {51, '3', '#'},
    {52, '4', '$'}, {53, '5', '%'}, {54, '6', '^'}, {55, '7', '&'}, {56, '8', '*'}, {57, '9', '('},
    {160, XK_Shift_L}, {161, XK_Shift_R}, {162, XK_Control_L}, {163, XK_Control_R}, {164, XK_Alt_L},
    {165, XK_Alt_R}, {186, ';', ':'}, {187, '=', '+'}, {188, ',', '<'}, {189, '-', '_'}, {190, '.', '>'},
    {191, '/', '?'}, {192, '`', '~'}, {219, '[', '{'}, {220, '\\', '|'}, {221, ']', '}'}, {222, '\'', '"'},
};
#define KEY_COUNT (sizeof keys / sizeof keys[0])

static pthread_once_t started = PTHREAD_ONCE_INIT;
static Display *display;        /* for the queries and XTEST, from any thread */
static HOOKPROC hooks[2];       /* the keyboard and the mouse hook procedure, or none */
static volatile unsigned char keyDown[256];

static unsigned vk_of(KeySym sym)
{
    if (sym >= XK_a && sym <= XK_z)
        return sym - XK_a + 'A';
    for (unsigned i = 0; i < KEY_COUNT; i++)
        if (keys[i].sym == sym)
            return keys[i].vk;
    return 0;
}

static KeySym sym_of(unsigned vk)
{
    if (vk >= 'A' && vk <= 'Z')
        return vk - 'A' + XK_a;
    for (unsigned i = 0; i < KEY_COUNT; i++)
        if (keys[i].vk == vk)
            return keys[i].sym;
    return NoSymbol;
}

static void on_event(XPointer closure, XRecordInterceptData *data)
{
    xEvent *event = (xEvent *)data->data;
    HOOKPROC proc;
    if (data->category == XRecordFromServer) {
        int type = event->u.u.type & 0x7f, detail = event->u.u.detail;
        if (type == KeyPress || type == KeyRelease) {
            struct KBDLLHOOKSTRUCT key = { vk_of(XkbKeycodeToKeysym(display, detail, 0, 0)), detail - 8, 0,
                                           event->u.keyButtonPointer.time, 0 };
            keyDown[key.vkCode] = type == KeyPress;
            if (key.vkCode && (proc = hooks[0]))
                proc(0, type == KeyPress ? WM_KEYDOWN : WM_KEYUP, (intptr_t)&key);
        } else if (detail == Button1 && (proc = hooks[1])) {
            struct MSLLHOOKSTRUCT mouse = { event->u.keyButtonPointer.rootX, event->u.keyButtonPointer.rootY,
                                            0, 0, event->u.keyButtonPointer.time, 0 };
            proc(0, type == ButtonPress ? WM_LBUTTONDOWN : WM_LBUTTONUP, (intptr_t)&mouse);
        }
    }
    XRecordFreeData(data);
}

static void *record(void *unused)
{
    Display *dataDisplay = XOpenDisplay(NULL);
    XRecordClientSpec clients = XRecordAllClients;
    XRecordRange *range = XRecordAllocRange();
    range->device_events.first = KeyPress;
    range->device_events.last = ButtonRelease;
    XRecordContext context = XRecordCreateContext(display, 0, &clients, 1, &range, 1);
    XSync(display, False);
    XRecordEnableContext(dataDisplay, context, on_event, NULL);
    return NULL;
}

static void start(void)
{
    pthread_t thread;
    XInitThreads();
    display = XOpenDisplay(NULL);
    pthread_create(&thread, NULL, record, NULL);
}

void *SetWindowsHookEx(int hookId, HOOKPROC proc, void *module, unsigned threadId)
{
    pthread_once(&started, start);
    hooks[hookId - WH_KEYBOARD_LL] = proc;
    return (void *)(intptr_t)hookId;
}

int UnhookWindowsHookEx(void *hook)
{
    hooks[(intptr_t)hook - WH_KEYBOARD_LL] = NULL;
    return 1;
}

intptr_t CallNextHookEx(void *hook, int code, uintptr_t wParam, intptr_t lParam)
{
    return 0;
}

/* The window with the input focus. */
int GetForegroundWindow(void)
{
    Window window;
    int revertTo;
    pthread_once(&started, start);
    XGetInputFocus(display, &window, &revertTo);
    return (int)window;
}

/* The high bit is set while the key is down; 16 (VK_SHIFT) is either Shift key. */
unsigned short GetKeyState(int vk)
{
    pthread_once(&started, start);
    return (vk == 16 ? keyDown[160] || keyDown[161] : keyDown[vk & 255]) ? 0x8000 : 0;
}

/* The character that the key types on a US keyboard, with Shift when keyboardState[16] has its high bit. */
int ToUnicode(unsigned vk, unsigned scanCode, const unsigned char *keyboardState, uint16_t *buffer, int size,
              unsigned flags)
{
    int shift = keyboardState[16] & 0x80, c = 0;
    if (vk >= 'A' && vk <= 'Z')
        c = shift ? vk : vk - 'A' + 'a';
    for (unsigned i = 0; i < KEY_COUNT; i++)
        if (keys[i].vk == vk && keys[i].shifted)
            c = shift ? keys[i].shifted : (int)keys[i].sym;
    if (size < 2)
        return 0;
    buffer[0] = c;
    buffer[1] = 0;
    return c != 0;
}

void keybd_event(unsigned char vk, unsigned char scanCode, unsigned flags, uintptr_t extraInfo)
{
    pthread_once(&started, start);
    KeyCode code = XKeysymToKeycode(display, sym_of(vk));
    if (code) {
        XTestFakeKeyEvent(display, code, !(flags & KEYEVENTF_KEYUP), CurrentTime);
        XFlush(display);
    }
}
