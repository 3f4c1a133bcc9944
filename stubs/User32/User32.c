/*
 * Plain stand-in for the Windows desktop's User32.dll, for running ServiceManager
 * under Mono on Linux. It is not the Windows library and holds only what the
 * program imports: GetForegroundWindow.
 *
 * GetForegroundWindow always answers NULL: no window of this program is in the
 * foreground, so the program skips its screen capture.
 *
 * Built by src/ServiceManager.csproj into libUser32.so beside the exe, where
 * Mono finds it for [DllImport("User32.dll")].
 */
#include <stddef.h>

void *GetForegroundWindow(void)
{
    return NULL;
}
