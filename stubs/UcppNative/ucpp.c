/*
 * Stand-in for the native UCPP library (the panel protocol) that Devices.UcppDotNet wraps.
 *
 * A client connection reaches a listener of this same library over a datagram (UDP) or stream
 * (TCP) transport. Subscriptions, unsubscriptions and function calls with a parameter list travel
 * as small text messages; the server side hands them to its callbacks. The listener's side of a
 * connection (the panel) sends triggers and state values back; the client hands them to its
 * callbacks. Parameter lists and values serialize to a text form (counted names and values) and
 * read back from it.
 *
 * Messages: 'H' hello (datagram only), 'A' accept, 'D' disconnect, 'S'sid subscribe,
 * 'U'sid unsubscribe, 'C'<len>:fid<list> function call, 'T'<len>:tid<value> trigger,
 * 'V'<len>:sid<value> state. The stream transport puts a 4-byte big-endian length before each
 * message.
 */
#define _GNU_SOURCE
#include <netdb.h>
#include <netinet/in.h>
#include <poll.h>
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/socket.h>
#include <sys/time.h>
#include <unistd.h>

enum ETransport { TRANSPORT_UDP, TRANSPORT_TCP };
enum EConnStatus { DEVICE_CONN_CONNECTED, DEVICE_CONN_DISCONNECTED };
enum EConnMode { CONN_MODE_RELIABLE = 'R', CONN_MODE_REALTIME = 'T', CONN_MODE_DONTCARE = 'D' };
enum EType { TYPE_STRING = 'S', TYPE_NUMERIC = 'I', TYPE_BOOLEAN = 'B', TYPE_FLOAT = 'F', TYPE_INVALID = 'N' };

#define MAX_MESSAGE 65507
#define POLL_MS 200
#define CONNECT_TRIES 10

typedef struct ParameterValue { char type; int numeric; float real; char *string; } ParameterValue;
typedef struct Entry { char *name; ParameterValue value; struct Entry *next; } Entry;
typedef struct ParameterList { Entry *first; } ParameterList;

/* The managed wrappers allocate these blocks themselves (8 and 40 bytes). */
_Static_assert(sizeof(ParameterList) <= 8, "ParameterList fits the wrapper's block");
_Static_assert(sizeof(ParameterValue) <= 40, "ParameterValue fits the wrapper's block");

typedef struct UCPPConnection UCPPConnection;
typedef struct UCPPClient
{
	void (*trigger)(const char *, ParameterValue *);
	void (*state)(const char *, ParameterValue *);
	void (*status)(int);
} UCPPClient;
typedef struct UCPPServer
{
	void (*subscribe)(const char *);
	void (*unsubscribe)(const char *);
	void (*call)(const char *, ParameterList *);
	void (*status)(int);
} UCPPServer;
typedef struct UCPPConnector { void (*connection)(UCPPConnection *); } UCPPConnector;

struct UCPPConnection
{
	int transport, fd, readerFd, status;
	char sendMode, receiveMode;
	unsigned windowSize;
	UCPPClient *client;
	UCPPServer *server;
	pthread_mutex_t lock;
	UCPPConnection *next;
};

typedef struct UCPPListener
{
	int transport, fd;
	struct sockaddr_in address;
	UCPPConnector *connector;
	struct UCPPListener *next;
} UCPPListener;

static pthread_mutex_t globalLock = PTHREAD_MUTEX_INITIALIZER;
static int initCount;
static UCPPConnection *connections;
static UCPPListener *listeners;

void *ucppNew(size_t size) { return malloc(size); }
void ucppDelete(void *block, size_t size) { free(block); }

/* ---- parameter values and lists ---- */

ParameterValue *ucppValueInit(ParameterValue *v)
{
	memset(v, 0, sizeof *v);
	v->type = TYPE_INVALID;
	return v;
}

ParameterValue *ucppValueInitNumeric(ParameterValue *v, int value)
{
	ucppValueInit(v)->type = TYPE_NUMERIC;
	v->numeric = value;
	return v;
}

