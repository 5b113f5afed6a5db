/*
 * Stand-in for the modem lines of a real serial port. The serial line here is a pseudo-terminal pair
 * (socat), and a pty has no modem lines: ioctl TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC fail on it with
 * ENOTTY, which makes Mono's SerialPort.Open (DTR/RTS handling) fail. Loaded with LD_PRELOAD, this
 * library wraps ioctl: when one of those four fails with ENOTTY it succeeds instead, keeping the line
 * state in a variable (DTR and RTS as set, CTS, DSR and CD always on) that TIOCMGET returns.
 * Every other call goes to the real ioctl unchanged.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

static int lines = TIOCM_DTR | TIOCM_RTS;

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...) = 0;
    va_list ap;
    void *arg;
    int result;
    int saved_errno = errno;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);

    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");

    result = real_ioctl(fd, request, arg);
    if (result != -1 || errno != ENOTTY)
        return result;

    switch (request)
    {
    case TIOCMGET:
        *(int *)arg = lines | TIOCM_CTS | TIOCM_DSR | TIOCM_CD;
        break;
    case TIOCMSET:
        lines = *(int *)arg & (TIOCM_DTR | TIOCM_RTS);
        break;
    case TIOCMBIS:
        lines |= *(int *)arg & (TIOCM_DTR | TIOCM_RTS);
        break;
    case TIOCMBIC:
        lines &= ~(*(int *)arg & (TIOCM_DTR | TIOCM_RTS));
        break;
    default:
        return result;
    }
    errno = saved_errno;
    return 0;
}
