/*
 * Stand-in for the Windows system libraries the program calls (kernel32, user32, advapi32).
 * Mono has no such libraries; MineSched.exe.config maps them here with <dllmap>. Each entry point
 * answers as a plain Windows without the feature would: no console to attach, no file mappings,
 * no registry keys, no user location. Window calls do nothing.
 * Error codes are left in errno, where Mono reads the last Win32 error from.
 */
#include <errno.h>
#include <stdint.h>
#include <stddef.h>

typedef int32_t BOOL;
typedef uint32_t DWORD;

#define ERROR_FILE_NOT_FOUND 2
#define ERROR_INVALID_HANDLE 6
#define GEOID_NOT_AVAILABLE ((DWORD)-1)

/* kernel32 */

BOOL AttachConsole(int32_t processId)
{
    errno = ERROR_INVALID_HANDLE;
    return 0;
}

BOOL GetBinaryType(const char *applicationName, DWORD *binaryType)
{
    errno = ERROR_FILE_NOT_FOUND;
    return 0;
}

DWORD GetUserGeoID(int32_t geoClass)
{
    return GEOID_NOT_AVAILABLE;
}

void *OpenFileMapping(DWORD desiredAccess, BOOL inheritHandle, const char *name)
{
    errno = ERROR_FILE_NOT_FOUND;
    return NULL;
}

void *MapViewOfFile(void *fileMapping, DWORD desiredAccess, int32_t offsetHigh, int32_t offsetLow, int32_t bytesToMap)
{
    errno = ERROR_INVALID_HANDLE;
    return NULL;
}

BOOL UnmapViewOfFile(void *baseAddress)
{
    errno = ERROR_INVALID_HANDLE;
    return 0;
}

BOOL CloseHandle(void *handle)
{
    errno = ERROR_INVALID_HANDLE;
    return 0;
}

/* user32 */

intptr_t SendMessage(void *window, int32_t message, int32_t wParam, intptr_t lParam)
{
    return 0;
}

BOOL LockWindowUpdate(void *window)
{
    return 1;
}

/* advapi32 */

int32_t RegOpenKeyEx(uintptr_t key, const void *subKey, int32_t options, int32_t desired, uintptr_t *result)
{
    *result = 0;
    return ERROR_FILE_NOT_FOUND;
}

int32_t RegQueryValueExW(uintptr_t key, const void *valueName, int32_t reserved, DWORD *type, void *data, DWORD *dataSize)
{
    errno = ERROR_FILE_NOT_FOUND;
    return ERROR_FILE_NOT_FOUND;
}
