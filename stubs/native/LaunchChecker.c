/* Stand-in for the component updater library LaunchChecker.
 * UpdateComponents goes through the components named in AU_COMPONENTS
 * ("id:size,id:size,..."), reporting each one's download and install through
 * the progress callback. A callback answering 0 stops it with code 1; it
 * returns 0 when all are done. */
#include <stdlib.h>
#include <string.h>

enum { ACTION_DOWNLOAD = 1, ACTION_INSTALL = 2 };

typedef unsigned char (*ProgressCallback)(int type, unsigned int percent, const unsigned short *id,
                                          unsigned int num, unsigned int count,
                                          unsigned long long done, unsigned long long total);

struct component { unsigned short id[64]; unsigned long long size; };

static unsigned int parse(const char *spec, struct component *list, unsigned int max)
{
    unsigned int n = 0;
    while (spec && *spec && n < max) {
        size_t len = strcspn(spec, ":,");
        size_t i;
        for (i = 0; i < len && i < 63; i++)
            list[n].id[i] = (unsigned char)spec[i];
        list[n].id[i] = 0;
        spec += len;
        list[n].size = *spec == ':' ? strtoull(spec + 1, (char **)&spec, 10) : 0;
        n++;
        spec += strcspn(spec, ",");
        if (*spec == ',')
            spec++;
    }
    return n;
}

unsigned short UpdateComponents(ProgressCallback callback)
{
    struct component list[16];
    unsigned int count = parse(getenv("AU_COMPONENTS"), list, 16);
    unsigned long long total = 0, done = 0;
    unsigned int i;
    for (i = 0; i < count; i++)
        total += list[i].size;
    for (i = 0; i < count; i++) {
        if (!callback(ACTION_DOWNLOAD, 0, list[i].id, i + 1, count, done, total))
            return 1;
        done += list[i].size;
        if (!callback(ACTION_DOWNLOAD, 100, list[i].id, i + 1, count, done, total))
            return 1;
        if (!callback(ACTION_INSTALL, 100, list[i].id, i + 1, count, done, total))
            return 1;
    }
    return 0;
}
