/*
 * Wraps a single-slot SemaphoreSlim as a named binary lock and traces every take, release and
 * barrier pass through Utils.WriteLine. Wait takes the slot, either blocking or with a millisecond
 * timeout whose result is returned. Barrier waits until the slot is free and hands it straight
 * back. The id argument only labels trace lines, so callers must pair Wait and Release themselves.
 */
using System;
using System.Threading;

namespace LannoVel
{
    public class Semaphore
    {
        public string Name;
        private readonly SemaphoreSlim semaphore = new SemaphoreSlim(1, 1);
        public int CurrentCount { get => semaphore.CurrentCount; }

        public Semaphore(string name)
        {
            Name = name;
        }

        public void Barrier(string id)
        {
            Utils.WriteLine("{0} semaphore: About to enter barrier {1} {2}", Name, id, semaphore.CurrentCount);
            semaphore.Wait();
            semaphore.Release();
            Utils.WriteLine("{0} semaphore: Barrier left {1}", Name, id);
        }

        public void Wait(string id)
        {
            Utils.WriteLine("{0} semaphore: About to take {1} {2}", Name, id, semaphore.CurrentCount);
            semaphore.Wait();
            Utils.WriteLine("{0} semaphore: Taken in {1}", Name, id);
        }

        public bool Wait(string id, int timeout)
        {
            Utils.WriteLine("{0} semaphore: About to take {1} with timeout {2}ms {3}", Name, id, timeout, semaphore.CurrentCount);
            if (semaphore.Wait(timeout))
            {
                Utils.WriteLine("{0} semaphore: Taken in {1} with timeout", Name, id);
                return true;
            }
            Utils.WriteLine("{0} semaphore: Failed in {1} with timeout", Name, id);
            return false;
        }

        public void Release(string id)
        {
            try
            {
                // Releasing while the slot is already free makes SemaphoreSlim throw
                // SemaphoreFullException; it is caught and printed, and the caller continues.
                semaphore.Release();
            }
            catch (System.Exception ex)
            {
                Utils.PrintException(ex);
            }
            Utils.WriteLine("{0} semaphore: Released in {1}", Name, id);
        }
    }
}
