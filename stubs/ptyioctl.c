// LD_PRELOAD stand-in for a serial port's modem lines on a pseudo-terminal (which has none): Mono's DTR/RTS ioctls succeed, and TIOCMGET reports them plus the input lines given from outside.
// Build: gcc -shared -fPIC -o stubs/ptyioctl.so stubs/ptyioctl.c -ldl
// Run:   LD_PRELOAD=$PWD/stubs/ptyioctl.so mono ...
// The input lines (DCD 0x40, CTS 0x20, DSR 0x100, RI 0x80: the TIOCM_* bits) are read at each TIOCMGET from the
// file named by PTYIOCTL_LINES_FILE if it is set (a number such as 0x160, so a test or script can change them
// while the program runs), else from the number in PTYIOCTL_LINES, else none.
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/ioctl.h>
#include <unistd.h>

#define MAXFD 1024

static int outputs[MAXFD];  // the lines the program set (DTR, RTS) per descriptor

static int is_pty(int fd)
{
    char path[64], target[256];
    ssize_t n;
    snprintf(path, sizeof path, "/proc/self/fd/%d", fd);
    n = readlink(path, target, sizeof target - 1);
    if (n < 0)
    {
        return 0;
    }
    target[n] = '\0';
    return strncmp(target, "/dev/pts/", 9) == 0 || strcmp(target, "/dev/ptmx") == 0;
}

static int input_lines(void)
{
    const char *file = getenv("PTYIOCTL_LINES_FILE");
    const char *value = getenv("PTYIOCTL_LINES");
    char text[64] = "";
    if (file != NULL)
    {
        FILE *f = fopen(file, "r");
        if (f != NULL)
        {
            if (fgets(text, sizeof text, f) == NULL)
            {
                text[0] = '\0';
            }
            fclose(f);
        }
        return (int)strtol(text, NULL, 0);
    }
    return value != NULL ? (int)strtol(value, NULL, 0) : 0;
}

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...) = NULL;
    va_list ap;
    void *arg;
    int result, saved;
    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);
    if (real_ioctl == NULL)
    {
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    }
    result = real_ioctl(fd, request, arg);
    if (result == 0 || (request != TIOCMGET && request != TIOCMSET && request != TIOCMBIS && request != TIOCMBIC))
    {
        return result;
    }
    saved = errno;
    if (fd < 0 || fd >= MAXFD || arg == NULL || !is_pty(fd))
    {
        errno = saved;
        return result;
    }
    switch (request)
    {
    case TIOCMSET:
        outputs[fd] = *(int *)arg;
        break;
    case TIOCMBIS:
        outputs[fd] |= *(int *)arg;
        break;
    case TIOCMBIC:
        outputs[fd] &= ~*(int *)arg;
        break;
    default:
        *(int *)arg = outputs[fd] | input_lines();
        break;
    }
    return 0;
}
