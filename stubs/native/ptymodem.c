/* Stand-in for the modem-control lines (RTS, DTR ...) of a serial port, which a pseudo-terminal lacks. Preloaded into
   mono (LD_PRELOAD=.../libptymodem.so), it keeps the lines that TIOCMSET/TIOCMBIS/TIOCMBIC set on a pty and gives
   them back to TIOCMGET, where the pty would fail with ENOTTY and make Mono's SerialPort.Open throw. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <unistd.h>

static int lines[1024];

int ioctl(int fd, unsigned long request, ...)
{
	static int (*real)(int, unsigned long, void *);
	va_list ap;
	int *bits, r;
	va_start(ap, request);
	bits = va_arg(ap, int *);
	va_end(ap);
	if (!real)
		real = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
	r = real(fd, request, bits);
	if (r == -1 && errno == ENOTTY && fd >= 0 && fd < 1024 && isatty(fd))
		switch (request) {
		case TIOCMGET: *bits = lines[fd]; return 0;
		case TIOCMSET: lines[fd] = *bits; return 0;
		case TIOCMBIS: lines[fd] |= *bits; return 0;
		case TIOCMBIC: lines[fd] &= ~*bits; return 0;
		default: errno = ENOTTY;
		}
	return r;
}
