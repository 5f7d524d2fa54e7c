/*
 * Stand-in for the two Windows loader calls CameraConnection makes, kernel32.dll's LoadLibraryExW
 * and FreeLibrary (App.config maps them to libWinLoader.so for Mono). A library "NAME.dll" is
 * loaded as libNAME.so from the folder this library is in (the program's folder), so a missing
 * library gives a zero handle as on Windows.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdio.h>
#include <string.h>
#include <strings.h>

void *LoadLibraryExW(const char *fileName, void *fileHandle, unsigned int flags)
{
	Dl_info info;
	char dir[4096];
	char path[8192];
	const char *name;
	char *slash;
	size_t len;

	if (fileName == NULL || dladdr((void *)LoadLibraryExW, &info) == 0 || info.dli_fname == NULL)
		return NULL;

	/* the folder of this library */
	snprintf(dir, sizeof(dir), "%s", info.dli_fname);
	slash = strrchr(dir, '/');
	if (slash != NULL)
		*slash = '\0';
	else
		snprintf(dir, sizeof(dir), ".");

	/* "X:\path\NAME.dll" -> "NAME" */
	name = fileName;
	if (strrchr(name, '\\') != NULL)
		name = strrchr(name, '\\') + 1;
	if (strrchr(name, '/') != NULL)
		name = strrchr(name, '/') + 1;
	len = strlen(name);
	if (len > 4 && strcasecmp(name + len - 4, ".dll") == 0)
		len -= 4;

	snprintf(path, sizeof(path), "%s/lib%.*s.so", dir, (int)len, name);
	return dlopen(path, RTLD_NOW);
}

int FreeLibrary(void *hmodule)
{
	return hmodule != NULL && dlclose(hmodule) == 0;
}
