/*
 * Stand-in for Windows' user32.dll under Mono on Linux, built as libuser32.so beside the programs
 * that call it: only the functions the plugin, the host stand-in and the tests call, with their
 * structures laid out as Windows lays them out. keybd_event does what Windows does with an
 * injected key: each low-level keyboard hook gets it, newest first, and a non-zero answer
 * swallows it; a key not swallowed goes as WM_INPUT to each window registered for raw keyboard
 * input, through the window procedure set for it. Lock key states are not kept here.
 */
#include <stdint.h>
#include <string.h>

#define WH_KEYBOARD_LL 13
#define GWL_WNDPROC (-4)
#define WM_INPUT 0x00FF
#define WM_KEYDOWN 0x0100
#define WM_KEYUP 0x0101
#define WM_SYSKEYDOWN 0x0104
#define WM_SYSKEYUP 0x0105
#define KEYEVENTF_KEYUP 0x2
#define LLKHF_INJECTED 0x10
#define LLKHF_UP 0x80
#define RIM_INPUTSINK 1
#define RIM_TYPEKEYBOARD 1
#define RI_KEY_BREAK 1
#define RID_INPUT 0x10000003
#define VK_MENU 0x12
#define MAX_ITEMS 32

typedef void *HWND;
typedef intptr_t LRESULT;
typedef LRESULT (*HOOKPROC)(int code, uintptr_t wParam, void *lParam);
typedef LRESULT (*WNDPROC)(HWND hWnd, uint32_t msg, uintptr_t wParam, intptr_t lParam);

typedef struct { uint32_t vkCode, scanCode, flags, time; uintptr_t dwExtraInfo; } KBDLLHOOKSTRUCT;
typedef struct { uint32_t dwType, dwSize; void *hDevice; uintptr_t wParam; } RAWINPUTHEADER;
typedef struct { uint16_t MakeCode, Flags, Reserved, VKey; uint32_t Message, ExtraInformation; } RAWKEYBOARD;
typedef struct { RAWINPUTHEADER header; RAWKEYBOARD keyboard; } RAWINPUT;
typedef struct { uint16_t usUsagePage, usUsage; uint32_t dwFlags; HWND hwndTarget; } RAWINPUTDEVICE;

static HOOKPROC hooks[MAX_ITEMS];
static HWND rawInputWindows[MAX_ITEMS];
static int rawInputWindowCount;
static struct { HWND hWnd; intptr_t proc; } windowProcs[MAX_ITEMS];
static RAWINPUT currentInput;
static int altDown;

void *SetWindowsHookEx(int idHook, HOOKPROC proc, void *hInstance, uint32_t threadId)
{
    int i;
    if (idHook != WH_KEYBOARD_LL) return NULL;
    for (i = 0; i < MAX_ITEMS; i++)
        if (!hooks[i]) { hooks[i] = proc; return (void *)(intptr_t)(i + 1); }
    return NULL;
}

int UnhookWindowsHookEx(void *hook)
{
    intptr_t i = (intptr_t)hook - 1;
    if (i < 0 || i >= MAX_ITEMS || !hooks[i]) return 0;
    hooks[i] = NULL;
    return 1;
}

LRESULT CallNextHookEx(void *hook, int code, uintptr_t wParam, void *lParam)
{
    return 0;
}

int RegisterRawInputDevices(RAWINPUTDEVICE *devices, uint32_t count, uint32_t size)
{
    uint32_t i;
    if (size != sizeof(RAWINPUTDEVICE)) return 0;
    for (i = 0; i < count; i++)
        if (devices[i].usUsagePage == 1 && devices[i].usUsage == 6 && rawInputWindowCount < MAX_ITEMS)
            rawInputWindows[rawInputWindowCount++] = devices[i].hwndTarget;
    return 1;
}

static intptr_t *WindowProc(HWND hWnd)
{
    int i;
    for (i = 0; i < MAX_ITEMS; i++)
        if (windowProcs[i].hWnd == hWnd || !windowProcs[i].hWnd) { windowProcs[i].hWnd = hWnd; return &windowProcs[i].proc; }
    return NULL;
}

intptr_t SetWindowLongPtr(HWND hWnd, int index, intptr_t newLong)
{
    intptr_t *proc, previous;
    if (index != GWL_WNDPROC || !(proc = WindowProc(hWnd))) return 0;
    previous = *proc;
    *proc = newLong;
    return previous;
}

int32_t SetWindowLong(HWND hWnd, int index, int32_t newLong)
{
    return (int32_t)SetWindowLongPtr(hWnd, index, newLong);
}

LRESULT CallWindowProc(intptr_t previous, HWND hWnd, uint32_t msg, uintptr_t wParam, intptr_t lParam)
{
    return previous ? ((WNDPROC)previous)(hWnd, msg, wParam, lParam) : 0;
}

uint32_t GetRawInputData(void *rawInput, uint32_t command, void *data, uint32_t *size, uint32_t headerSize)
{
    if (rawInput != &currentInput || command != RID_INPUT || headerSize != sizeof(RAWINPUTHEADER)) return (uint32_t)-1;
    if (!data) { *size = sizeof(RAWINPUT); return 0; }
    if (*size < sizeof(RAWINPUT)) return (uint32_t)-1;
    memcpy(data, &currentInput, sizeof(RAWINPUT));
    return sizeof(RAWINPUT);
}

void keybd_event(uint8_t vk, uint8_t scan, uint32_t flags, uintptr_t extraInfo)
{
    int up = (flags & KEYEVENTF_KEYUP) != 0, i;
    uint32_t msg;
    KBDLLHOOKSTRUCT hookStruct = { vk, scan, LLKHF_INJECTED | (up ? LLKHF_UP : 0), 0, extraInfo };
    intptr_t *proc;

    if (vk == VK_MENU && !up) altDown = 1;
    msg = altDown ? (up ? WM_SYSKEYUP : WM_SYSKEYDOWN) : (up ? WM_KEYUP : WM_KEYDOWN);
    if (vk == VK_MENU && up) altDown = 0;

    for (i = MAX_ITEMS - 1; i >= 0; i--)
        if (hooks[i] && (int)hooks[i](0, msg, &hookStruct) != 0) return;

    memset(&currentInput, 0, sizeof(currentInput));
    currentInput.header.dwType = RIM_TYPEKEYBOARD;
    currentInput.header.dwSize = sizeof(RAWINPUT);
    currentInput.header.wParam = RIM_INPUTSINK;
    currentInput.keyboard.MakeCode = scan;
    currentInput.keyboard.Flags = up ? RI_KEY_BREAK : 0;
    currentInput.keyboard.VKey = vk;
    currentInput.keyboard.Message = msg;
    currentInput.keyboard.ExtraInformation = (uint32_t)extraInfo;
    for (i = 0; i < rawInputWindowCount; i++)
        if ((proc = WindowProc(rawInputWindows[i])) && *proc)
            ((WNDPROC)*proc)(rawInputWindows[i], WM_INPUT, RIM_INPUTSINK, (intptr_t)&currentInput);
}
