/*
 * Stand-in for the Windows kernel32.dll time-zone functions (and the process-token check before a
 * zone change), for running under Mono on Linux
 * (mapped by GraphicControls.dll.config). GetTimeZoneInformation reports the host's current offset
 * from UTC as the bias, with no names and no daylight rule (TIME_ZONE_ID_UNKNOWN); setting the
 * computer's time zone is refused, as for a user without the right to do it.
 */
#include <string.h>
#include <time.h>

int GetTimeZoneInformation(void *info)
{
	time_t now = time(NULL);
	struct tm local;
	int bias;
	localtime_r(&now, &local);
	bias = (int)(-local.tm_gmtoff / 60);
	memset(info, 0, 172);
	memcpy(info, &bias, sizeof bias);
	return 0;
}

int SetTimeZoneInformation(const void *info)
{
	return 0;
}

/*
 * The privilege step before a time-zone change (SetTimeZoneInformation_Privilege): the process
 * pseudo-handle, and advapi32's OpenProcessToken, which refuses as for a user without the right
 * to change the computer's zone.
 */
void *GetCurrentProcess(void)
{
	return (void *)-1;
}

int OpenProcessToken(void *process, unsigned int access, void **token)
{
	*token = 0;
	return 0;
}
