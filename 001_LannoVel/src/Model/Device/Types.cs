namespace LannoVel.Model.Device
{
    /// <summary>
    /// What a descriptor is: a configurable device, a radio dongle, a device in its bootloader or
    /// a test rig.
    /// </summary>
    public enum Class { Device, Dongle, Bootloader, Tester }

    /// <summary>
    /// Product family of a descriptor; Unknown for bootloaders and generic testers.
    /// </summary>
    public enum Type { Unknown, Alpha, ClassicII, PrimeBLE, Slim, TypeKeyboard, Prime, Flexible, Advance2, Stem, Tester }

    /// <summary>
    /// Wire protocol of a firmware generation, as given to FirmwareCharacteristics and
    /// Messages.GetProtocol.
    /// </summary>
    public enum Protocol
    {
        DongleVer03, DongleVer10,
        BootloaderVer01, BootloaderVer02, BootloaderVer26,
        DeviceVer10, DeviceVer20, DeviceVer30, DeviceVer37, DeviceVer40, DeviceVer41, DeviceVer42, DeviceVer43,
        TesterVer10, AutomaticFunctionTesterVer10,
    }

    /// <summary>
    /// Processor of a master or slave MCU; the name is the field of the firmware table's revision
    /// record and the target of a firmware image.
    /// </summary>
    public enum Architecture { undefined, xmega32a4u, cy8c4127bl473, cy8c4128bl573, stm32wb55cc, dongle }

    /// <summary>
    /// Board revisions, packed as major in the high nibble and minor in the low one.
    /// </summary>
    public enum BoardRev { v4_0 = 0x40, v5_0 = 0x50, v5_4 = 0x54 }
}
