/*
 * Update flag in a private static Locker that starts true, so it reads locked before any scope
 * runs.
 */
namespace DraneDex.Controllers.Locker {
    public class UpdateLock : AbstractLock {
        public static bool Locked => Locker.Locked;
        public static void Lock() => Locker.Lock();
        public static void Unlock() => Locker.Unlock();
        public static void SetLock(bool locked) {
            if(locked)
                Locker.Lock();
            else
                Locker.Unlock();
        }

        private static readonly Locker Locker = new Locker(true);

        /// <summary>
        /// Disposing a non-restoring UpdateLock sets the flag false, dropping the initial true;
        /// restoreLock keeps it true.
        /// </summary>
        public UpdateLock(bool restoreLock = false)
        : base(Lock,
              Unlock,
              SetLock,
              restoreLock,
              Locked) { }
    }
}
