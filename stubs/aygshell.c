/*
 * Stand-in for aygshell.dll, the Windows CE shell library that solnevo.Win32 calls. Only
 * SHFullScreen is here: there is no task bar, SIP button or start icon to hide, so it succeeds.
 * Built as libaygshell.so beside solnevo.dll, where Mono looks for "aygshell.dll".
 */
#include <stdint.h>

int32_t SHFullScreen(void *hwndRequester, uint32_t dwState)
{
  (void)hwndRequester; (void)dwState;
  return 1;
}
