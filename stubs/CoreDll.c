/* Stand-in for Windows CE's CoreDll.dll power management: this machine has no idle timer to reset. */
void SystemIdleTimerReset(void)
{
}
