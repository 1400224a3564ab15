/*
 * Mutable boolean flag that starts at the constructor's value and changes only through Lock and
 * Unlock.
 */
namespace DraneDex.Controllers.Locker {
    public class Locker {
        public Locker(bool defaultLocked = false) {
            Locked = defaultLocked;
        }

        public bool Locked { get; private set; }
        public void Lock() => Locked = true;
        public void Unlock() => Locked = false;
    }
}
