/*
 * Stand-in for the Windows API that the scheduler P/Invokes from user32.dll, kernel32.dll and
 * shell32.dll, which this machine does not have. Built with gcc into libuser32.so,
 * libkernel32.so and libshell32.so (see env.sh), which Mono loads for those names from
 * LD_LIBRARY_PATH. Every call succeeds plainly; the two that stand for an effect on the machine,
 * SendMessage and SHEmptyRecycleBin, write one line with their name and arguments to the
 * stand-in log ($STUBS_LOG, else $HOME/stubs.log) instead.
 */
#include <stdarg.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>
#include <sys/syscall.h>

static void *foreground_window;

static void log_call(const char *format, ...)
{
    char path[4096];
    const char *log = getenv("STUBS_LOG");
    if (log == NULL || *log == '\0') {
        snprintf(path, sizeof path, "%s/stubs.log", getenv("HOME") ? getenv("HOME") : ".");
        log = path;
    }
    FILE *file = fopen(log, "a");
    if (file == NULL)
        return;
    va_list args;
    va_start(args, format);
    vfprintf(file, format, args);
    va_end(args);
    fputc('\n', file);
    fclose(file);
}

/* user32 */

int SetForegroundWindow(void *hwnd)
{
    foreground_window = hwnd;
    return 1;
}

void *GetForegroundWindow(void)
{
    return foreground_window;
}

/* All of the program's windows belong to its one UI thread, the thread that asks. */
uint32_t GetCurrentThreadId(void)
{
    return (uint32_t)syscall(SYS_gettid);
}

uint32_t GetWindowThreadProcessId(void *hwnd, uint32_t *process_id)
{
    if (process_id != NULL)
        *process_id = (uint32_t)getpid();
    return GetCurrentThreadId();
}

int AttachThreadInput(uint32_t attach, uint32_t attach_to, int do_attach)
{
    return 1;
}

int BringWindowToTop(void *hwnd)
{
    foreground_window = hwnd;
    return 1;
}

int ShowWindow(void *hwnd, int command)
{
    return 1;
}

int SendMessage(int hwnd, int message, int wparam, int lparam)
{
    log_call("SendMessage %d 0x%x 0x%x %d", hwnd, message, wparam, lparam);
    return 0;
}

/* kernel32 */

int SetDllDirectory(const char *path)
{
    return 1;
}

/* shell32 */

int SHEmptyRecycleBin(void *hwnd, const uint16_t *root_path, uint32_t flags)
{
    log_call("SHEmptyRecycleBin %s 0x%x", root_path == NULL ? "(all drives)" : "(one drive)", flags);
    return 0;
}

/* Answers the Downloads folder under HOME, in memory the caller frees. */
int SHGetKnownFolderPath(const void *folder_id, uint32_t flags, void *token, char **path)
{
    const char *home = getenv("HOME") ? getenv("HOME") : "";
    *path = malloc(strlen(home) + sizeof "/Downloads");
    strcpy(*path, home);
    strcat(*path, "/Downloads");
    return 0;
}
