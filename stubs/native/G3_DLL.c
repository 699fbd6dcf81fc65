/* Stand-in for G3_DLL, the driver of the G3 fibre loop controller that G3Loop calls: controllers and boards as
   the calls create and add them; each board keeps the outputs set on it and gives them back as its readbacks,
   and a serial board's port receives what it transmits (a loopback plug). */
#include <pthread.h>
#include <stdint.h>
#include <string.h>

enum { g3e_success, g3e_could_not_find_lc, g3e_could_not_create_lc, g3e_faulty_lc, g3e_unrecognized_board_type,
	g3e_could_not_add_board, g3e_lc_does_not_exist, g3e_cannot_start_lc_comms, g3e_board_does_not_exist,
	g3e_invalid_board_type, g3e_serial_transmit_error, g3e_generic_error };
enum { B_Board, C_Board, D_Board, F_Board };

#define LCS 8
#define BOARDS 64
#define CHANNELS 32
#define RX 1024

typedef struct {
	int used, di, no, type;
	int digital[CHANNELS];
	short analog[CHANNELS];
	unsigned char rx[2][RX];
	int rxlen[2];
} board;

typedef struct { int created, comms; board boards[BOARDS]; } controller;

static controller lcs[LCS];
static pthread_mutex_t mu = PTHREAD_MUTEX_INITIALIZER;

static controller *lc(int n) { return n >= 0 && n < LCS && lcs[n].created ? &lcs[n] : 0; }

/* finds the board, or says why not in *err */
static board *find(int n, int di, int no, int ch, int *err)
{
	controller *c = lc(n);
	int i;
	if (!c) { *err = g3e_lc_does_not_exist; return 0; }
	for (i = 0; i < BOARDS; i++)
		if (c->boards[i].used && c->boards[i].di == di && c->boards[i].no == no) {
			if (ch < 0 || ch >= CHANNELS) { *err = g3e_generic_error; return 0; }
			return &c->boards[i];
		}
	*err = g3e_board_does_not_exist;
	return 0;
}

static int add(int n, int di, int type, int no)
{
	controller *c = lc(n);
	int i, err = g3e_success;
	board *b;
	if (!c)
		return g3e_lc_does_not_exist;
	if ((b = find(n, di, no, 0, &err)))
		return b->type == type ? g3e_success : g3e_could_not_add_board;
	for (i = 0; i < BOARDS && c->boards[i].used; i++)
		;
	if (i == BOARDS)
		return g3e_could_not_add_board;
	memset(&c->boards[i], 0, sizeof(board));
	c->boards[i].used = 1;
	c->boards[i].di = di;
	c->boards[i].no = no;
	c->boards[i].type = type;
	return g3e_success;
}

int CreateLC(int n)
{
	if (n < 0 || n >= LCS)
		return g3e_could_not_create_lc;
	pthread_mutex_lock(&mu);
	memset(&lcs[n], 0, sizeof(controller));
	lcs[n].created = 1;
	pthread_mutex_unlock(&mu);
	return g3e_success;
}

static int comms(int n, int on)
{
	int err = g3e_success;
	pthread_mutex_lock(&mu);
	if (lc(n))
		lcs[n].comms = on;
	else
		err = g3e_lc_does_not_exist;
	pthread_mutex_unlock(&mu);
	return err;
}

int EnableComms(int n) { return comms(n, 1); }
int DisableComms(int n) { return comms(n, 0); }

int AddBoard(int n, unsigned char di, int type, unsigned char no)
{
	int err;
	if (type != B_Board && type != C_Board && type != D_Board)
		return g3e_unrecognized_board_type;
	pthread_mutex_lock(&mu);
	err = add(n, di, type, no);
	pthread_mutex_unlock(&mu);
	return err;
}

int AddSerialBoard(int n, unsigned char di, unsigned char no, unsigned char port)
{
	int err;
	if (port > 1)
		return g3e_could_not_add_board;
	pthread_mutex_lock(&mu);
	err = add(n, di, F_Board, no);
	pthread_mutex_unlock(&mu);
	return err;
}

int SetDigital(int n, int di, int no, int ch, int val)
{
	int err = g3e_success;
	board *b;
	pthread_mutex_lock(&mu);
	if ((b = find(n, di, no, ch, &err)))
		b->digital[ch] = val != 0;
	pthread_mutex_unlock(&mu);
	return err;
}

int ToggleDigital(int n, int di, int no, int ch)
{
	int err = g3e_success;
	board *b;
	pthread_mutex_lock(&mu);
	if ((b = find(n, di, no, ch, &err)))
		b->digital[ch] = !b->digital[ch];
	pthread_mutex_unlock(&mu);
	return err;
}

int GetDigital(int n, int di, int no, int ch, intptr_t *val)
{
	int err = g3e_success;
	board *b;
	pthread_mutex_lock(&mu);
	if ((b = find(n, di, no, ch, &err)))
		*val = b->digital[ch];
	pthread_mutex_unlock(&mu);
	return err;
}

int SetAnalog(int n, int di, int no, int ch, short val)
{
	int err = g3e_success;
	board *b;
	pthread_mutex_lock(&mu);
	if ((b = find(n, di, no, ch, &err)))
		b->analog[ch] = val;
	pthread_mutex_unlock(&mu);
	return err;
}

int GetAnalog(int n, int di, int no, int ch, intptr_t *val)
{
	int err = g3e_success;
	board *b;
	pthread_mutex_lock(&mu);
	if ((b = find(n, di, no, ch, &err)))
		*val = b->analog[ch];
	pthread_mutex_unlock(&mu);
	return err;
}

int SerialTransmit(int n, int di, int no, int port, const char *message, int length)
{
	int err = g3e_success;
	board *b;
	pthread_mutex_lock(&mu);
	if ((b = find(n, di, no, port, &err))) {
		if (b->type != F_Board || port < 0 || port > 1)
			err = g3e_invalid_board_type;
		else if (length < 0 || b->rxlen[port] + length > RX)
			err = g3e_serial_transmit_error;
		else {
			memcpy(b->rx[port] + b->rxlen[port], message, length);
			b->rxlen[port] += length;
		}
	}
	pthread_mutex_unlock(&mu);
	return err;
}

/* gives at most the 29 bytes a G3Loop receive buffer holds */
int SerialReceive(int n, int di, int no, int port, unsigned char *message, intptr_t *length)
{
	int err = g3e_success, k = 0;
	board *b;
	pthread_mutex_lock(&mu);
	if ((b = find(n, di, no, port, &err))) {
		if (b->type != F_Board || port < 0 || port > 1)
			err = g3e_invalid_board_type;
		else {
			k = b->rxlen[port] < 29 ? b->rxlen[port] : 29;
			memcpy(message, b->rx[port], k);
			memmove(b->rx[port], b->rx[port] + k, b->rxlen[port] - k);
			b->rxlen[port] -= k;
		}
	}
	*length = k;
	pthread_mutex_unlock(&mu);
	return err;
}