ParameterValue *ucppValueInitBoolean(ParameterValue *v, int value)
{
	ucppValueInit(v)->type = TYPE_BOOLEAN;
	v->numeric = value != 0;
	return v;
}

ParameterValue *ucppValueInitFloat(ParameterValue *v, float value)
{
	ucppValueInit(v)->type = TYPE_FLOAT;
	v->real = value;
	return v;
}

static ParameterValue *value_init_string(ParameterValue *v, const char *value, int length)
{
	ucppValueInit(v)->type = TYPE_STRING;
	v->string = strndup(value, length);
	return v;
}

char ucppValueGetType(ParameterValue *v) { return v->type; }
int ucppValueGetNumeric(ParameterValue *v) { return v->numeric; }
float ucppValueGetFloat(ParameterValue *v) { return v->real; }
const char *ucppValueGetString(ParameterValue *v) { return v->string ? v->string : ""; }

static void list_clear(ParameterList *l)
{
	while (l->first)
	{
		Entry *e = l->first;
		l->first = e->next;
		free(e->name);
		free(e->value.string);
		free(e);
	}
}

/* Appends at the end, so a list reads back in the order it was built; takes the value's string. */
static void list_add(ParameterList *l, const char *name, int nameLength, ParameterValue *v)
{
	Entry **at = &l->first;
	while (*at)
		at = &(*at)->next;
	*at = calloc(1, sizeof **at);
	(*at)->name = strndup(name, nameLength);
	(*at)->value = *v;
}

ParameterList *ucppListInit(ParameterList *l)
{
	l->first = NULL;
	return l;
}

void ucppListAddNumeric(ParameterList *l, const char *name, int value)
{
	ParameterValue v;
	list_add(l, name, strlen(name), ucppValueInitNumeric(&v, value));
}

void ucppListAddBoolean(ParameterList *l, const char *name, int value)
{
	ParameterValue v;
	list_add(l, name, strlen(name), ucppValueInitBoolean(&v, value));
}

void ucppListAddFloat(ParameterList *l, const char *name, float value)
{
	ParameterValue v;
	list_add(l, name, strlen(name), ucppValueInitFloat(&v, value));
}

void ucppListAddString(ParameterList *l, const char *name, const char *value)
{
	ParameterValue v;
	list_add(l, name, strlen(name), value_init_string(&v, value, strlen(value)));
}

/* ---- text form: a value is its type code and its text; a list is "<n>:name<m>:value"... ---- */

/* Writes like snprintf: counts everything, stores only what fits in size. */
typedef struct Text { char *out; int size, length; } Text;

static void put(Text *t, const char *s, int n)
{
	if (t->length + n < t->size)
		memcpy(t->out + t->length, s, n);
	t->length += n;
}

static void put_count(Text *t, int n)
{
	char head[16];
	put(t, head, snprintf(head, sizeof head, "%d:", n));
}

static void put_value(Text *t, const ParameterValue *v)
{
	char text[32];
	int n = 0;
	put(t, &v->type, 1);
	if (v->type == TYPE_STRING)
		put(t, v->string, strlen(v->string));
	else if (v->type == TYPE_NUMERIC || v->type == TYPE_BOOLEAN)
		n = snprintf(text, sizeof text, "%d", v->numeric);
	else if (v->type == TYPE_FLOAT)
		n = snprintf(text, sizeof text, "%.9g", v->real);
	put(t, text, n);
}

static void put_list(Text *t, const ParameterList *l)
{
	for (Entry *e = l->first; e; e = e->next)
	{
		Text measure = { NULL, 0, 0 };
		put_value(&measure, &e->value);
		put_count(t, strlen(e->name));
		put(t, e->name, strlen(e->name));
		put_count(t, measure.length);
		put_value(t, &e->value);
	}
}

/* Returns the length written, or -1 (and an empty text) when size is too small. */
static int finish(Text *t)
{
	if (t->length < t->size)
	{
		t->out[t->length] = 0;
		return t->length;
	}
	if (t->size > 0)
		t->out[0] = 0;
	return -1;
}

int ucppListGetBinary(ParameterList *l, char *buffer, int size)
{
	Text t = { buffer, size, 0 };
	put_list(&t, l);
	return finish(&t);
}

