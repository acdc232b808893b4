/*
 * Defines six exception families, each a root class that derives straight from System.Exception,
 * with the specific cases nested inside it as subclasses of that root. Every constructor only
 * forwards its message to the base constructor, so these types carry nothing beyond the message
 * and differ only by type. A handler chooses how broad to be by catching either a nested class or
 * its root. The roots share no common base below System.Exception, so catching one family never
 * catches another.
 */
using System;

namespace LannoVel.Exception
{
    /// <summary>
    /// System.Exception is written in full because inside the LannoVel.Exception namespace the bare
    /// name Exception resolves to the namespace, not to the type. Nested classes such as NoInternet
    /// derive from the enclosing Application, so a catch of Application also receives them.
    /// UrlLoader.DownloadVersionData throws NoInternet when the target reports no internet before a
    /// download.
    /// </summary>
    public class Application : System.Exception
    {
        public class NoInternet : Application
        {
            public NoInternet(string message) : base(message)
            {
            }
        }
        public class FileNotFound : Application
        {
            public FileNotFound(string message) : base(message)
            {
            }
        }
        public class UnknownArgument : Application
        {
            public UnknownArgument(string message) : base(message)
            {
            }
        }

        public Application(string message) : base(message) { }
    }
    /// <summary>
    /// NoError and its two subclasses derive from System.Exception rather than from Application. A
    /// handler for Application therefore does not intercept Updated or Reboot, which must be caught
    /// separately.
    /// </summary>
    public class NoError : System.Exception
    {
        public class Updated : NoError
        {
            public Updated(string message) : base(message)
            {
            }
        }

        public class Reboot : NoError
        {
            public Reboot(string message) : base(message)
            {
            }
        }

        public NoError(string message) : base(message) { }
    }
    /// <summary>
    /// Marshal has the same simple name as System.Runtime.InteropServices.Marshal, so a file that
    /// imports both namespaces must qualify whichever one it means.
    /// </summary>
    public class Marshal : System.Exception
    {
        public class WrongData : Marshal
        {
            public WrongData(string message) : base(message)
            {
            }
        }

        public class InvalidEEprom : Marshal
        {
            public InvalidEEprom(string message) : base(message)
            {
            }
        }

        public Marshal(string message) : base(message) { }
    }
    /// <summary>
    /// Some nested names repeat across families as unrelated types: Configuration.Invalid and
    /// Firmware.Invalid, Configuration.InvalidVersion and Device.InvalidVersion, and
    /// Configuration.InvalidPid and Device.InvalidPid. A catch must name the outer class to pick
    /// the right one. This root also shares its name with Model.Configuration, which
    /// ConfigurationBase reaches through an alias.
    /// </summary>
    public class Configuration : System.Exception
    {
        public class Invalid : Configuration
        {
            public Invalid(string message) : base(message)
            {
            }
        }

        public class InvalidButton : Configuration
        {
            public InvalidButton(string message) : base(message)
            {
            }
        }

        public class InvalidProtocol : Configuration
        {
            public InvalidProtocol(string message) : base(message)
            {
            }
        }

        public class InvalidVersion : Configuration
        {
            public InvalidVersion(string message) : base(message)
            {
            }
        }

        public class InvalidClass : Configuration
        {
            public InvalidClass(string message) : base(message)
            {
            }
        }

        public class InvalidPid : Configuration
        {
            public InvalidPid(string message) : base(message)
            {
            }
        }

        public class NoSpaceLeft : Configuration
        {
            public NoSpaceLeft(string message) : base(message)
            {
            }
        }

        public Configuration(string message) : base(message) { }
    }
    /// <summary>
    /// Firmware holds eleven nested cases, from HttpError to InvalidHash; a catch of Firmware
    /// covers every one of them.
    /// </summary>
    public class Firmware : System.Exception
    {
        public class HttpError : Firmware
        {
            public HttpError(string message) : base(message)
            {
            }
        }

        public class RevisionMissing : Firmware
        {
            public RevisionMissing(string message) : base(message)
            {
            }
        }

        public class FirmwareMissing : Firmware
        {
            public FirmwareMissing(string message) : base(message)
            {
            }
        }

        public class FailedDownload : Firmware
        {
            public FailedDownload(string message) : base(message)
            {
            }
        }

        public class Invalid : Firmware
        {
            public Invalid(string message) : base(message)
            {
            }
        }

        public class TypeNotPresent : Firmware
        {
            public TypeNotPresent(string message) : base(message)
            {
            }
        }

        public class InvalidBootloader : Firmware
        {
            public InvalidBootloader(string message) : base(message)
            {
            }
        }

        public class BootloadingFailed : Firmware
        {
            public BootloadingFailed(string message) : base(message)
            {
            }
        }

        public class InvalidMCU : Firmware
        {
            public InvalidMCU(string message) : base(message)
            {
            }
        }

        public class InvalidCRC : Firmware
        {
            public InvalidCRC(string message) : base(message)
            {
            }
        }

        public class InvalidHash : Firmware
        {
            public InvalidHash(string message) : base(message)
            {
            }
        }

        public Firmware(string message) : base(message) { }
    }
    /// <summary>
    /// FailedRead, FailedReadSerial and FailedReadData are siblings, not a hierarchy, so catching
    /// FailedRead does not catch the other two.
    /// </summary>
    public class Device : System.Exception
    {
        public class Error : Device
        {
            public Error(string message) : base(message)
            {
            }
        }

        public class NotConnected : Device
        {
            public NotConnected(string message) : base(message)
            {
            }
        }
        public class ReadTimeout : Device
        {
            public ReadTimeout(string message) : base(message)
            {
            }
        }

        public class FailedReadSerial : Device
        {
            public FailedReadSerial(string message) : base(message)
            {
            }
        }

        public class FailedReadData : Device
        {
            public FailedReadData(string message) : base(message)
            {
            }
        }

        public class FailedRead : Device
        {
            public FailedRead(string message) : base(message)
            {
            }
        }

        public class InvalidVersion : Device
        {
            public InvalidVersion(string message) : base(message)
            {
            }
        }

        public class InvalidRevision : Device
        {
            public InvalidRevision(string message) : base(message)
            {
            }
        }

        public class InvalidPid : Device
        {
            public InvalidPid(string message) : base(message)
            {
            }
        }

        public class InvalidType : Device
        {
            public InvalidType(string message) : base(message)
            {
            }
        }

        public class DoUpgrade : Device
        {
            public DoUpgrade(string message) : base(message)
            {
            }
        }

        public Device(string message) : base(message) { }
    }
}
