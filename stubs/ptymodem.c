/*
 * ptymodem: a tiny LD_PRELOAD library standing in for a USB serial adapter's modem lines.
 *
 * The stand-in devices sit on pseudo-terminals, where the modem-line requests TIOCMGET,
 * TIOCMSET, TIOCMBIS and TIOCMBIC fail with ENOTTY. Mono's SerialPort.Open (it sets DTR/RTS),
 * the program's DTR pulse and avrdude's reset all use them. On a descriptor that refuses them,
 * this library makes those four requests succeed (TIOCMGET reports no line set); every other
 * call goes through unchanged.
 *
 * Build: gcc -shared -fPIC -o ptymodem.so ptymodem.c -ldl
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, void *);
    va_list ap;
    void *arg;
    int rc;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);

    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");

    rc = real_ioctl(fd, request, arg);
    if (rc < 0 && errno == ENOTTY &&
        (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)) {
        if (request == TIOCMGET && arg)
            *(int *)arg = 0;
        errno = 0;
        rc = 0;
    }
    return rc;
}