int ucppValueGetBinary(ParameterValue *v, char *buffer, int size)
{
	Text t = { buffer, size, 0 };
	put_value(&t, v);
	return finish(&t);
}

/* Reads "<n>:" at *pos; returns n, or -1 when it is malformed or runs past length. */
static int read_count(const char *s, int length, int *pos)
{
	int n = 0, p = *pos;
	if (p >= length || s[p] < '0' || s[p] > '9')
		return -1;
	while (p < length && s[p] >= '0' && s[p] <= '9' && n <= length)
		n = n * 10 + s[p++] - '0';
	if (p >= length || s[p] != ':' || n > length - p - 1)
		return -1;
	*pos = p + 1;
	return n;
}

/* Reads a value from exactly length bytes; returns 0 when they are no value. */
static int read_value(ParameterValue *v, const char *s, int length)
{
	char text[32], *end;
	if (length >= 1 && s[0] == TYPE_STRING)
		return value_init_string(v, s + 1, length - 1) != NULL;
	ucppValueInit(v);
	if (length == 1 && s[0] == TYPE_INVALID)
		return 1;
	if (length < 2 || length > (int)sizeof text || (s[0] != TYPE_NUMERIC && s[0] != TYPE_BOOLEAN && s[0] != TYPE_FLOAT))
		return 0;
	memcpy(text, s + 1, length - 1);
	text[length - 1] = 0;
	if (s[0] == TYPE_FLOAT)
		v->real = strtof(text, &end);
	else
		v->numeric = (int)strtol(text, &end, 10);
	v->type = *end ? TYPE_INVALID : s[0];
	return !*end;
}

/* Replaces the list by the one in data; returns the bytes read, or -1 (and an empty list). */
int ucppListCreateFromBinary(ParameterList *l, const char *data, int size)
{
	int length = strnlen(data, size), pos = 0;
	list_clear(l);
	while (pos < length)
	{
		ParameterValue v;
		int nameLength = read_count(data, length, &pos), namePos = pos, valueLength;
		if (nameLength < 0)
			break;
		pos += nameLength;
		valueLength = read_count(data, length, &pos);
		if (valueLength < 0 || !read_value(&v, data + pos, valueLength))
			break;
		list_add(l, data + namePos, nameLength, &v);
		pos += valueLength;
	}
	if (pos < length)
	{
		list_clear(l);
		return -1;
	}
	return pos;
}

int ucppValueCreateFromBinary(ParameterValue *v, const char *data, int size)
{
	int length = strnlen(data, size);
	free(v->type == TYPE_STRING ? v->string : NULL);
	return read_value(v, data, length) ? length : -1;
}

/* ---- connections ---- */

static int send_all(int fd, const void *data, int n)
{
	while (n > 0)
	{
		ssize_t sent = send(fd, data, n, MSG_NOSIGNAL);
		if (sent <= 0)
			return 0;
		data = (const char *)data + sent;
		n -= sent;
	}
	return 1;
}

static int recv_all(int fd, void *data, int n)
{
	while (n > 0)
	{
		ssize_t got = recv(fd, data, n, 0);
		if (got <= 0)
			return 0;
		data = (char *)data + got;
		n -= got;
	}
	return 1;
}

/* Call with the connection's lock held. */
static int send_locked(UCPPConnection *c, const char *body, int length)
{
	unsigned char head[4] = { length >> 24, length >> 16, length >> 8, length };
	if (c->fd < 0 || length > MAX_MESSAGE)
		return 0;
	if (c->transport == TRANSPORT_TCP)
		return send_all(c->fd, head, 4) && send_all(c->fd, body, length);
	return send(c->fd, body, length, MSG_NOSIGNAL) == length;
}

/* Reads one message into buffer (MAX_MESSAGE + 1 bytes); -1 when the peer is gone. */
static int receive_message(int fd, int transport, char *buffer)
{
	unsigned char head[4];
	int length;
	if (transport != TRANSPORT_TCP)
	{
		length = recv(fd, buffer, MAX_MESSAGE, 0);
		return length > 0 ? length : -1;
	}
	if (!recv_all(fd, head, 4))
		return -1;
	length = head[0] << 24 | head[1] << 16 | head[2] << 8 | head[3];
	return length > 0 && length <= MAX_MESSAGE && recv_all(fd, buffer, length) ? length : -1;
}

