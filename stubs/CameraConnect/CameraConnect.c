/*
 * Stand-in for the camera library CameraConnect.dll (App.config maps it to libCameraConnect.so
 * for Mono). There is no camera here: the camera is the folder the program is started with, and
 * its state lives in the folder named by YTU_CAMERA_DIR (by default ~/.ytuploader/camera):
 *   battery  one word a try can change at any time: AC, HIGH, MIDDLE or LOW (no file: AC;
 *            any other word: the camera does not answer)
 *   notices  one line is added for every access request the program sends, e.g. "E: start"
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>

/* The battery answer: the power source and the battery's remaining bars (0 to 3). */
typedef struct
{
	int nPowerSource;	/* 0: battery, 1: AC adaptor */
	int nRemain;
} ValueBlock;

static const char *GetStatePath(const char *name, char *path, size_t size)
{
	const char *dir = getenv("YTU_CAMERA_DIR");
	char home_dir[4096];

	if (dir == NULL || dir[0] == '\0')
	{
		snprintf(home_dir, sizeof(home_dir), "%s/.ytuploader/camera", getenv("HOME") ? getenv("HOME") : ".");
		dir = home_dir;
	}
	mkdir(dir, 0755);
	snprintf(path, size, "%s/%s", dir, name);
	return path;
}

/* The access requests, by their code. */
static const char *s_RequestNames[] = { "read", "write", "format", "start", "end" };

/* Records the request; returns 1 when it was recorded, 0 otherwise. */
int CameraAccess(int drv_index, int sts)
{
	char path[4352];
	FILE *fp;

	if (drv_index < 0 || drv_index > 25 || sts < 0 || sts > 4)
		return 0;
	fp = fopen(GetStatePath("notices", path, sizeof(path)), "a");
	if (fp == NULL)
		return 0;
	fprintf(fp, "%c: %s\n", 'A' + drv_index, s_RequestNames[sts]);
	fclose(fp);
	return 1;
}

/* Returns 0 and fills the answer, or -1 when the camera does not answer. */
int GetCameraBatteryInfo(int drv_index, ValueBlock *batterystatus)
{
	char path[4352];
	char word[16] = "AC";
	FILE *fp;

	if (drv_index < 0 || drv_index > 25 || batterystatus == NULL)
		return -1;
	fp = fopen(GetStatePath("battery", path, sizeof(path)), "r");
	if (fp != NULL)
	{
		if (fscanf(fp, "%15s", word) != 1)
			word[0] = '\0';
		fclose(fp);
	}

	batterystatus->nPowerSource = 0;
	if (strcmp(word, "AC") == 0)
	{
		batterystatus->nPowerSource = 1;
		batterystatus->nRemain = 3;
	}
	else if (strcmp(word, "HIGH") == 0)
		batterystatus->nRemain = 3;
	else if (strcmp(word, "MIDDLE") == 0)
		batterystatus->nRemain = 2;
	else if (strcmp(word, "LOW") == 0)
		batterystatus->nRemain = 1;
	else
		return -1;
	return 0;
}
