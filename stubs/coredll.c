/*
 * Stand-in for coredll.dll, the system library of the Windows CE device that solnevo.Win32
 * calls. The device is not rebuilt: this holds only the functions the project's code calls,
 * answering as a machine on mains power with no battery and no device window would.
 * Built as libcoredll.so beside solnevo.dll, where Mono looks for "coredll.dll".
 */
#include <stdint.h>
#include <string.h>

typedef struct
{
  uint8_t ACLineStatus;
  uint8_t BatteryFlag;
  uint8_t BatteryLifePercent;
  uint8_t Reserved1;
  uint32_t BatteryLifeTime;
  uint32_t BatteryFullLifeTime;
  uint8_t Reserved2;
  uint8_t BackupBatteryFlag;
  uint8_t BackupBatteryLifePercent;
  uint8_t Reserved3;
  uint32_t BackupBatteryLifeTime;
  uint32_t BackupBatteryFullLifeTime;
  uint32_t BatteryVoltage;
  uint32_t BatteryCurrent;
  uint32_t BatteryAverageCurrent;
  uint32_t BatteryAverageInterval;
  uint32_t BatterymAHourConsumed;
  uint32_t BatteryTemperature;
  uint32_t BackupBatteryVoltage;
  uint8_t BatteryChemistry;
} SYSTEM_POWER_STATUS_EX2;

/* No device window holds the mouse capture here. */
void *GetCapture(void)
{
  return 0;
}

/* There is no power state to change; 0 is success. */
uint32_t SetSystemPowerState(void *sState, uint32_t StateFlags, uint32_t Options)
{
  (void)sState; (void)StateFlags; (void)Options;
  return 0;
}

/* Mains power, no battery, percentages unknown (255); fills at most dwLen bytes. */
uint32_t GetSystemPowerStatusEx2(SYSTEM_POWER_STATUS_EX2 *pStatus, uint32_t dwLen, int32_t fUpdate)
{
  SYSTEM_POWER_STATUS_EX2 s;
  uint32_t n = dwLen < sizeof(s) ? dwLen : (uint32_t)sizeof(s);
  (void)fUpdate;

  memset(&s, 0, sizeof(s));
  s.ACLineStatus = 1;
  s.BatteryFlag = 128;
  s.BatteryLifePercent = 255;
  s.BackupBatteryLifePercent = 255;
  memcpy(pStatus, &s, n);
  return n;
}
