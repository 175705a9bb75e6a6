/*
 * Stand-in for the parts of Windows' kernel32.dll that ScreenShotWM calls, for running it under Mono
 * on Linux. Mono resolves kernel32.dll inside its own process, so this library is loaded with
 * LD_PRELOAD.
 *
 * A named mutex is an abstract Unix socket bound to its name: the name stays taken while a process
 * holds the handle and is freed when the handle is closed or the process ends.
 */
#include <errno.h>
#include <stdlib.h>
#include <string.h>
#include <sys/socket.h>
#include <sys/un.h>
#include <unistd.h>

#define ERROR_ALREADY_EXISTS 183
#define ERROR_NOT_OWNER 288

struct mutex {
    int fd;
    int owned;
};

void *CreateMutex(void *attributes, int initial_owner, const char *name)
{
    struct sockaddr_un addr;
    struct mutex *m;
    int exists;

    (void)attributes;
    m = calloc(1, sizeof *m);
    m->fd = socket(AF_UNIX, SOCK_STREAM, 0);
    memset(&addr, 0, sizeof addr);
    addr.sun_family = AF_UNIX;
    strncpy(addr.sun_path + 1, name ? name : "", sizeof addr.sun_path - 2);
    exists = bind(m->fd, (struct sockaddr *)&addr,
                  sizeof addr.sun_family + 1 + strlen(addr.sun_path + 1)) != 0;
    m->owned = initial_owner && !exists;
    errno = exists ? ERROR_ALREADY_EXISTS : 0;
    return m;
}

int ReleaseMutex(void *handle)
{
    struct mutex *m = handle;

    if (!m->owned) {
        errno = ERROR_NOT_OWNER;
        return 0;
    }
    m->owned = 0;
    return 1;
}

int CloseHandle(void *handle)
{
    struct mutex *m = handle;

    close(m->fd);
    free(m);
    return 1;
}
