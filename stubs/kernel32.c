/* Stand-in for kernel32's ini calls, which Mono on Linux lacks: WritePrivateProfileString and
   GetPrivateProfileString read and write "[section]" and "key=value" lines of a text file.
   Built as libkernel32.so by ralvaVo's build; a '\' in a path counts as '/'. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

static FILE *open_ini(const char *path, const char *mode)
{
    char name[4096];
    snprintf(name, sizeof name, "%s", path);
    for (char *p = name; *p; p++)
        if (*p == '\\')
            *p = '/';
    return fopen(name, mode);
}

/* Reads one line without its line end; 0 at the end of the file. */
static int read_line(FILE *f, char *line, int size)
{
    if (!f || !fgets(line, size, f))
        return 0;
    line[strcspn(line, "\r\n")] = 0;
    return 1;
}

/* For a "[name]" line: whether name is section. */
static int is_section(const char *line, const char *section)
{
    size_t n = strlen(section);
    return strncasecmp(line + 1, section, n) == 0 && line[n + 1] == ']';
}

/* For a "key=value" line: value, or NULL when the line holds another key. */
static const char *value_of(const char *line, const char *key)
{
    size_t n = strlen(key);
    return strncasecmp(line, key, n) == 0 && line[n] == '=' ? line + n + 1 : NULL;
}

int GetPrivateProfileString(const char *section, const char *key, const char *def, char *ret, int size,
                            const char *path)
{
    char line[1024];
    const char *found = NULL;
    int in_section = 0;
    FILE *f = open_ini(path, "r");
    while (!found && read_line(f, line, sizeof line)) {
        if (line[0] == '[')
            in_section = is_section(line, section);
        else if (in_section)
            found = value_of(line, key);
    }
    if (f)
        fclose(f);
    snprintf(ret, size, "%s", found ? found : def);
    return (int)strlen(ret);
}

long WritePrivateProfileString(const char *section, const char *key, const char *value, const char *path)
{
    char line[1024], *text = NULL;
    size_t length = 0;
    int in_section = 0, written = 0;
    FILE *out = open_memstream(&text, &length);
    FILE *f = open_ini(path, "r");
    while (read_line(f, line, sizeof line)) {
        if (line[0] == '[') {
            if (in_section && !written)
                written = fprintf(out, "%s=%s\n", key, value);
            in_section = is_section(line, section);
        } else if (in_section && value_of(line, key)) {
            if (!written)
                written = fprintf(out, "%s=%s\n", key, value);
            continue;
        }
        fprintf(out, "%s\n", line);
    }
    if (f)
        fclose(f);
    if (!written && !in_section)
        fprintf(out, "[%s]\n", section);
    if (!written)
        fprintf(out, "%s=%s\n", key, value);
    fclose(out);
    f = open_ini(path, "w");
    long saved = f != NULL;
    if (f) {
        fputs(text, f);
        fclose(f);
    }
    free(text);
    return saved;
}
