/*
 * ptyserial.c - preload shim so Mono's System.IO.Ports can use a pseudo-terminal as the
 * DH-PSX scale's serial port (stubs/scale, not part of the POS).
 *
 * Mono's SerialPort.Open() sets the DTR/RTS modem lines (TIOCMGET/TIOCMSET); a pseudo-terminal
 * has no modem lines and the kernel answers ENOTTY or EINVAL, so Open() throws
 * "Inappropriate ioctl for device". This shim lets the modem-line ioctls succeed on a device
 * that has none (all lines read as off); everything else goes to the C library unchanged.
 *
 * build: gcc -shared -fPIC -O2 -o libptyserial.so ptyserial.c -ldl
 * use:   LD_PRELOAD=/path/to/libptyserial.so mono SOLRANIX.ZM.POS.exe
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...) = 0;
    va_list ap;
    void *arg;
    int rc;

    if (!real_ioctl)
    {
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    }
    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);

    rc = real_ioctl(fd, request, arg);
    if ((rc == -1) && ((errno == ENOTTY) || (errno == EINVAL)) &&
        ((request == TIOCMGET) || (request == TIOCMSET) || (request == TIOCMBIS) || (request == TIOCMBIC)))
    {
        if ((request == TIOCMGET) && arg)
        {
            *(int *)arg = 0;
        }
        rc = 0;
    }
    return rc;
}
