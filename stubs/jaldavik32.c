/* Stand-in for the maker's native library jaldavik32.dll, which cannot be had. The about box
 * writes the fields it is given to standard output instead of showing a window; the licence
 * calls always refuse (LicenseType Nil). Built by Jaldavik.Net into libjaldavik32.so. */
#include <stdio.h>

static const char *text(const char *s) { return s ? s : ""; }

int JaldavikAboutExt(int productID, int parent, int instance, const char *name, const char *version,
                     const char *copyright, const char *modules, const char *thirdParty,
                     const char *manuURL, const char *distiURL, int param, int flags)
{
    printf("About %s (product %d)\nVersion: %s\n%s\nModules: %s\nThird party: %s\nManufacturer: %s\nDistributor: %s\n",
           text(name), productID, text(version), text(copyright), text(modules), text(thirdParty),
           text(manuURL), text(distiURL));
    fflush(stdout);
    return 0;
}

int JaldavikAbout(int productID, int parent, int instance, const char *name, const char *version,
                  const char *copyright, const char *modules, const char *thirdParty, int param, int flags)
{
    return JaldavikAboutExt(productID, parent, instance, name, version, copyright, modules, thirdParty,
                            NULL, NULL, param, flags);
}

int JaldavikLicense_GetLicenseState(int productID, const char *version)
{
    return 0;
}

int JaldavikLicense_ActivationWindow(int productID, const char *name, const char *version, int parent, int flags)
{
    return 0;
}
