/*
 * Ribbon-item-values flag in one private static Locker, initially false, set by constructing an
 * instance and cleared or restored by Dispose.
 */
namespace DraneDex.Controllers.Locker {
    public class RibbonItemValuesLock : AbstractLock {
        public static bool Locked => Locker.Locked;
        public static void Lock() => Locker.Lock();
        public static void Unlock() => Locker.Unlock();
        public static void SetLock(bool locked) {
            if(locked)
                Locker.Lock();
            else
                Locker.Unlock();
        }

        /// <summary>
        /// Static readonly, so every RibbonItemValuesLock reads and writes this single flag.
        /// </summary>
        private static readonly Locker Locker = new Locker(false);

        public RibbonItemValuesLock(bool restoreLock = false)
        : base(Lock,
              Unlock,
              SetLock,
              restoreLock,
              Locked) { }
    }
}
