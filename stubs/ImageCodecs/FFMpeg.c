/*
 * Stand-in for LibFFMpeg, the video file codec that ImageStore_Converter's LibFFMpegWrapper
 * imports. Frames go into the plain container of container.h (no compression, whatever the
 * suffix). Callers hand 32bpp buffers (4 bytes per pixel, alpha kept).
 */
#include "container.h"

EXPORT int openFFMpeg(const char *sourceFilePath, char mode) { return cf_open(sourceFilePath, mode); }

EXPORT void closeFFMpeg(int handle) { cf_close(handle); }

EXPORT void readFrame(int handle, uint8_t *destination) { cf_read_next(cf_get(handle), destination, 4); }

EXPORT void seek(int handle, int index)
{
    cf_stream *s = cf_get(handle);
    if (s != NULL)
        s->index = s->lastRead = index;
}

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

EXPORT int length(int handle)
{
    cf_stream *s = cf_get(handle);
    return s ? s->h.frames : 0;
}

/* The rate is stored as the whole number the writer set, so it is its own truncation and its
 * numerator over 1. */
EXPORT float getFrameRate(int handle)
{
    cf_stream *s = cf_get(handle);
    return s ? (float)s->h.frameRate : 0.0f;
}

EXPORT int getFrameRateTruncated(int handle)
{
    cf_stream *s = cf_get(handle);
    return s ? s->h.frameRate : 0;
}

EXPORT int getFrameRateNumerator(int handle) { return getFrameRateTruncated(handle); }

EXPORT int getFrameRateDenominator(int handle) { return 1; }

/* The container holds no audio. */
EXPORT int hasAudio(int handle) { return 0; }

EXPORT void setDescription(int handle, const char *name) { cf_set_description(cf_get(handle), name); }

EXPORT void setWidth(int handle, int width) { cf_set_size(cf_get(handle), width, -1); }

EXPORT void setHeight(int handle, int height) { cf_set_size(cf_get(handle), -1, height); }

EXPORT void setFrameRate(int handle, int frameRate)
{
    cf_stream *s = cf_get(handle);
    if (s != NULL)
        s->h.frameRate = frameRate;
}

/* The container counts the frames actually written; the announced total is not needed. */
EXPORT void setTotalFrames(int handle, int frames) { }

EXPORT void writeFrame(int handle, const uint8_t *source, int videoLineRate)
{
    cf_stream *s = cf_get(handle);
    if (s == NULL)
        return;
    s->h.lineRate = videoLineRate;
    cf_write_frame(s, source, NULL, 4, 0);
}
