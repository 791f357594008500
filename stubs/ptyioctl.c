/*
 * Stand-in for a real serial device's modem-control lines, preloaded with LD_PRELOAD.
 * Mono's SerialPort sets DTR/RTS on open, which fails with ENOTTY on a socat pseudo-terminal.
 * Where the real ioctl fails with ENOTTY for TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC, this reports
 * success (TIOCMGET reads no lines set); every other call is passed through unchanged.
 * Build: gcc -shared -fPIC -o stubs/ptyioctl.so stubs/ptyioctl.c -ldl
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
	int ret;

	va_start(ap, request);
	arg = va_arg(ap, void *);
	va_end(ap);
	if (!real_ioctl)
		real_ioctl = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
	ret = real_ioctl(fd, request, arg);
	if (ret == -1 && errno == ENOTTY &&
	    (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)) {
		if (request == TIOCMGET)
			*(int *)arg = 0;
		return 0;
	}
	return ret;
}
