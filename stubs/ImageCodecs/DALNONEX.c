/*
 * Stand-in for LibDALNONEX, the graphics file reader that ImageStore_Converter's
 * LibDALNONEXWrapper imports. It reads the plain container of container.h into 32bpp buffers
 * (4 bytes per pixel).
 */
#include "container.h"

EXPORT int openDALNONEX(const char *sourceFilePath, char mode) { return cf_open(sourceFilePath, mode); }

EXPORT void closeDALNONEX(int handle) { cf_close(handle); }

EXPORT void readFrame(int handle, uint8_t *destination) { cf_read_next(cf_get(handle), destination, 4); }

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
