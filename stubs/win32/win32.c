/* Stand-in for the few user32.dll and kernel32.dll functions that JcControl.Win32 imports.
   Built into libwin32.so by the build and mapped with <dllmap> in App.config. */
#include <errno.h>
#include <fcntl.h>
#include <stdio.h>
#include <sys/file.h>

#define ERROR_ALREADY_EXISTS 183

static int last_error;

/* A named mutex: an exclusive lock on a file named after it, held until the process ends.
   A second holder, in this process or another, gets ERROR_ALREADY_EXISTS. */
long CreateMutex(void *attributes, int initial_owner, const char *name)
{
    char path[512];
    snprintf(path, sizeof path, "/tmp/%s.mutex", name);
    int fd = open(path, O_CREAT | O_RDWR, 0666);
    last_error = 0;
    if (fd >= 0 && flock(fd, LOCK_EX | LOCK_NB) != 0 && errno == EWOULDBLOCK)
    {
        last_error = ERROR_ALREADY_EXISTS;
    }
    return fd;
}

int GetLastError(void)
{
    return last_error;
}

int GetDoubleClickTime(void)
{
    return 500;
}

/* There is no window manager to hand a drag to: both calls only return. */
int ReleaseCapture(void)
{
    return 1;
}

long SendMessage(void *window, int message, int wparam, int lparam)
{
    return 0;
}
