/*
 * Scoped guard over one boolean flag: the constructor sets the flag through the lock callback.
 * Dispose either clears it or, when restoreLock is true, writes back startLocked.
 */
using System;

namespace DraneDex.Controllers.Locker {
    public abstract class AbstractLock : IDisposable {
        protected readonly bool RestoreLock;
        protected readonly bool StartLocked;

        protected System.Action LockAction { private get; set; }
        protected System.Action UnlockAction { private get; set; }
        protected Action<bool> SetLockAction { private get; set; }

        protected AbstractLock(System.Action lockAction, System.Action unlockAction, Action<bool> setAction, bool restoreLock, bool startLocked) {
            LockAction = lockAction;
            UnlockAction = unlockAction;
            SetLockAction = setAction;

            RestoreLock = restoreLock;
            // Without restoreLock, StartLocked stays false and Dispose never reads it.
            if(RestoreLock)
                StartLocked = startLocked;

            LockAction.Invoke();
        }

        public void Dispose() {
            if(RestoreLock)
                SetLockAction.Invoke(StartLocked);
            else
                UnlockAction.Invoke();
        }
    }
}
