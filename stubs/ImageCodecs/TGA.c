/*
 * Stand-in for LibTGA, the Targa still reader that ImageStore_Converter's LibTGAWrapper imports.
 * It reads true-colour Targa files (image types 2 and 10: uncompressed and run-length, 24 or 32
 * bits per pixel, rows bottom-up or top-down) into 32bpp buffers (4 bytes per pixel, B, G, R, A,
 * rows top to bottom, no padding); 24-bit pixels get an opaque alpha.
 * Handles are small integers; -1 means the file could not be read.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <stdint.h>

#define EXPORT __attribute__((visibility("default")))
#define TGA_MAX_HANDLES 64

typedef struct
{
    uint8_t *pixels;
    int width;
    int height;
} tga_image;

static tga_image tga_images[TGA_MAX_HANDLES];

static tga_image *tga_get(int handle)
{
    if (handle < 0 || handle >= TGA_MAX_HANDLES || tga_images[handle].pixels == NULL)
        return NULL;
    return &tga_images[handle];
}

/* Decodes the file into img. Returns 0 for a file that is not a true-colour Targa or is cut short. */
static int tga_load(FILE *file, tga_image *img)
{
    uint8_t h[18], px[4];
    int type, bpp, topDown, k, run, raw;
    long count, i, row;
    uint8_t *pixels;

    if (fread(h, 1, sizeof(h), file) != sizeof(h))
        return 0;
    type = h[2];
    img->width = h[12] | h[13] << 8;
    img->height = h[14] | h[15] << 8;
    bpp = h[16] / 8;
    topDown = (h[17] & 0x20) != 0;
    if ((type != 2 && type != 10) || (bpp != 3 && bpp != 4) || img->width == 0 || img->height == 0)
        return 0;
    /* The image ID and any colour map stand between the header and the pixels. */
    if (fseek(file, (long)sizeof(h) + h[0] + (h[1] ? (long)(h[5] | h[6] << 8) * ((h[7] + 7) / 8) : 0), SEEK_SET) != 0)
        return 0;

    count = (long)img->width * img->height;
    pixels = malloc(count * 4);
    if (pixels == NULL)
        return 0;
    px[3] = 255;
    for (i = 0; i < count; )
    {
        run = 1;
        raw = 1;
        if (type == 10)
        {
            /* A packet: its count, then one pixel repeated (high bit set) or that many pixels. */
            int c = fgetc(file);
            if (c == EOF)
                break;
            run = (c & 0x7F) + 1;
            raw = (c & 0x80) == 0;
        }
        for (k = 0; k < run && i < count; k++, i++)
        {
            if ((k == 0 || raw) && fread(px, 1, bpp, file) != (size_t)bpp)
                break;
            row = i / img->width;
            memcpy(pixels + ((topDown ? row : img->height - 1 - row) * img->width + i % img->width) * 4, px, 4);
        }
        if (k < run && i < count)
            break;
    }
    if (i < count)
    {
        free(pixels);
        return 0;
    }
    img->pixels = pixels;
    return 1;
}

EXPORT int openTGA(const char *sourceFilePath, char mode)
{
    int handle;
    FILE *file;
    int loaded;

    if (sourceFilePath == NULL)
        return -1;
    for (handle = 0; handle < TGA_MAX_HANDLES && tga_images[handle].pixels != NULL; handle++)
        ;
    if (handle == TGA_MAX_HANDLES)
        return -1;
    file = fopen(sourceFilePath, "rb");
    if (file == NULL)
        return -1;
    loaded = tga_load(file, &tga_images[handle]);
    fclose(file);
    return loaded ? handle : -1;
}

EXPORT void closeTGA(int handle)
{
    tga_image *img = tga_get(handle);
    if (img == NULL)
        return;
    free(img->pixels);
    memset(img, 0, sizeof(*img));
}

EXPORT void readFrame(int handle, uint8_t *destination)
{
    tga_image *img = tga_get(handle);
    if (img != NULL && destination != NULL)
        memcpy(destination, img->pixels, (size_t)img->width * img->height * 4);
}

EXPORT int getWidth(int handle)
{
    tga_image *img = tga_get(handle);
    return img ? img->width : 0;
}

EXPORT int getHeight(int handle)
{
    tga_image *img = tga_get(handle);
    return img ? img->height : 0;
}
