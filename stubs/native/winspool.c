/* Stand-in for Windows' Winspool.drv (not on these machines): SetDefaultPrinter on CUPS.
   Built by the build into the output folder as libWinspool.drv.so, where Mono finds it. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

/* Windows tells running programs when the default printer changes. Mono's System.Drawing keeps
   the default it read last and reads it again when the installed printers are listed: after a
   change, list them once through Mono's embedding API (nothing happens outside Mono). */
static void tell_mono(void)
{
    void *(*image_loaded)(const char *) = dlsym(RTLD_DEFAULT, "mono_image_loaded");
    void *(*class_from_name)(void *, const char *, const char *) = dlsym(RTLD_DEFAULT, "mono_class_from_name");
    void *(*method_from_name)(void *, const char *, int) = dlsym(RTLD_DEFAULT, "mono_class_get_method_from_name");
    void *(*runtime_invoke)(void *, void *, void **, void **) = dlsym(RTLD_DEFAULT, "mono_runtime_invoke");
    void *image, *klass, *method, *exc = NULL;
    if (!image_loaded || !class_from_name || !method_from_name || !runtime_invoke)
        return;
    if (!(image = image_loaded("System.Drawing")) ||
        !(klass = class_from_name(image, "System.Drawing.Printing", "PrinterSettings")) ||
        !(method = method_from_name(klass, "get_InstalledPrinters", 0)))
        return;
    runtime_invoke(method, NULL, NULL, &exc);
}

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
    if (system(command) != 0)
        return 0;
    tell_mono();
    return 1;
}
