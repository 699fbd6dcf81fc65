/* Stand-in for usb5100.dll, the USB gaussmeter driver that lib5100 (MeterComm) calls: one meter whose Hall
   probe sits in a steady field (USB5100_FIELD_DC / USB5100_FIELD_AC, gauss), read through the range, units, AC/DC,
   zero, relative, hold and analog-out state the calls set. */
#include <math.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef struct { short value; unsigned char range, units, mode, probeType; } MeterReading;
typedef struct { int decimalPlace; char digits[8]; int lcdBits[13]; } LcdData;
typedef struct { float value; unsigned char range, probeType, valid; } DiagMeterReading;

#define HANDLE 1
#define PROBE_STANDARD 1
#define XFER_WORDS 96

static int opened, range = 1, autorange, units, acdc, hold, analog, rel, zeroed;
static int diag, dspdiag, dsprange = 1, dspanalog, filterbits;
static double zero, relref, held;
static int held_valid;
static int eeprom[256];
static int xfer[XFER_WORDS], xfer_pos, xfer_on;

/* decimals shown per range (300, 3K, 30K) and units (G, T, A/m), as MeterComm.GetReading scales them */
static const int decimals[3][3] = { { 1, 2, 2 }, { 3, 1, 1 }, { 2, 3, 0 } };

static double field(void)
{
	const char *s = getenv(acdc ? "USB5100_FIELD_AC" : "USB5100_FIELD_DC");
	return s ? atof(s) : (acdc ? 0.0 : 1000.0);
}

/* meter counts for a field in gauss: 10, 1, 0.1 counts per gauss on the three ranges; A/m is 0.795775 of that */
static double counts(double gauss, int r)
{
	static const double per_gauss[3] = { 10.0, 1.0, 0.1 };
	return gauss * per_gauss[r] * (units == 2 ? 0.795775 : 1.0);
}

static double measure(void)
{
	double b = field() - zero;
	if (rel)
		b -= relref;
	if (autorange)
		for (range = 0; range < 2 && fabs(counts(b, range)) > 2999.5; range++)
			;
	if (hold) {
		if (!held_valid || (hold == 1 && b < held) || (hold == 2 && b > held) || (hold == 3 && fabs(b) > fabs(held)))
			held = b;
		held_valid = 1;
		b = held;
	}
	return b;
}

static short raw(double gauss, int r)
{
	double c = counts(gauss, r);
	return (short)lround(c > 32767 ? 32767 : c < -32768 ? -32768 : c);
}

static int bad(int id) { return id != HANDLE || !opened; }

int openUSB5100(void) { opened = 1; return HANDLE; }
int closeUSB5100(int id) { if (bad(id)) return -1; opened = 0; xfer_on = 0; return 0; }

int fwbGetReading(int id, MeterReading *data)
{
	if (bad(id))
		return -1;
	data->value = raw(measure(), range);
	data->range = range;
	data->units = units;
	data->mode = acdc;
	data->probeType = PROBE_STANDARD;
	return 0;
}

static void seg(LcdData *d, int byte, int bit) { d->lcdBits[byte] |= 1 << bit; }

int fwbGetLCDSnapshot(int id, LcdData *data)
{
	/* segments a..g of digits 1-4 as {byte, bit}, and the points after digits 1-3 */
	static const int segs[4][7][2] = {
		{ { 1, 0 }, { 1, 4 }, { 1, 5 }, { 1, 2 }, { 0, 5 }, { 0, 4 }, { 1, 1 } },
		{ { 2, 4 }, { 3, 0 }, { 3, 1 }, { 2, 6 }, { 2, 1 }, { 2, 0 }, { 2, 5 } },
		{ { 4, 0 }, { 4, 4 }, { 4, 5 }, { 4, 2 }, { 3, 5 }, { 3, 4 }, { 4, 1 } },
		{ { 5, 4 }, { 6, 0 }, { 6, 1 }, { 5, 6 }, { 5, 1 }, { 5, 0 }, { 5, 5 } } };
	static const int points[3][2] = { { 1, 6 }, { 3, 2 }, { 4, 6 } };
	static const unsigned char font[10] = { 0x3f, 0x06, 0x5b, 0x4f, 0x66, 0x6d, 0x7d, 0x07, 0x7f, 0x6f };
	int c, i, s, dec;
	if (bad(id))
		return -1;
	c = raw(measure(), range);
	dec = decimals[range][units];
	memset(data, 0, sizeof *data);
	snprintf(data->digits, sizeof data->digits, "%04d", abs(c) > 9999 ? 9999 : abs(c));
	data->decimalPlace = dec ? 4 - dec : 0;
	for (i = 0; i < 4; i++)
		for (s = 0; s < 7; s++)
			if (font[data->digits[i] - '0'] & (1 << s))
				seg(data, segs[i][s][0], segs[i][s][1]);
	if (data->decimalPlace)
		seg(data, points[data->decimalPlace - 1][0], points[data->decimalPlace - 1][1]);
	seg(data, 0, acdc ? 2 : 0);
	if (c < 0)
		seg(data, 0, 1);
	if (units == 0)
		seg(data, 8, range == 0 ? 2 : 1);          /* G or kG */
	else if (units == 1)
		seg(data, 7, range == 2 ? 6 : 5);          /* T or mT */
	else
		seg(data, 6, 4);                           /* kA/m */
	if (hold == 1) seg(data, 11, 1);
	if (hold == 2) seg(data, 10, 1);
	if (hold == 3) seg(data, 9, 6);
	if (analog) seg(data, 11, 2);
	if (analog == 1) seg(data, 10, 4);
	if (analog == 2) seg(data, 9, 4);
	if (autorange) { seg(data, 12, 0); seg(data, 11, 4); }
	if (rel) seg(data, 12, 1);
	if (zeroed) seg(data, 12, 2);
	return 0;
}

