/*
 * Command byte codes kept as constants: status and stop in 0x1_, stepper commands in 0x2_, the
 * servo move at 0x31, and CMD_LAST_ONE at 0x42.
 */
namespace LannoVel.Test
{
    public class API
    {
        public class CMD
        {
            public const byte CMD_STATUS = 0x10;
            public const byte CMD_STOP = 0x11;
            public const byte CMD_STEPPERS_START_HOMING = 0x20;
            public const byte CMD_STEPPERS_MOVE_TO = 0x21;
            public const byte CMD_STEPPERS_MOVE_CIRCLE = 0x22;
            public const byte CMD_SERVOS_MOVE_TO = 0x31;
            public const byte CMD_LAST_ONE = 0x42;
        }
    }
}
