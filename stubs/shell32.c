/* Stand-in for shell32.dll's SHGetKnownFolderPath, which this machine lacks (Call.GetProgrammDataPath calls it).
 * It answers FOLDERID_ProgramData from the ProgramData environment variable, as Windows sets it, and fails
 * (E_FAIL, no path) for every other folder id or when the variable is not set.
 * The path is returned as a UTF-16 string, as Marshal.PtrToStringUni reads it. Built by JalleLix.Service.csproj. */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

typedef struct { uint32_t d1; uint16_t d2, d3; uint8_t d4[8]; } GUID;

static const GUID FOLDERID_ProgramData =
    { 0x62AB5D82, 0xFDC1, 0x4DC3, { 0xA9, 0xDD, 0x07, 0x0D, 0x1D, 0x49, 0x5D, 0x97 } };

int SHGetKnownFolderPath(const GUID *rfid, uint32_t flags, void *token, uint16_t **path)
{
    const unsigned char *s = (const unsigned char *)getenv("ProgramData");
    uint16_t *out;
    size_t n = 0;

    *path = NULL;
    if (s == NULL || memcmp(rfid, &FOLDERID_ProgramData, sizeof(GUID)) != 0)
        return (int)0x80004005;

    out = malloc((strlen((const char *)s) + 1) * 2 * sizeof(uint16_t));
    while (*s) {
        uint32_t c = *s++;
        int more = c >= 0xF0 ? 3 : c >= 0xE0 ? 2 : c >= 0xC0 ? 1 : 0;
        c &= more == 3 ? 0x07 : more == 2 ? 0x0F : more == 1 ? 0x1F : 0x7F;
        while (more-- > 0 && (*s & 0xC0) == 0x80)
            c = (c << 6) | (*s++ & 0x3F);
        if (c >= 0x10000) {
            c -= 0x10000;
            out[n++] = (uint16_t)(0xD800 | (c >> 10));
            c = 0xDC00 | (c & 0x3FF);
        }
        out[n++] = (uint16_t)c;
    }
    out[n] = 0;
    *path = out;
    return 0;
}
