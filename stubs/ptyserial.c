/*
 * Preload shim for running the program against the Arduino's stand-in on a pseudo-terminal.
 * Mono's SerialPort.Open sets DTR and RTS through modem-line ioctls, which a pseudo-terminal
 * refuses ("Inappropriate ioctl for device"). Where the real call fails that way, these calls
 * succeed instead; every other ioctl goes through unchanged.
 *
 * Build: gcc -shared -fPIC -o stubs/ptyserial.so stubs/ptyserial.c -ldl
 * Use:   LD_PRELOAD=$PWD/stubs/ptyserial.so mono ...
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, void *) = 0;
    va_list args;
    void *argument;
    int result;

    va_start(args, request);
    argument = va_arg(args, void *);
    va_end(args);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
    result = real_ioctl(fd, request, argument);
    if (result == -1 && (errno == ENOTTY || errno == EINVAL) &&
        (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC))
    {
        if (request == TIOCMGET)
            *(int *)argument = TIOCM_DTR | TIOCM_RTS;
        return 0;
    }
    return result;
}
