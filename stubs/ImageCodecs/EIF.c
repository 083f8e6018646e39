/*
 * Stand-in for LibEIF, the EIF clip codec that ImageStore_Converter's LibEIFWrapper imports.
 * Frames go into the plain container of container.h. Callers hand 24bpp buffers (3 bytes per
 * pixel, rows padded to 4 bytes), for video and key alike.
 */
#include "container.h"

EXPORT int openEIF(const char *sourceFilePath, char mode) { return cf_open(sourceFilePath, mode); }

EXPORT void closeEIF(int handle) { cf_close(handle); }

EXPORT int getLength(int handle)
{
    cf_stream *s = cf_get(handle);
    return s ? s->h.frames : 0;
}

/* With key frames enabled on a file that carries keys, reads alternate: the video of a frame, then
 * its key, then the video of the next frame. */
EXPORT void readFrame(int handle, uint8_t *destination)
{
    cf_stream *s = cf_get(handle);
    if (s == NULL)
        return;
    if (s->h.key && s->keyEnabled && s->keyNext)
    {
        cf_read_plane(s, s->lastRead, 1, destination, 3);
        s->keyNext = 0;
        return;
    }
    cf_read_next(s, destination, 3);
    s->keyNext = s->h.key && s->keyEnabled;
}

EXPORT int hasKeySignal(int handle)
{
    cf_stream *s = cf_get(handle);
    return s ? s->h.key : 0;
}

/* The container holds no audio. */
EXPORT int hasAudio(int handle) { return 0; }

/* Line rates as the writer passes them: 2 = 720p, 4 = 1080p, 5 = 1080sf, 7 = 2160p. */
EXPORT int isProgressive(int handle)
{
    cf_stream *s = cf_get(handle);
    return s ? (s->h.lineRate == 2 || s->h.lineRate == 4 || s->h.lineRate == 7) : 0;
}

EXPORT int isSegmentedFrame(int handle)
{
    cf_stream *s = cf_get(handle);
    return s ? (s->h.lineRate == 5) : 0;
}

EXPORT void writeFrame(int handle, const uint8_t *source, int videoLineRate)
{
    cf_stream *s = cf_get(handle);
    if (s == NULL)
        return;
    s->h.lineRate = videoLineRate;
    cf_write_frame(s, source, NULL, 3, 0);
}

EXPORT void writeKeyFrame(int handle, const uint8_t *source)
{
    cf_write_frame(cf_get(handle), NULL, source, 3, 0);
}

EXPORT void writeVideoKeyFrame(int handle, const uint8_t *vSource, const uint8_t *kSource, int videoLineRate)
{
    cf_stream *s = cf_get(handle);
    if (s == NULL)
        return;
    s->h.lineRate = videoLineRate;
    cf_write_frame(s, vSource, kSource, 3, 0);
}

EXPORT const char *getDescription(int handle)
{
    cf_stream *s = cf_get(handle);
    return s ? s->h.description : "";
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

/* Units as the wrapper states them: 40 for 25i, 48 for 29.97i, 320 for 23.98sf, 480 for 29.97p;
 * 0 for a line rate without a listed rate. */
EXPORT int getFrameRate(int handle)
{
    cf_stream *s = cf_get(handle);
    if (s == NULL)
        return 0;
    switch (s->h.lineRate)
    {
        case 0: case 3: return 48;
        case 1: return 40;
        case 4: return 480;
        case 5: return 320;
        default: return 0;
    }
}

EXPORT void enableKeyFrames(int handle, int enable)
{
    cf_stream *s = cf_get(handle);
    if (s != NULL)
        s->keyEnabled = enable ? 1 : 0;
}

/* No audio is written, so there is nothing to switch on. */
EXPORT void EnableAudioStreams(int handle, int enable) { }

EXPORT void setDescription(int handle, const char *name) { cf_set_description(cf_get(handle), name); }

EXPORT void setWidth(int handle, int width) { cf_set_size(cf_get(handle), width, -1); }

EXPORT void setHeight(int handle, int height) { cf_set_size(cf_get(handle), -1, height); }

/* The container counts the frames actually written; the announced total is not needed. */
EXPORT void setTotalFrames(int handle, int frames) { }
