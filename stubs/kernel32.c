/* Stand-in for the global-memory functions of Windows' kernel32.dll that DCCAPI calls. The
   library holds handles and pointers in int, so blocks are kept in a table and small int handles
   are handed out; a fixed block's lock gives its handle back as the pointer, as on Windows. */
#include <stdlib.h>

#define GMEM_ZEROINIT 0x40
#define MAX_BLOCKS 256

static void *blocks[MAX_BLOCKS + 1];
static int locks[MAX_BLOCKS + 1];

static int valid(int hMem)
{
    return hMem > 0 && hMem <= MAX_BLOCKS && blocks[hMem] != NULL;
}

int GlobalAlloc(int wFlags, int dwBytes)
{
    for (int h = 1; h <= MAX_BLOCKS; h++)
    {
        if (blocks[h] == NULL)
        {
            size_t size = dwBytes ? dwBytes : 1;
            blocks[h] = (wFlags & GMEM_ZEROINIT) ? calloc(1, size) : malloc(size);
            if (blocks[h] == NULL)
                return 0;
            locks[h] = 0;
            return h;
        }
    }
    return 0;
}

int GlobalLock(int hMem)
{
    if (!valid(hMem))
        return 0;
    locks[hMem]++;
    return hMem;
}

int GlobalUnlock(int hMem)
{
    if (!valid(hMem) || locks[hMem] == 0)
        return 0;
    return --locks[hMem];
}

int GlobalFree(int hMem)
{
    if (!valid(hMem))
        return hMem;
    free(blocks[hMem]);
    blocks[hMem] = NULL;
    locks[hMem] = 0;
    return 0;
}
