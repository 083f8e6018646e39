/*
 * Stand-in for the native knob-module library that Devices.NewtonDotNet imports (Module1), and
 * for the one Win32 call it makes there (WideCharToMultiByte), for machines without Win32.
 *
 * The module has CHANNELS channels (1..CHANNELS) and SETUPS setups (1..SETUPS). Every channel
 * keeps its own value of every parameter; a setup puts up to KNOBS parameters on the knobs, and a
 * knob that holds no parameter (or any knob before initNewtonDLL) is not connected.
 * delegate() picks the channel and setup; rotateKnob() steps a value and setKnobValue() sets one;
 * the getters read what is there now. hasConfigChanged() reports, once, that the knobs now show
 * another channel or setup.
 * Codes: knob type 0 = PARAM, 1 = ENUM, -1 = no parameter; connection status 0 = not connected,
 * 1 = connected. Returned text stays owned by the library.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define CHANNELS 16
#define SETUPS 5
#define KNOBS 4

enum { KNOB_NONE = -1, KNOB_PARAM = 0, KNOB_ENUM = 1 };
enum { KNOB_NOT_CONNECTED = 0, KNOB_CONNECTED = 1 };

typedef struct {
    const char *text;
    const char *description;
    int type;
    double min, max, step, initial; /* PARAM; an ENUM keeps its item index */
    const char *items;              /* ENUM: "a","b",... */
} Param;

static const Param params[] = {
    { "Gain",   "Video gain (%)",       KNOB_PARAM, 0, 200, 0.5, 100, NULL },
    { "Black",  "Black level (%)",      KNOB_PARAM, -10, 10, 0.1, 0, NULL },
    { "Chroma", "Chroma gain (%)",      KNOB_PARAM, 0, 200, 0.5, 100, NULL },
    { "Hue",    "Hue rotation (deg)",   KNOB_PARAM, -180, 180, 1, 0, NULL },
    { "Clip",   "White clip",           KNOB_ENUM, 0, 0, 0, 0, "\"Off\",\"100%\",\"103%\",\"109%\"" },
    { "Range",  "Signal range",         KNOB_ENUM, 0, 0, 0, 0, "\"Narrow\",\"Full\"" },
    { "Delay",  "Line delay (lines)",   KNOB_PARAM, 0, 32, 1, 0, NULL },
};
#define PARAMS ((int)(sizeof params / sizeof params[0]))

/* Parameter index on each knob, per setup; -1 leaves the knob empty. */
static const int setups[SETUPS][KNOBS] = {
    { 0, 1, 2, 3 },
    { 4, 5, 6, -1 },
    { 0, 2, 4, 5 },
    { 6, 3, -1, -1 },
    { 1, -1, -1, -1 },
};

static int channel;           /* 0 until initNewtonDLL */
static int setup;
static int configChanged;
static double values[CHANNELS][PARAMS];
static char text[64];
static char knobText[KNOBS][64];

static const Param *knobParam(unsigned char knob, double **value)
{
    int p;
    if (channel == 0 || knob >= KNOBS || (p = setups[setup - 1][knob]) < 0)
        return NULL;
    if (value)
        *value = &values[channel - 1][p];
    return &params[p];
}

/* Copies item n (0-based) of an ENUM list, without quotes, to out; returns 0 past the end. */
static int enumItem(const char *items, int n, char *out, size_t size)
{
    const char *end;
    for (; n > 0; n--) {
        if (!(items = strchr(items, ',')))
            return 0;
        items++;
    }
    end = strchr(items, ',');
    if (!end)
        end = items + strlen(items);
    if (*items == '"')
        items++;
    if (end > items && end[-1] == '"')
        end--;
    snprintf(out, size, "%.*s", (int)(end - items), items);
    return 1;
}

static int enumCount(const char *items)
{
    int n = 1;
    while ((items = strchr(items, ',')))
        n++, items++;
    return n;
}

static void clampValue(const Param *p, double *value)
{
    double high = p->type == KNOB_ENUM ? enumCount(p->items) - 1 : p->max;
    double low = p->type == KNOB_ENUM ? 0 : p->min;
    if (*value < low) *value = low;
    if (*value > high) *value = high;
}

void initNewtonDLL(void)
{
    int c, p;
    for (c = 0; c < CHANNELS; c++)
        for (p = 0; p < PARAMS; p++)
            values[c][p] = params[p].initial;
    channel = 1;
    setup = 1;
    configChanged = 1;
}

void delegate(int newChannel, int newSetup)
{
    if (channel == 0 || newChannel < 1 || newChannel > CHANNELS || newSetup < 1 || newSetup > SETUPS)
        return;
    if (newChannel != channel || newSetup != setup)
        configChanged = 1;
    channel = newChannel;
    setup = newSetup;
}

int hasConfigChanged(void)
{
    int changed = configChanged;
    configChanged = 0;
    return changed;
}