/* Builds kind + text, or kind + counted id + list or value, and sends it. */
static int send_built(UCPPConnection *c, char kind, const char *id, ParameterList *list, ParameterValue *value)
{
	Text t = { NULL, 0, 0 };
	int sent;
	for (int pass = 0; pass < 2; pass++)
	{
		put(&t, &kind, 1);
		if (list || value)
			put_count(&t, strlen(id));
		put(&t, id, strlen(id));
		if (list)
			put_list(&t, list);
		if (value)
			put_value(&t, value);
		if (pass == 0)
		{
			t.size = t.length + 1;
			t.out = malloc(t.size);
			t.length = 0;
		}
	}
	pthread_mutex_lock(&c->lock);
	sent = send_locked(c, t.out, t.length);
	pthread_mutex_unlock(&c->lock);
	free(t.out);
	return sent;
}

void ucppConnectionUpdateStatus(UCPPConnection *c, int status)
{
	c->status = status;
	if (c->client && c->client->status)
		c->client->status(status);
	if (c->server && c->server->status)
		c->server->status(status);
}

/* Closes the connection if it still uses fd (-1: whatever it uses) and reports DISCONNECTED.
   A socket that a reader thread watches is closed by that thread. */
static void conn_close(UCPPConnection *c, int fd, int tellPeer)
{
	int open;
	pthread_mutex_lock(&c->lock);
	open = c->fd >= 0 && (fd < 0 || c->fd == fd);
	if (open)
	{
		if (tellPeer)
			send_locked(c, "D", 1);
		shutdown(c->fd, SHUT_RDWR);
		if (c->readerFd != c->fd)
			close(c->fd);
		c->fd = -1;
	}
	pthread_mutex_unlock(&c->lock);
	if (open)
		ucppConnectionUpdateStatus(c, DEVICE_CONN_DISCONNECTED);
}

/* Hands one received message to the server or client; returns 0 when the peer said goodbye. */
static int dispatch(UCPPConnection *c, char *message, int length)
{
	UCPPServer *s = c->server;
	UCPPClient *client = c->client;
	int pos = 1, fidLength;
	message[length] = 0;
	if (message[0] == 'D')
		return 0;
	if (message[0] == 'S' && s && s->subscribe)
		s->subscribe(message + 1);
	if (message[0] == 'U' && s && s->unsubscribe)
		s->unsubscribe(message + 1);
	if (message[0] == 'C' && (fidLength = read_count(message, length, &pos)) >= 0)
	{
		char *fid = strndup(message + pos, fidLength);
		ParameterList list = { NULL };
		if (ucppListCreateFromBinary(&list, message + pos + fidLength, length - pos - fidLength) >= 0 && s && s->call)
			s->call(fid, &list);
		list_clear(&list);
		free(fid);
	}
	if ((message[0] == 'T' || message[0] == 'V') && (fidLength = read_count(message, length, &pos)) >= 0)
	{
		char *id = strndup(message + pos, fidLength);
		ParameterValue v;
		void (*to)(const char *, ParameterValue *) = !client ? NULL : message[0] == 'T' ? client->trigger : client->state;
		if (read_value(&v, message + pos + fidLength, length - pos - fidLength) && to)
			to(id, &v);
		free(v.string);
		free(id);
	}
	return 1;
}

static void *reader(void *arg)
{
	UCPPConnection *c = arg;
	char *buffer = malloc(MAX_MESSAGE + 1);
	int fd, current = 1;
	pthread_mutex_lock(&c->lock);
	fd = c->readerFd;
	pthread_mutex_unlock(&c->lock);
	while (current)
	{
		struct pollfd p = { fd, POLLIN, 0 };
		int ready = poll(&p, 1, POLL_MS), length = 0;
		pthread_mutex_lock(&c->lock);
		current = c->fd == fd;
		pthread_mutex_unlock(&c->lock);
		if (!current || ready <= 0)
			continue;
		length = receive_message(fd, c->transport, buffer);
		if (length < 0 || !dispatch(c, buffer, length))
		{
			conn_close(c, fd, 0);
			current = 0;
		}
	}
	close(fd);
	free(buffer);
	return NULL;
}

