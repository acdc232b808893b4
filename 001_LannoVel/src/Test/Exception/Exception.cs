/*
 * Exception types for test failures. Five failure classes each derive from Test, which derives
 * from System.Exception, so catching Test covers them all. Every constructor only passes its
 * message on to the base.
 */
using System;

namespace LannoVel.Test.Exception
{
    public class Test : System.Exception {
        public Test(string message) : base (message) { }
    }
    public class FailedWaitOnBarrier : Test
    {
        public FailedWaitOnBarrier(string message) : base(message) { }
    }
    public class FailedWaitOnMutex : Test
    {
        public FailedWaitOnMutex(string message) : base(message) { }
    }
    public class FailedTestCase : Test
    {
        public FailedTestCase(string message) : base(message) { }
    }
    public class FailedWaitOnEvent : Test
    {
        public FailedWaitOnEvent(string message) : base(message) { }
    }
    public class FailedWaitOnBootloader : Test
    {
        public FailedWaitOnBootloader(string message) : base(message) { }
    }
}
