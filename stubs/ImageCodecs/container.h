/*
 * Stand-in for the native codec libraries that ImageStore_Converter imports (LibEIF, LibMIVONOR,
 * LibFFMpeg, LibDALNONEX, LibXtenDD; LibTGA reads Targa files instead). This header is the part they
 * share: a plain container of their own, so that a file written through one of them reads back the
 * same frames.
 *
 * File layout: a header (magic "ICSF", width, height, frame count, key flag, line rate, frame rate,
 * description), then the frames. Each frame is a video plane, followed by a key plane when the key
 * flag is set. A plane holds width * height pixels of 4 bytes (B, G, R, A), rows top to bottom as the
 * caller handed them, with no padding.
 *
 * Callers pass frame buffers of 4 bytes per pixel (rows of width * 4) or of 3 bytes per pixel (rows
 * padded to a multiple of 4 bytes, as a 24bpp bitmap is locked); each library says which it takes.
 * Handles are small integers; -1 means the file could not be opened.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <stdint.h>

#define EXPORT __attribute__((visibility("default")))
#define CF_MAX_HANDLES 64
#define CF_DESC_LEN 128

typedef struct
{
    char magic[4];
    int32_t width;
    int32_t height;
    int32_t frames;
    int32_t key;
    int32_t lineRate;
    int32_t frameRate;
    char description[CF_DESC_LEN];
} cf_header;

typedef struct
{
    FILE *file;
    char mode;
    cf_header h;
    int keyEnabled;
    int index;      /* next frame to read */
    int keyNext;    /* the next plane read is the key of frame index */
    int lastRead;   /* frame whose video was read last */
} cf_stream;

static cf_stream cf_streams[CF_MAX_HANDLES];

static cf_stream *cf_get(int handle)
{
    if (handle < 0 || handle >= CF_MAX_HANDLES || cf_streams[handle].file == NULL)
        return NULL;
    return &cf_streams[handle];
}

static int cf_open(const char *path, char mode)
{
    int handle;
    cf_stream *s;

    if (path == NULL)
        return -1;
    for (handle = 0; handle < CF_MAX_HANDLES && cf_streams[handle].file != NULL; handle++)
        ;
    if (handle == CF_MAX_HANDLES)
        return -1;

    s = &cf_streams[handle];
    memset(s, 0, sizeof(*s));
    if (mode == 'w')
    {
        s->file = fopen(path, "wb+");
        if (s->file == NULL)
            return -1;
        memcpy(s->h.magic, "ICSF", 4);
        fwrite(&s->h, sizeof(s->h), 1, s->file);
    }
    else
    {
        s->file = fopen(path, "rb");
        if (s->file == NULL)
            return -1;
        if (fread(&s->h, sizeof(s->h), 1, s->file) != 1 || memcmp(s->h.magic, "ICSF", 4) != 0
            || s->h.width < 0 || s->h.height < 0 || s->h.frames < 0)
        {
            fclose(s->file);
            s->file = NULL;
            return -1;
        }
    }
    s->mode = (mode == 'w') ? 'w' : 'r';
    return handle;
}

static void cf_close(int handle)
{
    cf_stream *s = cf_get(handle);
    if (s == NULL)
        return;
    if (s->mode == 'w')
    {
        /* The frame count and the other fields are final only now. */
        fseek(s->file, 0, SEEK_SET);
        fwrite(&s->h, sizeof(s->h), 1, s->file);
    }
    fclose(s->file);
    memset(s, 0, sizeof(*s));
}

static long cf_plane_size(const cf_stream *s)
{
    return (long)s->h.width * s->h.height * 4;
}

static long cf_plane_offset(const cf_stream *s, int frame, int plane)
{
    return (long)sizeof(cf_header) + ((long)frame * (s->h.key ? 2 : 1) + plane) * cf_plane_size(s);
}

static int cf_stride(int width, int bpp)
{
    return (bpp == 3) ? ((width * 3 + 3) & ~3) : width * 4;
}

/* Converts a caller's buffer into a stored plane. src NULL gives an empty plane. With keyFromAlpha,
 * the plane is the alpha of src spread to grey. */