int fwbGetUnits(int id) { return bad(id) ? -1 : units; }
int fwbSetUnits(int id, int unit, int mode)
{
	if (bad(id) || unit < 0 || unit > 2 || mode < 0 || mode > 1)
		return -1;
	units = unit;
	acdc = mode;
	held_valid = 0;
	return 0;
}
int fwbSetRange(int id, int r) { if (bad(id) || r < 0 || r > 2) return -1; range = r; autorange = 0; return 0; }
int fwbAutoRange(int id, int onoff) { if (bad(id)) return -1; autorange = onoff != 0; return 0; }
int fwbSetHold(int id, int mode) { if (bad(id) || mode < 0 || mode > 3) return -1; hold = mode; held_valid = 0; return 0; }
int fwbResetHold(int id) { if (bad(id)) return -1; held_valid = 0; return 0; }
int fwbSetAnalogOut(int id, int mode) { if (bad(id) || mode < 0 || mode > 2) return -1; analog = mode; return 0; }
int fwbAutoZero(int id) { if (bad(id)) return -1; zero = field(); zeroed = 1; held_valid = 0; return 0; }

int fwbSendKey(int id, int key)
{
	if (bad(id))
		return -1;
	switch (key) {
	case 1: case 13: return fwbAutoZero(id);                      /* Zero, AutoZero */
	case 3: hold = (hold + 1) % 4; held_valid = 0; break;          /* Hold */
	case 4: case 14: rel = !rel; relref = rel ? field() - zero : 0; break; /* Rel, AutoRel */
	case 6: held_valid = 0; break;                                 /* Reset */
	case 7: range = (range + 1) % 3; autorange = 0; break;         /* Range */
	case 9: acdc = !acdc; held_valid = 0; break;                   /* AC/DC */
	case 11: units = (units + 1) % 3; held_valid = 0; break;       /* Units */
	case 12: analog = (analog + 1) % 3; break;                     /* Output */
	case 15: autorange = !autorange; break;                        /* AutoRange */
	}
	return 0;
}

int fwbDspGetVersion(int id, int *version) { if (bad(id)) return -1; *version = 100; return 0; }

int fwbReadEEPROM(int id, int addr, int count, int *contents)
{
	if (bad(id) || addr < 0 || count < 0 || addr + count > 256)
		return -1;
	memcpy(contents, eeprom + addr, count * sizeof(int));
	return 0;
}

int fwbWriteEEPROM(int id, int addr, int count, int *contents)
{
	int i;
	if (bad(id) || addr < 0 || count < 0 || addr + count > 256)
		return -1;
	for (i = 0; i < count; i++)
		eeprom[addr + i] = contents[i] & 0xff;
	return 0;
}

int fwbSetDiagMode(int id, int mode) { if (bad(id)) return -1; diag = mode; return 0; }
int fwbDspSetDiagMode(int id, int mode) { if (bad(id)) return -1; dspdiag = mode; return 0; }
int fwbDspSetRange(int id, int r) { if (bad(id) || r < 0 || r > 2) return -1; dsprange = r; return 0; }
int fwbDspSetAnalogOut(int id, int mode) { if (bad(id)) return -1; dspanalog = mode; return 0; }
int fwbDspSetDacFilterBits(int id, int bits) { if (bad(id)) return -1; filterbits = bits; return 0; }

static void diag_reading(DiagMeterReading *d, double gauss, int r)
{
	short c = raw(gauss, r);
	d->value = (float)(c / pow(10, decimals[r][units]));
	d->range = r;
	d->probeType = PROBE_STANDARD;
	d->valid = abs(c) <= 9999;
}

int fwbDspGetReadingDiag(int id, DiagMeterReading *real, DiagMeterReading *first, DiagMeterReading *second,
	DiagMeterReading *third)
{
	double b;
	if (bad(id))
		return -1;
	b = measure();
	diag_reading(real, b, dsprange);
	diag_reading(first, b, 0);
	diag_reading(second, b, 1);
	diag_reading(third, b, 2);
	return 0;
}

/* the samples of one transfer: the field in counts of the DSP range */
int fwbStartDataTransfer(int id, int type, int bits, int sampleInterval, DiagMeterReading *data)
{
	int i;
	double b;
	if (bad(id))
		return -1;
	b = measure();
	diag_reading(data, b, dsprange);
	for (i = 0; i < XFER_WORDS; i++)
		xfer[i] = raw(b, dsprange);
	filterbits = bits;
	xfer_pos = 0;
	xfer_on = 1;
	return 0;
}

int fwbReadNextDataPacket(int id, int *wordsRead, int *buf)
{
	int n;
	if (bad(id) || !xfer_on)
		return -1;
	n = XFER_WORDS - xfer_pos < 24 ? XFER_WORDS - xfer_pos : 24;
	memcpy(buf, xfer + xfer_pos, n * sizeof(int));
	xfer_pos += n;
	*wordsRead = n;
	if (xfer_pos < XFER_WORDS)
		return 1;
	xfer_on = 0;
	return 0;
}

/* operation results: the DSP settings and the present reading in counts */
int fwbDspDiagOperation(int id, int operation, int arg1, int arg2, int *results)
{
	if (bad(id))
		return -1;
	memset(results, 0, 8 * sizeof(int));
	results[0] = dsprange;
	results[1] = dspanalog;
	results[2] = filterbits;
	results[3] = dspdiag;
	results[4] = diag;
	results[5] = raw(measure(), dsprange);
	return 0;
}