int getChannelNumber(void) { return channel; }
int getSetupNumber(void) { return setup; }

char *getChannelName(void)
{
    if (channel == 0) return "";
    snprintf(text, sizeof text, "Channel %d", channel);
    return text;
}

char *getSetupName(void)
{
    if (channel == 0) return "";
    snprintf(text, sizeof text, "Setup %d", setup);
    return text;
}

char *getModuleName(void) { return channel ? "Knob module" : ""; }
char *getModuleFrameName(void) { return channel ? "Frame 1" : ""; }
char *getModuleIPAddress(void) { return channel ? "127.0.0.1" : ""; }
char *getModuleSlotName(void) { return channel ? "Slot 1" : ""; }

int getKnobConnectionStatus(unsigned char knob)
{
    return knobParam(knob, NULL) ? KNOB_CONNECTED : KNOB_NOT_CONNECTED;
}

int getKnobType(unsigned char knob)
{
    const Param *p = knobParam(knob, NULL);
    return p ? p->type : KNOB_NONE;
}

char *getKnobText(unsigned char knob)
{
    const Param *p = knobParam(knob, NULL);
    return p ? (char *)p->text : "";
}

char *getKnobDescription(unsigned char knob)
{
    const Param *p = knobParam(knob, NULL);
    return p ? (char *)p->description : "";
}

char *getKnobEnum(unsigned char knob)
{
    const Param *p = knobParam(knob, NULL);
    return p && p->type == KNOB_ENUM ? (char *)p->items : "";
}

char *getKnobValue(unsigned char knob)
{
    double *value;
    const Param *p = knobParam(knob, &value);
    if (!p)
        return "";
    if (p->type == KNOB_ENUM)
        enumItem(p->items, (int)*value, knobText[knob], sizeof knobText[knob]);
    else
        snprintf(knobText[knob], sizeof knobText[knob], "%g", *value);
    return knobText[knob];
}

/* Reads value during the call only. A PARAM takes a number, an ENUM one of its items. */
void setKnobValue(unsigned char knob, const char *value)
{
    double *current, number;
    char item[64], *end;
    int n;
    const Param *p = knobParam(knob, &current);
    if (!p || !value)
        return;
    if (p->type == KNOB_ENUM) {
        for (n = 0; enumItem(p->items, n, item, sizeof item); n++)
            if (strcmp(item, value) == 0) {
                *current = n;
                return;
            }
        return;
    }
    number = strtod(value, &end);
    if (end == value)
        return;
    clampValue(p, &number);
    *current = number;
}

/* A PARAM moves delta steps, an ENUM delta items; both stop at their ends. */
void rotateKnob(int delta, unsigned char knob)
{
    double *current;
    const Param *p = knobParam(knob, &current);
    if (!p)
        return;
    *current += p->type == KNOB_ENUM ? delta : delta * p->step;
    clampValue(p, current);
}

/* The native allocator that the managed side pairs: blocks from new are released by delete. */
void *new(unsigned int size)
{
    return calloc(size ? size : 1, 1);
}

void delete(void *pointer)
{
    free(pointer);
}

/*
 * WideCharToMultiByte as the managed side calls it: a null-terminated UTF-16 string (count -1)
 * in, the system's ANSI text (UTF-8 here) out with its terminator; code page and flags are
 * ignored. A zero output size returns the size needed; too small a buffer returns 0.
 */
int WideCharToMultiByte(unsigned int codePage, unsigned int flags, const unsigned short *wide, int wideCount,
                        char *out, int outCount, const char *defaultChar, int *usedDefaultChar)
{
    int n = 0, len;
    unsigned int c;
    unsigned char b[4];
    if (!wide || wideCount != -1)
        return 0;
    do {
        c = *wide++;
        if (c >= 0xD800 && c < 0xDC00 && *wide >= 0xDC00 && *wide < 0xE000)
            c = 0x10000 + ((c - 0xD800) << 10) + (*wide++ - 0xDC00);
        if (c < 0x80)
            b[0] = c, len = 1;
        else if (c < 0x800)
            b[0] = 0xC0 | c >> 6, b[1] = 0x80 | (c & 0x3F), len = 2;
        else if (c < 0x10000)
            b[0] = 0xE0 | c >> 12, b[1] = 0x80 | (c >> 6 & 0x3F), b[2] = 0x80 | (c & 0x3F), len = 3;
        else
            b[0] = 0xF0 | c >> 18, b[1] = 0x80 | (c >> 12 & 0x3F), b[2] = 0x80 | (c >> 6 & 0x3F), b[3] = 0x80 | (c & 0x3F), len = 4;
        if (outCount) {
            if (n + len > outCount)
                return 0;
            memcpy(out + n, b, len);
        }
        n += len;
    } while (c);
    if (usedDefaultChar)
        *usedDefaultChar = 0;
    return n;
}