/* Call with the connection's lock held. */
static void start_reader(UCPPConnection *c)
{
	pthread_t thread;
	c->readerFd = c->fd;
	if (pthread_create(&thread, NULL, reader, c) == 0)
		pthread_detach(thread);
	else
		c->readerFd = -1;
}

static int apply_window(int fd, unsigned size)
{
	int n = (int)size;
	return setsockopt(fd, SOL_SOCKET, SO_RCVBUF, &n, sizeof n) == 0 && setsockopt(fd, SOL_SOCKET, SO_SNDBUF, &n, sizeof n) == 0;
}

UCPPConnection *ucppConnectionNew(int transport)
{
	UCPPConnection *c = calloc(1, sizeof *c);
	c->transport = transport;
	c->fd = c->readerFd = -1;
	c->status = DEVICE_CONN_DISCONNECTED;
	c->sendMode = c->receiveMode = CONN_MODE_DONTCARE;
	pthread_mutex_init(&c->lock, NULL);
	pthread_mutex_lock(&globalLock);
	c->next = connections;
	connections = c;
	pthread_mutex_unlock(&globalLock);
	return c;
}

int ucppConnectionSetWindowSize(UCPPConnection *c, unsigned size)
{
	int applied;
	pthread_mutex_lock(&c->lock);
	applied = size > 0 && (c->fd < 0 || apply_window(c->fd, size));
	if (applied)
		c->windowSize = size;
	pthread_mutex_unlock(&c->lock);
	return applied;
}

static int valid_mode(int mode)
{
	return mode == CONN_MODE_RELIABLE || mode == CONN_MODE_REALTIME || mode == CONN_MODE_DONTCARE;
}

int ucppConnectionSetSendMode(UCPPConnection *c, int mode)
{
	if (valid_mode(mode))
		c->sendMode = mode;
	return valid_mode(mode);
}

int ucppConnectionSetReceiveMode(UCPPConnection *c, int mode)
{
	if (valid_mode(mode))
		c->receiveMode = mode;
	return valid_mode(mode);
}

void ucppConnectionDisconnect(UCPPConnection *c) { conn_close(c, -1, 1); }
void ucppConnectionSetServer(UCPPConnection *c, UCPPServer *server) { c->server = server; }

unsigned short ucppConnectionGetPeerPort(UCPPConnection *c)
{
	struct sockaddr_in peer;
	socklen_t length = sizeof peer;
	unsigned short port = 0;
	pthread_mutex_lock(&c->lock);
	if (c->fd >= 0 && getpeername(c->fd, (struct sockaddr *)&peer, &length) == 0)
		port = ntohs(peer.sin_port);
	pthread_mutex_unlock(&c->lock);
	return port;
}

/* Starts receiving on a connection that a listener handed over, and reports it connected. */
void ucppConnectionStart(UCPPConnection *c)
{
	int open;
	pthread_mutex_lock(&c->lock);
	open = c->fd >= 0;
	if (open && c->readerFd != c->fd)
		start_reader(c);
	pthread_mutex_unlock(&c->lock);
	if (open)
		ucppConnectionUpdateStatus(c, DEVICE_CONN_CONNECTED);
}

static int resolve(const char *host, unsigned short port, struct sockaddr_in *address)
{
	struct addrinfo hints = { 0 }, *found;
	hints.ai_family = AF_INET;
	if (!host || getaddrinfo(host, NULL, &hints, &found) != 0)
		return 0;
	*address = *(struct sockaddr_in *)found->ai_addr;
	address->sin_port = htons(port);
	freeaddrinfo(found);
	return 1;
}

/* Waits for the listener's accept; a datagram socket then talks only to the address it came from.
   The hello goes once: a listener answers each hello with a connection of its own. */
