/*
 * Stand-in for LibXtenDD, the clip reader that ImageStore_Converter's LibXtenDDWrapper imports.
 * It reads the plain container of container.h into 24bpp buffers (3 bytes per pixel, rows padded
 * to 4 bytes).
 */
#include "container.h"

EXPORT int openXtenDD(const char *sourceFilePath, char mode) { return cf_open(sourceFilePath, mode); }

EXPORT void closeXtenDD(int handle) { cf_close(handle); }

/* Returns 0 when no frame is left to read. */
EXPORT int readFrame(int handle, uint8_t *destination) { return cf_read_next(cf_get(handle), destination, 3); }

EXPORT void seek(int handle, int index)
{
    cf_stream *s = cf_get(handle);
    if (s != NULL)
        s->index = s->lastRead = index;
}

/* Frames are read from the file as they are asked for, so there is nothing to load ahead. */
EXPORT void loadFrames(int handle) { }

EXPORT int getWidth(int handle)
{
    cf_stream *s = cf_get(handle);
    return s ? s->h.width : 0;
}

EXPORT int getHeight(int handle)
{
    cf_stream *s = cf_get(handle);
    return s ? s->h.height : 0;
}

EXPORT int getLength(int handle)
{
    cf_stream *s = cf_get(handle);
    return s ? s->h.frames : 0;
}

EXPORT int hasKeySignal(int handle)
{
    cf_stream *s = cf_get(handle);
    return s ? s->h.key : 0;
}
