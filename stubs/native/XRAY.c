/* Stand-in for XRAY, the X-ray flat-panel imager driver that HIS_XRAYImager calls: one sensor; an acquisition
   exposes a 16-bit frame, SaveImage writes the last frame as xray_NNNN.pgm into $XRAY_IMAGE_DIR (default: the
   working folder), and each step is reported through the callback. */
#include <math.h>
#include <stdio.h>
#include <stdlib.h>

#define W 256
#define H 256
#define OK 0
#define FAIL 1

typedef void (*callback_t)(const char *);

static callback_t callback;
static unsigned short frame[H][W];
static unsigned frames;
static char message[512] = "no sensor initialized";

static void report(void)
{
	if (callback)
		callback(message);
}

unsigned int InitializeSensor(void)
{
	frames = 0;
	snprintf(message, sizeof message, "sensor 1 of 1 initialized, %dx%d", W, H);
	report();
	return OK;
}

unsigned int GetNumberSensors(void) { return 1; }

void SetCallBackPointer(callback_t f) { callback = f; }

void InvokeCallBack(void) { report(); }

/* a dark offset plus a round exposure field that falls off from the centre, and the frame number */
unsigned int AcquireImage(void)
{
	int x, y;
	frames++;
	for (y = 0; y < H; y++)
		for (x = 0; x < W; x++) {
			double r2 = ((x - W / 2.0) * (x - W / 2.0) + (y - H / 2.0) * (y - H / 2.0)) / (W * W / 4.0);
			frame[y][x] = (unsigned short)(100 + frames % 100 + (r2 < 1 ? 40000 * (1 - r2) : 0));
		}
	snprintf(message, sizeof message, "frame %u acquired", frames);
	report();
	return OK;
}

unsigned int SaveImage(void)
{
	const char *dir = getenv("XRAY_IMAGE_DIR");
	char path[400];
	FILE *f;
	int x, y;
	if (!frames) {
		snprintf(message, sizeof message, "no frame acquired");
		report();
		return FAIL;
	}
	snprintf(path, sizeof path, "%s/xray_%04u.pgm", dir && *dir ? dir : ".", frames);
	if (!(f = fopen(path, "wb"))) {
		snprintf(message, sizeof message, "cannot write %s", path);
		report();
		return FAIL;
	}
	fprintf(f, "P5\n%d %d\n65535\n", W, H);
	for (y = 0; y < H; y++)
		for (x = 0; x < W; x++) {
			fputc(frame[y][x] >> 8, f);
			fputc(frame[y][x] & 0xff, f);
		}
	fclose(f);
	snprintf(message, sizeof message, "frame %u saved to %s", frames, path);
	report();
	return OK;
}