static int handshake(int fd, int transport, struct sockaddr_in *to)
{
	static const char accepted[5] = { 0, 0, 0, 1, 'A' };
	struct timeval timeout = { 2, 0 };
	setsockopt(fd, SOL_SOCKET, SO_SNDTIMEO, &timeout, sizeof timeout);
	if (transport == TRANSPORT_TCP && connect(fd, (struct sockaddr *)to, sizeof *to) < 0)
		return 0;
	if (transport != TRANSPORT_TCP && sendto(fd, "H", 1, MSG_NOSIGNAL, (struct sockaddr *)to, sizeof *to) != 1)
		return 0;
	for (int tries = 0; tries < CONNECT_TRIES; tries++)
	{
		struct pollfd p = { fd, POLLIN, 0 };
		struct sockaddr_in from;
		socklen_t fromLength = sizeof from;
		char reply[8];
		if (poll(&p, 1, POLL_MS) <= 0)
			continue;
		if (transport == TRANSPORT_TCP)
			return recv_all(fd, reply, 5) && memcmp(reply, accepted, 5) == 0;
		if (recvfrom(fd, reply, sizeof reply, 0, (struct sockaddr *)&from, &fromLength) == 1 && reply[0] == 'A')
			return connect(fd, (struct sockaddr *)&from, fromLength) == 0;
	}
	return 0;
}

/* Connects to a listener for client; reports CONNECTED, or DISCONNECTED when none answered.
   A connection that is still open is closed first. */
int ucppConnect(UCPPConnection *c, const char *host, unsigned short port, UCPPClient *client)
{
	struct sockaddr_in to;
	int fd = -1;
	conn_close(c, -1, 1);
	c->client = client;
	if (resolve(host, port, &to))
		fd = socket(AF_INET, c->transport == TRANSPORT_TCP ? SOCK_STREAM : SOCK_DGRAM, 0);
	if (fd >= 0 && !handshake(fd, c->transport, &to))
	{
		close(fd);
		fd = -1;
	}
	if (fd < 0)
	{
		ucppConnectionUpdateStatus(c, DEVICE_CONN_DISCONNECTED);
		return 0;
	}
	pthread_mutex_lock(&c->lock);
	c->fd = fd;
	if (c->windowSize)
		apply_window(fd, c->windowSize);
	start_reader(c);
	pthread_mutex_unlock(&c->lock);
	ucppConnectionUpdateStatus(c, DEVICE_CONN_CONNECTED);
	return 1;
}

int ucppSubscribe(UCPPConnection *c, const char *sid) { return send_built(c, 'S', sid, NULL, NULL); }
int ucppUnsubscribe(UCPPConnection *c, const char *sid) { return send_built(c, 'U', sid, NULL, NULL); }

int ucppCallFunctionId(UCPPConnection *c, const char *fid, ParameterList *list)
{
	return send_built(c, 'C', fid, list, NULL);
}

/* The panel's side: a connection that a listener handed over sends a trigger or a state value to
   the client at the other end. */
int ucppConnectionSendTrigger(UCPPConnection *c, const char *tid, ParameterValue *value)
{
	return send_built(c, 'T', tid, NULL, value);
}

int ucppConnectionSendState(UCPPConnection *c, const char *sid, ParameterValue *value)
{
	return send_built(c, 'V', sid, NULL, value);
}

/* ---- clients, servers, connectors, listeners ---- */

UCPPClient *ucppClientNew(void (*trigger)(const char *, ParameterValue *), void (*state)(const char *, ParameterValue *),
	void (*status)(int))
{
	UCPPClient *client = calloc(1, sizeof *client);
	client->trigger = trigger;
	client->state = state;
	client->status = status;
	return client;
}

UCPPServer *ucppServerNew(void (*subscribe)(const char *), void (*unsubscribe)(const char *),
	void (*call)(const char *, ParameterList *), void (*status)(int))
{
	UCPPServer *server = calloc(1, sizeof *server);
	server->subscribe = subscribe;
	server->unsubscribe = unsubscribe;
	server->call = call;
	server->status = status;
	return server;
}

