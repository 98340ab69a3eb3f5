/*
 * Stand-in for the Windows file system's path separator (not part of the program).
 * The program joins every path with "\\", as on Windows; on Linux a backslash is an
 * ordinary file-name character.  Loaded with LD_PRELOAD, this library turns "\\" into "/"
 * in the path arguments of the libc calls that Mono's file I/O makes, and a mkdir of such
 * a path also makes its missing parents (Mono's Directory.CreateDirectory splits on "/" only).
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <dirent.h>
#include <errno.h>
#include <fcntl.h>
#include <limits.h>
#include <stdarg.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <sys/time.h>
#include <sys/types.h>
#include <unistd.h>

#define REAL(name) static __typeof__(name) *real; if (!real) real = dlsym(RTLD_NEXT, #name)

/* Copies path into buf with "\\" turned into "/"; returns buf, or path itself when it has none. */
static const char *fix(const char *path, char *buf)
{
	if (!path || !strchr(path, '\\') || strlen(path) >= PATH_MAX) return path;
	char *d = buf;
	for (const char *s = path; *s; s++) *d++ = *s == '\\' ? '/' : *s;
	*d = 0;
	return buf;
}

#define FIX1 char b1[PATH_MAX]; path = fix(path, b1)

static mode_t mode_arg(int flags, va_list ap)
{
	return (flags & (O_CREAT | O_TMPFILE)) ? (mode_t)va_arg(ap, int) : 0;
}

int open(const char *path, int flags, ...)
{
	REAL(open); va_list ap; va_start(ap, flags); mode_t m = mode_arg(flags, ap); va_end(ap);
	FIX1; return real(path, flags, m);
}

int open64(const char *path, int flags, ...)
{
	REAL(open64); va_list ap; va_start(ap, flags); mode_t m = mode_arg(flags, ap); va_end(ap);
	FIX1; return real(path, flags, m);
}

int openat(int dir, const char *path, int flags, ...)
{
	REAL(openat); va_list ap; va_start(ap, flags); mode_t m = mode_arg(flags, ap); va_end(ap);
	FIX1; return real(dir, path, flags, m);
}

int openat64(int dir, const char *path, int flags, ...)
{
	REAL(openat64); va_list ap; va_start(ap, flags); mode_t m = mode_arg(flags, ap); va_end(ap);
	FIX1; return real(dir, path, flags, m);
}

int stat(const char *path, struct stat *st) { REAL(stat); FIX1; return real(path, st); }
int lstat(const char *path, struct stat *st) { REAL(lstat); FIX1; return real(path, st); }
int stat64(const char *path, struct stat64 *st) { REAL(stat64); FIX1; return real(path, st); }
int lstat64(const char *path, struct stat64 *st) { REAL(lstat64); FIX1; return real(path, st); }
int fstatat(int dir, const char *path, struct stat *st, int fl) { REAL(fstatat); FIX1; return real(dir, path, st, fl); }
int fstatat64(int dir, const char *path, struct stat64 *st, int fl) { REAL(fstatat64); FIX1; return real(dir, path, st, fl); }

int mkdir(const char *path, mode_t mode)
{
	REAL(mkdir);
	char b1[PATH_MAX];
	const char *p = fix(path, b1);
	int r = real(p, mode);
	if (r == 0 || errno != ENOENT || p == path) return r;
	/* make the missing parents of a Windows-style path, then the folder itself */
	for (char *s = b1 + 1; *s; s++)
		if (*s == '/') { *s = 0; real(b1, mode); *s = '/'; }
	return real(b1, mode);
}

int rmdir(const char *path) { REAL(rmdir); FIX1; return real(path); }
int unlink(const char *path) { REAL(unlink); FIX1; return real(path); }
int access(const char *path, int mode) { REAL(access); FIX1; return real(path, mode); }
int chmod(const char *path, mode_t mode) { REAL(chmod); FIX1; return real(path, mode); }
int chdir(const char *path) { REAL(chdir); FIX1; return real(path); }
DIR *opendir(const char *path) { REAL(opendir); FIX1; return real(path); }
char *realpath(const char *path, char *out) { REAL(realpath); FIX1; return real(path, out); }
FILE *fopen(const char *path, const char *mode) { REAL(fopen); FIX1; return real(path, mode); }
FILE *fopen64(const char *path, const char *mode) { REAL(fopen64); FIX1; return real(path, mode); }
int utimes(const char *path, const struct timeval tv[2]) { REAL(utimes); FIX1; return real(path, tv); }

int utimensat(int dir, const char *path, const struct timespec ts[2], int fl)
{
	REAL(utimensat); FIX1; return real(dir, path, ts, fl);
}

int rename(const char *from, const char *to)
{
	REAL(rename); char b1[PATH_MAX], b2[PATH_MAX];
	return real(fix(from, b1), fix(to, b2));
}

int link(const char *from, const char *to)
{
	REAL(link); char b1[PATH_MAX], b2[PATH_MAX];
	return real(fix(from, b1), fix(to, b2));
}
