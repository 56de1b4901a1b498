/*
 * Stand-in for Images.dll, the native library whose EmbedJpgWM and EmbedBmpWM the backup form
 * calls (DumpForm.AddJpgWM, AddBmpWM) to put the file watermark into a snapshot it has saved with
 * "Include Watermark", for running under Mono on Linux (Mono loads this library for "Images.dll"
 * through the <dllmap> of GraphicControls.dll.config). Each reads the image file and writes it to
 * the output file (the same one, as the form calls them) with a watermark that holds the CRC-32 of
 * the image's bytes: in a JPEG a comment segment (COM) right after its start marker, in a BMP a
 * trailer after its pixels (its header unchanged, so the picture reads the same). Returns 0 (false)
 * when the input can't be read or is not of its kind, or the output can't be written.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

static unsigned long crc32(const unsigned char *data, long size)
{
	unsigned long crc = 0xFFFFFFFFUL;
	for (long i = 0; i < size; i++)
	{
		crc ^= data[i];
		for (int bit = 0; bit < 8; bit++)
			crc = (crc >> 1) ^ (0xEDB88320UL & (0UL - (crc & 1)));
	}
	return crc ^ 0xFFFFFFFFUL;
}

/* The whole file, its size in *size; NULL when it can't be read. */
static unsigned char *read_file(const char *name, long *size)
{
	FILE *f = fopen(name, "rb");
	unsigned char *data = NULL;
	if (f == NULL)
		return NULL;
	if (fseek(f, 0, SEEK_END) == 0 && (*size = ftell(f)) >= 2 && fseek(f, 0, SEEK_SET) == 0 &&
	    (data = malloc(*size)) != NULL && fread(data, 1, *size, f) != (size_t)*size)
	{
		free(data);
		data = NULL;
	}
	fclose(f);
	return data;
}

/* Writes the image, which must start with the bytes first and second, with the watermark text:
 * for a JPEG in a comment segment after its start marker, else as a trailer after it (a BMP). */
static int embed(const char *in, const char *out, unsigned char first, unsigned char second, int jpeg)
{
	long size;
	unsigned char *data = read_file(in, &size);
	char mark[32];
	int ok;
	FILE *f;
	if (data == NULL)
		return 0;
	if (data[0] != first || data[1] != second || (f = fopen(out, "wb")) == NULL)
	{
		free(data);
		return 0;
	}
	int length = snprintf(mark, sizeof mark, "WM CRC32 %08lx", crc32(data, size));
	if (jpeg)
	{
		unsigned char header[4] = { 0xFF, 0xFE, (unsigned char)((length + 2) >> 8), (unsigned char)(length + 2) };
		ok = fwrite(data, 1, 2, f) == 2 && fwrite(header, 1, 4, f) == 4 && fwrite(mark, 1, length, f) == (size_t)length &&
		     fwrite(data + 2, 1, size - 2, f) == (size_t)(size - 2);
	}
	else
		ok = fwrite(data, 1, size, f) == (size_t)size && fwrite(mark, 1, length, f) == (size_t)length;
	ok = fclose(f) == 0 && ok;
	free(data);
	return ok;
}

int EmbedJpgWM(const char *in, const char *out)
{
	return embed(in, out, 0xFF, 0xD8, 1);
}

int EmbedBmpWM(const char *in, const char *out)
{
	return embed(in, out, 'B', 'M', 0);
}
