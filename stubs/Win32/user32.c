/*
 * Stand-in for the user32 calls that DraveTor makes (RegisterWindowMessage, PostMessage), for Mono on
 * Linux, which has no user32. DraveTor.UI.exe.config maps "user32" to this library; the build compiles it.
 * RegisterWindowMessage gives each message name one id from the range Windows uses (0xC000-0xFFFF).
 * PostMessage has no other Windows program to reach here: it takes the message and reports it posted.
 */
#include <stdlib.h>
#include <string.h>

static char *names[0x4000];
static int count;

int RegisterWindowMessage(const char *name)
{
    int i;
    for (i = 0; i < count; i++)
        if (strcmp(names[i], name) == 0)
            return 0xC000 + i;
    if (count == 0x4000)
        return 0;
    names[count] = strdup(name);
    return 0xC000 + count++;
}

int PostMessage(void *hwnd, int msg, void *wparam, void *lparam)
{
    return 1;
}
