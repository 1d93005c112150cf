/* Stand-in for the native CCL client library. OpenMaintenancePage and
 * OpenTandcPage open the address in CCL_MAINTENANCE_URL or CCL_TANDC_URL with
 * the browser command (BROWSER, else xdg-open). They answer 1 when it started,
 * URLUNKNOWN when no address is set and BROWSERUNKNOWN when it can't start. */
#include <spawn.h>
#include <stdlib.h>

#define CCL_SUCCESS 0x001
#define CCL_BROWSERUNKNOWN 0x2200
#define CCL_URLUNKNOWN 0x2100

extern char **environ;

typedef struct { int opened; } CCLApi;

static CCLApi api;

CCLApi *CreateCCLApi(void)
{
    return &api;
}

static unsigned int open_page(CCLApi *cclApi, const char *setting)
{
    const char *url = getenv(setting);
    const char *browser = getenv("BROWSER");
    char *argv[3];
    pid_t pid;
    if (url == NULL || *url == 0)
        return CCL_URLUNKNOWN;
    argv[0] = (char *)(browser && *browser ? browser : "xdg-open");
    argv[1] = (char *)url;
    argv[2] = NULL;
    if (posix_spawnp(&pid, argv[0], NULL, NULL, argv, environ) != 0)
        return CCL_BROWSERUNKNOWN;
    cclApi->opened++;
    return CCL_SUCCESS;
}

unsigned int OpenMaintenancePage(CCLApi *cclApi, int hParentWnd)
{
    return open_page(cclApi, "CCL_MAINTENANCE_URL");
}

unsigned int OpenTandcPage(CCLApi *cclApi, int hParentWnd)
{
    return open_page(cclApi, "CCL_TANDC_URL");
}
