/*
 * Stand-in for LibMIVONOR, the uncompressed frame codec that ImageStore_Converter's
 * LibMIVONORWrapper imports. Frames go into the plain container of container.h. Callers hand
 * 32bpp buffers (4 bytes per pixel); with key frames enabled, the key written is the alpha of each
 * frame, and readKeyFrame gives it back as grey.
 */
#include "container.h"

EXPORT int openMIVONOR(const char *sourceFilePath, char mode) { return cf_open(sourceFilePath, mode); }

EXPORT void closeMIVONOR(int handle) { cf_close(handle); }

EXPORT int getLength(int handle)
{
    cf_stream *s = cf_get(handle);
    return s ? s->h.frames : 0;
}

EXPORT void seek(int handle, int position)
{
    cf_stream *s = cf_get(handle);
    if (s != NULL)
        s->index = s->lastRead = position;
}

EXPORT void readFrame(int handle, uint8_t *destination) { cf_read_next(cf_get(handle), destination, 4); }

/* The key of the frame whose video was read last. */
EXPORT void readKeyFrame(int handle, uint8_t *destination)
{
    cf_stream *s = cf_get(handle);
    if (s != NULL)
        cf_read_plane(s, s->lastRead, 1, destination, 4);
}

EXPORT void writeFrame(int handle, const uint8_t *source) { cf_write_frame(cf_get(handle), source, NULL, 4, 1); }

EXPORT int hasKeySignal(int handle)
{
    cf_stream *s = cf_get(handle);
    return s ? s->h.key : 0;
}

EXPORT const char *getDescription(int handle)
{
    cf_stream *s = cf_get(handle);
    return s ? s->h.description : "";
}

EXPORT void setDescription(int handle, const char *name) { cf_set_description(cf_get(handle), name); }

EXPORT int getWidth(int handle)
{
    cf_stream *s = cf_get(handle);
    return s ? s->h.width : 0;
}

EXPORT void setWidth(int handle, int width) { cf_set_size(cf_get(handle), width, -1); }

EXPORT int getHeight(int handle)
{
    cf_stream *s = cf_get(handle);
    return s ? s->h.height : 0;
}

EXPORT void setHeight(int handle, int height) { cf_set_size(cf_get(handle), -1, height); }

EXPORT void enableKeyFrames(int handle, int enable)
{
    cf_stream *s = cf_get(handle);
    if (s != NULL)
        s->keyEnabled = enable ? 1 : 0;
}
