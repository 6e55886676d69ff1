/* Stand-in for wininet.dll's cookie calls (InternetSetCookie, InternetGetCookie), which the
 * program uses as its settings store. Cookies are kept per URL in a text file, one
 * "url<TAB>name<TAB>value" line each: $GALTENO_COOKIES, or ~/.galteno_cookies. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define LINE 4096

static void cookie_file(char *path, size_t n)
{
    const char *env = getenv("GALTENO_COOKIES");
    if (env && *env) snprintf(path, n, "%s", env);
    else snprintf(path, n, "%s/.galteno_cookies", getenv("HOME") ? getenv("HOME") : ".");
}

int InternetSetCookie(const char *url, const char *name, const char *data)
{
    char path[1024], line[LINE], value[LINE];
    if (!url || !name || !data) return 0;
    /* The value ends at the first ';', where attributes such as Expires begin. */
    snprintf(value, sizeof value, "%s", data);
    value[strcspn(value, ";\r\n")] = 0;
    cookie_file(path, sizeof path);

    char *kept = calloc(1, 1);
    size_t len = 0;
    FILE *f = fopen(path, "r");
    if (f) {
        size_t ul = strlen(url), nl = strlen(name);
        while (fgets(line, sizeof line, f)) {
            if (strncmp(line, url, ul) == 0 && line[ul] == '\t' && strncmp(line + ul + 1, name, nl) == 0 && line[ul + 1 + nl] == '\t')
                continue;
            size_t l = strlen(line);
            kept = realloc(kept, len + l + 1);
            memcpy(kept + len, line, l + 1);
            len += l;
        }
        fclose(f);
    }
    f = fopen(path, "w");
    if (!f) { free(kept); return 0; }
    fputs(kept, f);
    fprintf(f, "%s\t%s\t%s\n", url, name, value);
    fclose(f);
    free(kept);
    return 1;
}

/* Gives every cookie of the URL as "name=value; name=value". Without a buffer, or with one too
 * small, only the size needed (with the closing 0) is written to *size. */
int InternetGetCookie(const char *url, const char *name, char *data, int *size)
{
    char path[1024], line[LINE], all[LINE * 4] = "";
    (void)name;
    if (!url || !size) return 0;
    cookie_file(path, sizeof path);
    FILE *f = fopen(path, "r");
    if (f) {
        size_t ul = strlen(url);
        while (fgets(line, sizeof line, f)) {
            if (strncmp(line, url, ul) != 0 || line[ul] != '\t') continue;
            char *n = line + ul + 1, *tab = strchr(n, '\t');
            if (!tab) continue;
            *tab = 0;
            char *v = tab + 1;
            v[strcspn(v, "\r\n")] = 0;
            size_t used = strlen(all);
            snprintf(all + used, sizeof all - used, "%s%s=%s", used ? "; " : "", n, v);
        }
        fclose(f);
    }
    int need = (int)strlen(all) + 1;
    if (!data || *size < need) { *size = need; return data ? 0 : 1; }
    memcpy(data, all, need);
    *size = need - 1;
    return 1;
}
