/*
 * Stand-in for the two Windows calls that Mono lacks and the program makes:
 *   iphlpapi.dll SendARP   (CLanIf.GetMacAddress, on every LAN connect)
 *   User32.dll   PrintWindow (CaptureScreenShot of the four windows)
 * The program's .config maps both DLL names to this library (Mono <dllmap>).
 * SendARP answers from the kernel's ARP table, or with the MAC of a local interface
 * that owns the address; PrintWindow copies the X11 window's pixels into the
 * libgdiplus Graphics whose HDC Mono's Graphics.GetHdc() handed out.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <dlfcn.h>
#include <ifaddrs.h>
#include <netinet/in.h>
#include <arpa/inet.h>
#include <X11/Xlib.h>
#include <X11/Xutil.h>

#define ERROR_BAD_NET_NAME 67

static int parse_mac(const char *text, unsigned char *mac, int *mac_len)
{
	unsigned int b[6];
	int i;
	if (sscanf(text, "%x:%x:%x:%x:%x:%x", &b[0], &b[1], &b[2], &b[3], &b[4], &b[5]) != 6 || *mac_len < 6)
		return ERROR_BAD_NET_NAME;
	for (i = 0; i < 6; i++)
		mac[i] = (unsigned char)b[i];
	*mac_len = 6;
	return 0;
}

/* dst_ip: IPv4 address bytes in network order, as the program builds it. */
int SendARP(int dst_ip, int src_ip, unsigned char *mac, int *mac_len)
{
	char want[INET_ADDRSTRLEN], ip[64], hw[64], line[256], path[128];
	struct in_addr addr;
	struct ifaddrs *ifs, *it;
	FILE *f;
	int ret = ERROR_BAD_NET_NAME;

	(void)src_ip;
	addr.s_addr = (in_addr_t)dst_ip;
	inet_ntop(AF_INET, &addr, want, sizeof want);

	if ((f = fopen("/proc/net/arp", "r")) != NULL) {
		while (ret != 0 && fgets(line, sizeof line, f))
			if (sscanf(line, "%63s %*s %*s %63s", ip, hw) == 2 && strcmp(ip, want) == 0
			    && strcmp(hw, "00:00:00:00:00:00") != 0)
				ret = parse_mac(hw, mac, mac_len);
		fclose(f);
	}
	if (ret != 0 && getifaddrs(&ifs) == 0) {
		for (it = ifs; ret != 0 && it; it = it->ifa_next)
			if (it->ifa_addr && it->ifa_addr->sa_family == AF_INET
			    && ((struct sockaddr_in *)it->ifa_addr)->sin_addr.s_addr == addr.s_addr) {
				snprintf(path, sizeof path, "/sys/class/net/%s/address", it->ifa_name);
				if ((f = fopen(path, "r")) != NULL) {
					if (fgets(line, sizeof line, f))
						ret = parse_mac(line, mac, mac_len);
					fclose(f);
				}
			}
		freeifaddrs(ifs);
	}
	return ret;
}

static int ignore_x_error(Display *d, XErrorEvent *e) { (void)d; (void)e; return 0; }

/* hwnd: the X window id behind Control.Handle; hdc: the GpGraphics* of Graphics.GetHdc(). */
int PrintWindow(void *hwnd, void *hdc, unsigned int flags)
{
	typedef int (*create_fn)(int, int, int, int, unsigned char *, void **);
	typedef int (*draw_fn)(void *, void *, int, int);
	typedef int (*img_fn)(void *);
	typedef int (*dc_fn)(void *, void **);
	typedef int (*rdc_fn)(void *, void *);
	void *gdip = dlopen("libgdiplus.so.0", RTLD_LAZY), *bitmap = NULL, *dc;
	Display *dpy;
	XWindowAttributes wa;
	XImage *img;
	int x, y, ok = 0;

	(void)flags;
	if (gdip == NULL || (dpy = XOpenDisplay(NULL)) == NULL)
		return 0;
	XSetErrorHandler(ignore_x_error);
	if (XGetWindowAttributes(dpy, (Window)hwnd, &wa)
	    && (img = XGetImage(dpy, (Window)hwnd, 0, 0, wa.width, wa.height, AllPlanes, ZPixmap)) != NULL) {
		unsigned char *px = (unsigned char *)malloc((size_t)wa.width * wa.height * 4);
		for (y = 0; y < wa.height; y++)
			for (x = 0; x < wa.width; x++) {
				unsigned long p = XGetPixel(img, x, y);
				unsigned char *o = px + ((size_t)y * wa.width + x) * 4;
				o[0] = p & 0xff; o[1] = (p >> 8) & 0xff; o[2] = (p >> 16) & 0xff; o[3] = 0xff;
			}
		/* GetHdc left the Graphics busy: release it, draw, and take the DC again for ReleaseHdc. */
		((rdc_fn)dlsym(gdip, "GdipReleaseDC"))(hdc, hdc);
		if (((create_fn)dlsym(gdip, "GdipCreateBitmapFromScan0"))(wa.width, wa.height, wa.width * 4,
		                                                          0x26200A /* 32bppARGB */, px, &bitmap) == 0) {
			ok = ((draw_fn)dlsym(gdip, "GdipDrawImageI"))(hdc, bitmap, 0, 0) == 0;
			((img_fn)dlsym(gdip, "GdipDisposeImage"))(bitmap);
		}
		((dc_fn)dlsym(gdip, "GdipGetDC"))(hdc, &dc);
		free(px);
		XDestroyImage(img);
	}
	XCloseDisplay(dpy);
	return ok;
}
