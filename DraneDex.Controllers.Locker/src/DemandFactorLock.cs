/*
 * Demand-factor flag in a private static Locker; unlike most locks here it starts true.
 */
namespace DraneDex.Controllers.Locker {
    public class DemandFactorLock : AbstractLock {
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
        /// Because it starts locked, Locked stays true until something calls Unlock or disposes a
        /// non-restoring DemandFactorLock.
        /// </summary>
        private static readonly Locker Locker = new Locker(true);

        public DemandFactorLock(bool restoreLock = false)
        : base(Lock,
              Unlock,
              SetLock,
              restoreLock,
              Locked) { }
    }
}