UCPPConnector *ucppConnectorNew(void (*connection)(UCPPConnection *))
{
	UCPPConnector *connector = calloc(1, sizeof *connector);
	connector->connection = connection;
	return connector;
}

UCPPListener *ucppListenerNew(int transport, const char *host, unsigned short port, UCPPConnector *connector)
{
	UCPPListener *l = calloc(1, sizeof *l);
	l->transport = transport;
	l->fd = -1;
	l->connector = connector;
	if (!resolve(host, port, &l->address))
		l->address.sin_family = AF_UNSPEC;
	return l;
}

/* A datagram listener answers each hello from a socket of its own, connected to that peer. */
static int answer_hello(int fd)
{
	struct sockaddr_in from, at;
	socklen_t fromLength = sizeof from, atLength = sizeof at;
	char hello[8];
	int peer = -1;
	if (recvfrom(fd, hello, sizeof hello, 0, (struct sockaddr *)&from, &fromLength) == 1 && hello[0] == 'H'
		&& getsockname(fd, (struct sockaddr *)&at, &atLength) == 0)
	{
		at.sin_port = 0;
		peer = socket(AF_INET, SOCK_DGRAM, 0);
		if (peer >= 0 && (bind(peer, (struct sockaddr *)&at, atLength) < 0 || connect(peer, (struct sockaddr *)&from, fromLength) < 0))
		{
			close(peer);
			peer = -1;
		}
	}
	return peer;
}

static void *accepter(void *arg)
{
	UCPPListener *l = arg;
	int fd = __atomic_load_n(&l->fd, __ATOMIC_SEQ_CST);
	while (__atomic_load_n(&l->fd, __ATOMIC_SEQ_CST) == fd)
	{
		struct pollfd p = { fd, POLLIN, 0 };
		int peer;
		if (poll(&p, 1, POLL_MS) <= 0)
			continue;
		peer = l->transport == TRANSPORT_TCP ? accept(fd, NULL, NULL) : answer_hello(fd);
		if (peer >= 0)
		{
			UCPPConnection *c = ucppConnectionNew(l->transport);
			c->fd = peer;
			if (l->connector && l->connector->connection)
				l->connector->connection(c);
			pthread_mutex_lock(&c->lock);
			send_locked(c, "A", 1);
			pthread_mutex_unlock(&c->lock);
		}
	}
	close(fd);
	return NULL;
}

void ucppListenerStart(UCPPListener *l)
{
	pthread_t thread;
	int one = 1, fd;
	if (l->fd >= 0 || l->address.sin_family != AF_INET)
		return;
	fd = socket(AF_INET, l->transport == TRANSPORT_TCP ? SOCK_STREAM : SOCK_DGRAM, 0);
	if (fd < 0)
		return;
	setsockopt(fd, SOL_SOCKET, SO_REUSEADDR, &one, sizeof one);
	if (bind(fd, (struct sockaddr *)&l->address, sizeof l->address) < 0 || (l->transport == TRANSPORT_TCP && listen(fd, 8) < 0))
	{
		close(fd);
		return;
	}
	l->fd = fd;
	if (pthread_create(&thread, NULL, accepter, l) != 0)
	{
		l->fd = -1;
		close(fd);
		return;
	}
	pthread_detach(thread);
	pthread_mutex_lock(&globalLock);
	l->next = listeners;
	listeners = l;
	pthread_mutex_unlock(&globalLock);
}

/* ---- library ---- */

void ucppInit(void)
{
	pthread_mutex_lock(&globalLock);
	initCount++;
	pthread_mutex_unlock(&globalLock);
}

/* The last deinit stops every listener and closes every connection that is still open. */
void ucppDeinit(void)
{
	UCPPListener *l;
	UCPPConnection *c;
	int last;
	pthread_mutex_lock(&globalLock);
	last = initCount > 0 && --initCount == 0;
	l = last ? listeners : NULL;
	c = last ? connections : NULL;
	if (last)
		listeners = NULL;
	pthread_mutex_unlock(&globalLock);
	for (; l; l = l->next)
		__atomic_store_n(&l->fd, -1, __ATOMIC_SEQ_CST);
	for (; c; c = c->next)
		conn_close(c, -1, 1);
}
