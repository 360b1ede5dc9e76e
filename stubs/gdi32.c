/*
 * Stand-in for Windows GDI (gdi32.dll), which Mono does not have: the one call the library makes,
 * SetMetaFileBitsEx. Like GDI it takes the bits of a Windows metafile and gives a handle; here
 * the handle is a copy of the bits, and nothing draws it. Built with the library as
 * libgdi32stub.so and mapped for Mono by the dllmap in src/App.config.
 */
#include <stdlib.h>
#include <string.h>

void *SetMetaFileBitsEx(unsigned int size, const unsigned char *bits)
{
	void *copy;

	if (bits == NULL || size == 0)
		return NULL;
	copy = malloc(size);
	if (copy != NULL)
		memcpy(copy, bits, size);
	return copy;
}
