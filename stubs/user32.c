/* Stand-in for user32.dll's RegisterWindowMessage, which this machine lacks (frmTary.WndProc calls it for every
 * message). Like Windows, it gives an id from 0xC000 to 0xFFFF, the same for the same string (ignoring case, as
 * Windows does) in every process. Built by JalleLix.csproj. */
#include <stdint.h>
#include <ctype.h>

static uint32_t message_id(uint32_t hash)
{
    return 0xC000 | (hash & 0x3FFF);
}

uint32_t RegisterWindowMessageW(const uint16_t *s)
{
    uint32_t hash = 2166136261u;
    for (; *s; s++)
        hash = (hash ^ (*s < 128 ? (uint16_t)tolower(*s) : *s)) * 16777619u;
    return message_id(hash);
}

uint32_t RegisterWindowMessageA(const char *s)
{
    uint32_t hash = 2166136261u;
    for (; *s; s++)
        hash = (hash ^ (uint8_t)tolower((unsigned char)*s)) * 16777619u;
    return message_id(hash);
}

uint32_t RegisterWindowMessage(const char *s)
{
    return RegisterWindowMessageA(s);
}
