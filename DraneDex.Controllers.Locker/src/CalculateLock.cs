/*
 * Keeps one calculation flag in a private static Locker that all CalculateLock instances and the
 * static members share.
 */
namespace DraneDex.Controllers.Locker {
    public class CalculateLock : AbstractLock {
        public static bool Locked => Locker.Locked;
        public static void Lock() => Locker.Lock();
        public static void Unlock() => Locker.Unlock();
        public static void SetLock(bool locked) {
            if(locked)
                Locker.Lock();
            else
                Locker.Unlock();
        }

        private static readonly Locker Locker = new Locker(false);

        /// <summary>
        /// Locked is read before the base constructor locks, so restoreLock puts back the earlier
        /// value on Dispose.
        /// </summary>
        public CalculateLock(bool restoreLock = false)
        : base(Lock,
              Unlock,
              SetLock,
              restoreLock,
              Locked) { }
    }
}
