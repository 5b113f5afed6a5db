/*
 * Stand-in for the Windows INI API (kernel32's GetPrivateProfileString), which does not exist outside
 * Windows. IniFile.cs imports it with [DllImport("kernel32")]; built as libkernel32.so beside the
 * assembly, Mono loads this file instead. Only GetPrivateProfileString is here: it is the only import
 * that the program calls.
 *
 * Sections and keys match case-insensitively; the value is the text after the first '=' with blanks
 * trimmed; CRLF and LF lines are read; a missing file, section or key gives the default; at most
 * size-1 bytes are copied (never splitting a UTF-8 character) and the count copied is returned.
 * A backslash in the path is taken as a path separator.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <ctype.h>

static char *trim(char *s)
{
    char *end;
    while (*s == ' ' || *s == '\t')
        s++;
    end = s + strlen(s);
    while (end > s && (end[-1] == ' ' || end[-1] == '\t' || end[-1] == '\r' || end[-1] == '\n'))
        *--end = '\0';
    return s;
}

static int copy_out(const char *value, char *ret, int size)
{
    int n;
    if (ret == NULL || size <= 0)
        return 0;
    n = (int)strlen(value);
    if (n > size - 1)
    {
        n = size - 1;
        /* step back over UTF-8 continuation bytes so no character is cut in half */
        while (n > 0 && ((unsigned char)value[n] & 0xC0) == 0x80)
            n--;
    }
    memcpy(ret, value, n);
    ret[n] = '\0';
    return n;
}

int GetPrivateProfileString(const char *section, const char *key, const char *def,
                            char *ret, int size, const char *path)
{
    char line[4096];
    char *fixed_path, *p;
    FILE *f;
    int in_section = 0;
    const char *fallback = def ? def : "";

    if (path == NULL || section == NULL || key == NULL)
        return copy_out(fallback, ret, size);

    fixed_path = strdup(path);
    for (p = fixed_path; *p; p++)
        if (*p == '\\')
            *p = '/';
    f = fopen(fixed_path, "rb");
    free(fixed_path);
    if (f == NULL)
        return copy_out(fallback, ret, size);

    while (fgets(line, sizeof line, f) != NULL)
    {
        char *s = line;
        if (memcmp(s, "\xEF\xBB\xBF", 3) == 0) /* UTF-8 byte order mark */
            s += 3;
        s = trim(s);
        if (*s == '[')
        {
            char *close = strchr(s, ']');
            if (close != NULL)
            {
                *close = '\0';
                in_section = strcasecmp(trim(s + 1), section) == 0;
            }
            continue;
        }
        if (in_section)
        {
            char *eq = strchr(s, '=');
            if (eq == NULL)
                continue;
            *eq = '\0';
            if (strcasecmp(trim(s), key) == 0)
            {
                int n = copy_out(trim(eq + 1), ret, size);
                fclose(f);
                return n;
            }
        }
    }
    fclose(f);
    return copy_out(fallback, ret, size);
}
