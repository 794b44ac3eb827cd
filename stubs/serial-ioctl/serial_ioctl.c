/*
 * Stand-in for a real serial port's modem lines (LD_PRELOAD library).
 * A pseudo-terminal has no modem lines, so Mono's SerialPort.Open() fails on it with
 * "Inappropriate ioctl". This library answers the modem-line ioctls on a pseudo-terminal:
 * TIOCMGET reports DSR, CTS and CD as set; TIOCMSET, TIOCMBIS and TIOCMBIC succeed.
 * Every other call goes to the real ioctl.
 * Build: gcc -shared -fPIC -o libserial_ioctl.so serial_ioctl.c -ldl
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
    if (rc == -1 && (errno == ENOTTY || errno == EINVAL)) {
        switch (request) {
        case TIOCMGET:
            *(int *)arg = TIOCM_DSR | TIOCM_CTS | TIOCM_CD;
            return 0;
        case TIOCMSET:
        case TIOCMBIS:
        case TIOCMBIC:
            return 0;
        }
    }
    return rc;
}
