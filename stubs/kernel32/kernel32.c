/*
 * Stand-in for Windows' Kernel32 under Mono: only CreateHardLink, the one function the program
 * calls (FilesBinPackerAndCopy.erstelleLink). It makes the hard link for real with link(2).
 * The names arrive as UTF-16, as CharSet.Unicode passes them, and are turned into UTF-8 by iconv.
 */
#include <iconv.h>
#include <stdint.h>
#include <stdlib.h>
#include <unistd.h>

static char *to_utf8(const uint16_t *name)
{
    size_t units = 0;
    while (name[units])
        units++;
    /* one UTF-16 unit never takes more than three UTF-8 bytes; calloc leaves the closing NUL */
    size_t inLeft = units * 2, outLeft = units * 3;
    char *in = (char *)name, *result = calloc(outLeft + 1, 1), *out = result;
    iconv_t cd = iconv_open("UTF-8", "UTF-16LE");
    if (result == NULL || cd == (iconv_t)-1 || iconv(cd, &in, &inLeft, &out, &outLeft) == (size_t)-1) {
        free(result);
        result = NULL;
    }
    if (cd != (iconv_t)-1)
        iconv_close(cd);
    return result;
}

int CreateHardLink(const uint16_t *newName, const uint16_t *existingName, void *securityAttributes)
{
    char *newPath = to_utf8(newName), *existingPath = to_utf8(existingName);
    int made = newPath != NULL && existingPath != NULL && link(existingPath, newPath) == 0;
    free(newPath);
    free(existingPath);
    return made;
}
