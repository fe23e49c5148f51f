/* Stand-in for Windows' user32 (not on these machines): the two calls NativeMethods imports.
   Built by the build into the output folder as libuser32.so, where Mono finds it. */
#include <string.h>

/* Windows hands out message ids from 0xC000 to 0xFFFF, the same id for the same name in every
   process: here the id is a hash of the name into that range. */
int RegisterWindowMessage(const char *name)
{
    unsigned int hash = 5381;
    if (name == NULL || *name == '\0')
        return 0;
    for (; *name; name++)
        hash = hash * 33 + (unsigned char)*name;
    return 0xC000 + (int)(hash % 0x4000);
}

/* There are no other windows to post to here: the message is taken and dropped. */
int PostMessage(void *hwnd, int msg, void *wparam, void *lparam)
{
    return 1;
}
