namespace Core
{
    /// <summary>
    /// The workstation lock: while IsWorkstationLocked is set no shortcut opens a window, and
    /// UnLock asks for the password before the main window can be used again.
    /// </summary>
    public static class WorkStation
    {
        public static bool IsWorkstationLocked { get; set; }

        /// <summary>
        /// Set when the LOCKWS feature arms the lock.
        /// </summary>
        public static bool SetActive { get; set; }

        public static void UnLock()
        {
            if (!SetActive || !IsWorkstationLocked) return;
            UnlockWorkStation.Instance.Unlock();
        }
    }
}
