/* Stand-in for gdi32.dll, the Windows graphics device interface (a renderer), for the clip regions
   that 027's plots set (CreateRectRgn, SelectClipRgn). It draws nothing: a region is its rectangle,
   kept in a table under its handle; selecting one answers whether it clips to an empty area, and
   GetClipRgn whether a clip is still selected.
   Mono maps gdi32 to libgdiplus, which has none of these; GalreTia.dll.config maps it here.
   Built by .ci/run with cc. */
#include <stdint.h>
#include <stdlib.h>

typedef struct { int left, top, right, bottom; } region;
static region *regions;
static int count;

/* A new rectangular region; its handle is its place in the table plus one. */
intptr_t CreateRectRgn(int left, int top, int right, int bottom)
{
    region *grown = realloc(regions, (count + 1) * sizeof(region));
    if (!grown) return 0;
    regions = grown;
    regions[count] = (region){ left, top, right, bottom };
    return ++count;
}

/* The clip region selected last (0: none); the canvases here have no device context of their own. */
static intptr_t selected;

/* NULLREGION (1) for no region or an empty one, SIMPLEREGION (2) for a rectangle, ERROR (0) for an unknown handle. */
int SelectClipRgn(intptr_t dc, intptr_t rgn)
{
    (void)dc;
    if (rgn < 0 || rgn > count) return 0;
    selected = rgn;
    if (rgn == 0) return 1;
    region r = regions[rgn - 1];
    return (r.right <= r.left || r.bottom <= r.top) ? 1 : 2;
}

/* 1 when a clip region is selected (copied into rgn when that is a region of the table), 0 when none is. */
int GetClipRgn(intptr_t dc, intptr_t rgn)
{
    (void)dc;
    if (selected == 0) return 0;
    if (rgn > 0 && rgn <= count) regions[rgn - 1] = regions[selected - 1];
    return 1;
}

/* Nonzero when the handle names a region of the table (it stays there: handles are not reused). */
int DeleteObject(intptr_t obj)
{
    return obj > 0 && obj <= count;
}
