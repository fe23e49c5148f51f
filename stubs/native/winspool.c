/* Stand-in for Windows' Winspool.drv (not on these machines): SetDefaultPrinter on CUPS.
   Built by the build into the output folder as libWinspool.drv.so, where Mono finds it. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

/* Makes the named CUPS queue the default one; false when there is no such queue (CUPS names
   hold no spaces, so "Microsoft Print to PDF" is never one). */
int SetDefaultPrinter(const char *name)
{
    char command[512];
    const char *p;
    if (name == NULL || *name == '\0' || strlen(name) > 200)
        return 0;
    for (p = name; *p; p++)
        if (!(( *p >= 'A' && *p <= 'Z') || (*p >= 'a' && *p <= 'z') || (*p >= '0' && *p <= '9') || strchr("_-.", *p)))
            return 0;
    snprintf(command, sizeof command,
             "lpstat -p '%s' >/dev/null 2>&1 && lpadmin -d '%s' >/dev/null 2>&1", name, name);
    return system(command) == 0;
}