static void cf_to_plane(const cf_stream *s, const uint8_t *src, int bpp, int keyFromAlpha, uint8_t *plane)
{
    int x, y, stride = cf_stride(s->h.width, bpp);
    if (src == NULL)
    {
        memset(plane, 0, cf_plane_size(s));
        return;
    }
    for (y = 0; y < s->h.height; y++)
    {
        const uint8_t *in = src + (long)y * stride;
        uint8_t *out = plane + (long)y * s->h.width * 4;
        for (x = 0; x < s->h.width; x++, in += bpp, out += 4)
        {
            uint8_t a = (bpp == 4) ? in[3] : 255;
            if (keyFromAlpha)
            {
                out[0] = out[1] = out[2] = a;
                out[3] = 255;
            }
            else
            {
                out[0] = in[0];
                out[1] = in[1];
                out[2] = in[2];
                out[3] = a;
            }
        }
    }
}

/* Appends one frame: its video plane and, when the file carries keys, its key plane (from key, or
 * from the alpha of video when keyFromAlpha is set). The key flag is fixed by the first frame. */
static void cf_write_frame(cf_stream *s, const uint8_t *video, const uint8_t *key, int bpp, int keyFromAlpha)
{
    uint8_t *plane;
    if (s == NULL || s->mode != 'w' || s->h.width <= 0 || s->h.height <= 0)
        return;
    if (s->h.frames == 0)
        s->h.key = s->keyEnabled ? 1 : 0;
    plane = malloc(cf_plane_size(s));
    if (plane == NULL)
        return;
    fseek(s->file, cf_plane_offset(s, s->h.frames, 0), SEEK_SET);
    cf_to_plane(s, video, bpp, 0, plane);
    fwrite(plane, 1, cf_plane_size(s), s->file);
    if (s->h.key)
    {
        if (keyFromAlpha)
            cf_to_plane(s, video, bpp, 1, plane);
        else
            cf_to_plane(s, key, bpp, 0, plane);
        fwrite(plane, 1, cf_plane_size(s), s->file);
    }
    free(plane);
    s->h.frames++;
}

/* Copies plane 0 (video) or 1 (key) of a frame into a caller's buffer. Returns 0 when there is no
 * such frame or plane, leaving dst as it was. */
static int cf_read_plane(cf_stream *s, int frame, int plane, uint8_t *dst, int bpp)
{
    uint8_t *buf;
    int x, y, stride;
    if (s == NULL || dst == NULL || frame < 0 || frame >= s->h.frames || (plane == 1 && !s->h.key))
        return 0;
    buf = malloc(cf_plane_size(s));
    if (buf == NULL)
        return 0;
    fseek(s->file, cf_plane_offset(s, frame, plane), SEEK_SET);
    if (fread(buf, 1, cf_plane_size(s), s->file) != (size_t)cf_plane_size(s))
    {
        free(buf);
        return 0;
    }
    stride = cf_stride(s->h.width, bpp);
    for (y = 0; y < s->h.height; y++)
    {
        const uint8_t *in = buf + (long)y * s->h.width * 4;
        uint8_t *out = dst + (long)y * stride;
        for (x = 0; x < s->h.width; x++, in += 4, out += bpp)
            memcpy(out, in, bpp);
    }
    free(buf);
    return 1;
}

/* Reads the video of the next frame and moves on. */
static int cf_read_next(cf_stream *s, uint8_t *dst, int bpp)
{
    if (s == NULL)
        return 0;
    s->lastRead = s->index;
    s->keyNext = 0;
    return cf_read_plane(s, s->index++, 0, dst, bpp);
}

static void cf_set_description(cf_stream *s, const char *name)
{
    if (s == NULL)
        return;
    memset(s->h.description, 0, CF_DESC_LEN);
    if (name != NULL)
        strncpy(s->h.description, name, CF_DESC_LEN - 1);
}

/* Size is taken while no frame is written yet; the planes of one file all have one size. */
static void cf_set_size(cf_stream *s, int width, int height)
{
    if (s == NULL || s->h.frames != 0)
        return;
    if (width >= 0)
        s->h.width = width;
    if (height >= 0)
        s->h.height = height;
}
