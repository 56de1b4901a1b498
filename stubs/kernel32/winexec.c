/*
 * Stand-in for the Windows kernel32.dll function WinExec, for running under Mono on Linux.
 * Mono loads this library for "kernel32.dll" through the <dllmap> in each launcher's .config.
 * WinExec(cmd, show) starts cmd through the shell (/bin/sh -c), with the working directory on the
 * PATH as Windows searches it first, and returns at once without waiting for the program.
 * Like WinExec, it returns a value greater than 31 when the program was started, 0 otherwise.
 */
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

int WinExec(const char *cmd, unsigned int show)
{
	pid_t pid;
	(void)show;
	if (cmd == NULL || *cmd == '\0')
		return 0;
	pid = fork();
	if (pid < 0)
		return 0;
	if (pid == 0) {
		const char *path = getenv("PATH");
		size_t len = strlen(path ? path : "") + 3;
		char *newpath = malloc(len);
		if (newpath != NULL) {
			strcpy(newpath, ".:");
			strcat(newpath, path ? path : "");
			setenv("PATH", newpath, 1);
		}
		setsid();
		execl("/bin/sh", "sh", "-c", cmd, (char *)NULL);
		_exit(127);
	}
	return 33;
}
