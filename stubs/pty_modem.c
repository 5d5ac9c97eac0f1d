/*
 * Stand-in for the modem lines of the robot's Bluetooth serial module, when a
 * socat pseudo-terminal plays the module: loaded with LD_PRELOAD, it answers the
 * modem-control ioctls that a pty refuses, so that Mono's SerialPort can open it.
 * Only when the real call fails: TIOCMGET reports no lines set, TIOCMSET,
 * TIOCMBIS and TIOCMBIC succeed.
 * Build: gcc -shared -fPIC -o stubs/pty_modem.so stubs/pty_modem.c -ldl
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, void *);
    va_list args;
    void *arg;
    int result;

    va_start(args, request);
    arg = va_arg(args, void *);
    va_end(args);
    if (!real_ioctl)
    {
        real_ioctl = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
    }
    result = real_ioctl(fd, request, arg);
    if (-1 == result && TIOCMGET == request)
    {
        *(int *)arg = 0;
        return 0;
    }
    if (-1 == result && (TIOCMSET == request || TIOCMBIS == request || TIOCMBIC == request))
    {
        return 0;
    }
    return result;
}
