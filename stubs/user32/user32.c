/*
 * Stand-in for Windows' own button captions: the string table of user32.dll that
 * FareBuilder's Buttons.cs reads with LoadString, and kernel32's GetModuleHandle that finds it.
 * Mono on Linux has neither, so this small library answers the seven caption ids with Windows'
 * English captions. FareBuilder.csproj builds it with gcc into the output folder as
 * libuser32.so, where Mono finds user32.dll; App.config maps GetModuleHandle to it. See
 * README.md, "Stand-ins".
 */
#include <stdint.h>

static const char *captions[] = { "OK", "Cancel", "&Abort", "&Retry", "&Ignore", "&Yes", "&No" };

void *GetModuleHandle(const uint16_t *moduleName)
{
    (void)moduleName;
    return (void *)captions;
}

/* Copies caption id 0x320 to 0x326 as UTF-16 into buffer; returns its length, 0 for other ids. */
int LoadString(void *instance, unsigned int id, uint16_t *buffer, int bufferMax)
{
    (void)instance;
    if (id < 0x320 || id > 0x326 || buffer == 0 || bufferMax <= 0)
        return 0;
    const char *text = captions[id - 0x320];
    int length = 0;
    while (text[length] != '\0' && length < bufferMax - 1)
    {
        buffer[length] = (uint16_t)text[length];
        length++;
    }
    buffer[length] = 0;
    return length;
}
