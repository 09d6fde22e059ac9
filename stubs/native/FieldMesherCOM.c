/* Stand-in for the native Ansys.Meshing.FieldMesherCOM.dll (Fluent data translator): the six functions
 * Acmo2FluentWriter imports. Acmo2Fluent2 writes a Fluent-style .msh text from what it is handed (the options and
 * each named selection with its entity ids). Not the real library. Built by stubs/Stubs.csproj with gcc. */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef uint16_t wchar16;

typedef struct IUnknownVtbl
{
    long (*QueryInterface)(void *self, const void *iid, void **obj);
    uint32_t (*AddRef)(void *self);
    uint32_t (*Release)(void *self);
} IUnknownVtbl;

typedef struct NamedSelection
{
    char *name;
    int count;
    int64_t *ids;
} NamedSelection;

typedef struct NamedSelectionDescriptor
{
    int count;
    NamedSelection *items;
} NamedSelectionDescriptor;

typedef struct DataTranslator
{
    int translations;
} DataTranslator;

/* A BSTR (UTF-16, zero-terminated) as UTF-8; the caller frees it. */
static char *bstr_to_utf8(const wchar16 *bstr)
{
    size_t len = 0;
    size_t i;
    size_t o = 0;
    char *out;
    while (bstr != NULL && bstr[len] != 0)
    {
        len++;
    }
    out = malloc(len * 3 + 1);
    for (i = 0; i < len; i++)
    {
        uint32_t c = bstr[i];
        if (c >= 0xD800 && c < 0xDC00 && i + 1 < len)
        {
            c = 0x10000 + ((c - 0xD800) << 10) + (bstr[++i] - 0xDC00);
        }
        if (c < 0x80)
        {
            out[o++] = (char)c;
        }
        else if (c < 0x800)
        {
            out[o++] = (char)(0xC0 | (c >> 6));
            out[o++] = (char)(0x80 | (c & 0x3F));
        }
        else if (c < 0x10000)
        {
            out[o++] = (char)(0xE0 | (c >> 12));
            out[o++] = (char)(0x80 | ((c >> 6) & 0x3F));
            out[o++] = (char)(0x80 | (c & 0x3F));
        }
        else
        {
            out[o++] = (char)(0xF0 | (c >> 18));
            out[o++] = (char)(0x80 | ((c >> 12) & 0x3F));
            out[o++] = (char)(0x80 | ((c >> 6) & 0x3F));
            out[o++] = (char)(0x80 | (c & 0x3F));
        }
    }
    out[o] = 0;
    return out;
}

/* Takes and gives back a reference on a COM object handed in, as the translator would while reading it. */
static int touch_unknown(void *unknown)
{
    IUnknownVtbl *vtbl;
    if (unknown == NULL)
    {
        return 0;
    }
    vtbl = *(IUnknownVtbl **)unknown;
    vtbl->AddRef(unknown);
    vtbl->Release(unknown);
    return 1;
}

int Ansys_Meshing_FMComponent_CreateDataTranslator(void **dt)
{
    *dt = calloc(1, sizeof(DataTranslator));
    return *dt == NULL ? 1 : 0;
}

int Ansys_Meshing_FMComponent_DeleteDataTranslator(void *dt)
{
    free(dt);
    return 0;
}

int Ansys_Meshing_FMComponent_CreateNamedSelectionDescriptor(void **nsd)
{
    *nsd = calloc(1, sizeof(NamedSelectionDescriptor));
    return *nsd == NULL ? 1 : 0;
}

int Ansys_Meshing_FMComponent_DeleteNamedSelectionDescriptor(void *nsd)
{
    NamedSelectionDescriptor *d = nsd;
    int i;
    if (d == NULL)
    {
        return 1;
    }
    for (i = 0; i < d->count; i++)
    {
        free(d->items[i].name);
        free(d->items[i].ids);
    }
    free(d->items);
    free(d);
    return 0;
}

int Ansys_Meshing_FMComponent_AddNamedSelection(void *nsd, int nEntities, const int64_t *nsIds, const wchar16 *nsName)
{
    NamedSelectionDescriptor *d = nsd;
    NamedSelection *item;
    if (d == NULL || nEntities < 0)
    {
        return 1;
    }
    d->items = realloc(d->items, sizeof(NamedSelection) * (d->count + 1));
    item = &d->items[d->count++];
    item->name = bstr_to_utf8(nsName);
    item->count = nEntities;
    item->ids = malloc(sizeof(int64_t) * (nEntities > 0 ? nEntities : 1));
    if (nEntities > 0)
    {
        memcpy(item->ids, nsIds, sizeof(int64_t) * nEntities);
    }
    return 0;
}

/* Writes the .msh text: a header, the options, then one zone per named selection with its entity ids.
 * Returns 0, or 2 when the file cannot be created, 3 when no translator is handed. */
int Ansys_Meshing_FMComponent_Acmo2Fluent2(void *dt, void *pAsmMesh, void *pPartMgr, const wchar16 *fileName, void *nsd,
                                           int iPhysicsPreference, int iUseAscii, int iProcessContactRegions,
                                           int iDeriveZoneTypeFromName, int iFilterDuplicates, int iCreateCellBasedFile)
{
    NamedSelectionDescriptor *d = nsd;
    char *path;
    FILE *file;
    int i;
    int j;
    if (dt == NULL)
    {
        return 3;
    }
    path = bstr_to_utf8(fileName);
    file = fopen(path, "w");
    free(path);
    if (file == NULL)
    {
        return 2;
    }
    ((DataTranslator *)dt)->translations++;
    fprintf(file, "(0 \"Fluent mesh written by the Ansys.Meshing.FieldMesherCOM stand-in\")\n");
    fprintf(file, "(0 \"assembly mesh %d part manager %d\")\n", touch_unknown(pAsmMesh), touch_unknown(pPartMgr));
    fprintf(file, "(0 \"options physics %d ascii %d contact %d zone-type-from-name %d filter-duplicates %d cell-based %d\")\n",
            iPhysicsPreference, iUseAscii, iProcessContactRegions, iDeriveZoneTypeFromName, iFilterDuplicates,
            iCreateCellBasedFile);
    fprintf(file, "(2 3)\n");
    for (i = 0; d != NULL && i < d->count; i++)
    {
        fprintf(file, "(39 (%d named-selection %s %d)(", i + 1, d->items[i].name, d->items[i].count);
        for (j = 0; j < d->items[i].count; j++)
        {
            fprintf(file, j == 0 ? "%lld" : " %lld", (long long)d->items[i].ids[j]);
        }
        fprintf(file, "))\n");
    }
    fclose(file);
    return 0;
}
