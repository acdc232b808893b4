/*
 * Abstract base for device protocols. Subclasses supply the packet size and the way metadata is
 * read. `Create` builds zero-filled command packets of that size. `GetProtocol` turns a
 * `Device.Protocol` value into a new instance of the matching concrete protocol.
 */
using System;
using System.Linq;
using LannoVel.Model.Bootloader;
using LannoVel.Model.Device;

namespace LannoVel.Model
{
    /// <summary>
    /// Define messages and packets used in communication with mt_device
    /// </summary>
    public abstract class Messages : IProtocol
    {
        /// <summary>
        /// Subclasses override this. The base value of 0 is too small for `Create`, which writes at
        /// index 1.
        /// </summary>
        public virtual int PacketSize
        {
            get { return 0; }
        }

        //returns meta data read from device. type agnostic
        public abstract (string, DeviceData)
            ReadMetaData(IHID hid, FirmwareCharacteristics fw);


        //magick + command + args
        internal byte[] Create(byte cmd, params byte[] args)
        {

            // One byte longer than `PacketSize`: index 0 stays zero, the command goes to index 1,
            // and the arguments start at index 2.
            var byte_array = Enumerable.Repeat<byte> (0, PacketSize + 1).ToArray ();
            byte_array[1] = cmd;
            // The arguments must fit in `PacketSize` minus 1 bytes; otherwise `BlockCopy` throws
            // `ArgumentException`. Unused tail bytes remain zero.
            Buffer.BlockCopy(args, 0, byte_array, 2, args.Length);
            return byte_array;
        }

        public static Messages GetProtocol(Device.Protocol protocol)
        {
            // Each call returns a fresh instance. Any value without a case reaches `default` and
            // throws `InvalidProtocol`.
            switch (protocol)
            {
                default:
                    throw new Exception.Configuration.InvalidProtocol("Unkown protocol requested");
                case Device.Protocol.DongleVer03:
                    return new Protocol.Dongle.Ver03();
                case Device.Protocol.DongleVer10:
                    return new Protocol.Dongle.Ver10();
                case Device.Protocol.BootloaderVer26:
                    return new Protocol.Bootloader.Ver26();
                case Device.Protocol.DeviceVer10:
                    return new Protocol.Device.Ver10();
                case Device.Protocol.DeviceVer20:
                    return new Protocol.Device.Ver20();
                case Device.Protocol.DeviceVer30:
                    return new Protocol.Device.Ver30();
                case Device.Protocol.DeviceVer40:
                    return new Protocol.Device.Ver40();
                case Device.Protocol.DeviceVer41:
                    return new Protocol.Device.Ver41();
                case Device.Protocol.DeviceVer42:
                    return new Protocol.Device.Ver42();
                case Device.Protocol.TesterVer10:
                    return new Test.Protocol.Ver10();
                case Device.Protocol.AutomaticFunctionTesterVer10:
                    return new Test.Protocol.AFTVer10();
            }
        }
    }
}
