/*
 * USB transport for HidSharp devices: it reports identity fields from the device and moves reports
 * over a HidStream. Open waits on a static semaphore shared by all instances and Close releases
 * it, so each successful Open needs exactly one Close. Dispose closes a stream left open and
 * clears the device. Read turns a timeout into the core's ReadTimeout exception.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using HidSharp;
using HidSharp.Reports;
using LannoVel;
using LannoVel.Exception;

namespace LannoVel.Mac
{
    public class USB : IHID, IDisposable
    {
        static readonly Semaphore _Semaphore = new Semaphore("HID");
        LinkType IHID.Type => LinkType.USB;
        ushort IHID.VID => (ushort)Dev.VendorID;
        ushort IHID.PID => (ushort)Dev.ProductID;
        string IHID.Manufacturer => Dev.GetManufacturer();
        string IHID.Product => Dev.GetProductName();
        byte IHID.BatteryLevel => 100;
        string IHID.Serial
        {
            // An IO error and any other error are logged with different flags; either way the
            // serial is an empty string.
            get
            {
                try
                {
                    return Dev.GetSerialNumber();
                }    
                catch (System.IO.IOException ex)
                {
                    Utils.PrintException(ex, false, true);
                }    
                catch (System.Exception ex)
                {
                		Utils.PrintException(ex, true, true);
				}
				return "";
			}
		}

		ulong IHID.Address => 0;
		/// <summary>
		/// The version is built from the device's BCD release number.
		/// </summary>
		LannoVel.Firmware.C.version_t IHID.Version => new LannoVel.Firmware.C.version_t(Dev.ReleaseNumberBcd);
		string IHID.Key => Dev.DevicePath;

		HidSharp.HidDevice Dev;
		HidSharp.HidStream Stream;

		public USB(HidSharp.HidDevice dev)
		{
			Dev = dev;
		}

		IEnumerable IHID.Usages => GetUsages();
		/// <summary>
		/// When the report descriptor cannot be read, the failure is logged and the sequence is
		/// empty; otherwise every usage of every device item is yielded in one flat list.
		/// </summary>
		private IEnumerable<UInt32> GetUsages()
		{
			ReportDescriptor ReportDescriptor;
			try
			{
				ReportDescriptor = Dev.GetReportDescriptor();
			}
			catch (System.Exception ex)
			{
				Utils.PrintException(ex, false, true);
				yield break;
			}

			foreach(var x in ReportDescriptor.DeviceItems)
			foreach(var y in x.Usages.GetAllValues())
				yield return y;
		}

		void IHID.Open()
		{
			Utils.WriteLine($"Open {Dev.GetProductName()}");
			_Semaphore.Wait("Open");
			try
			{
				Stream = Dev.Open();
			}
			catch
			{
				// Nothing was opened, so Close will not be called to release it.
				_Semaphore.Release("Open");
				throw;
			}
			Utils.WriteLine($"Opened {Dev.GetProductName()}");
		}

		void IHID.Write(byte[] msg)
		{
			// Dev is null only after Dispose, so calls made after it throw NotConnected.
			if (Dev == null) throw new LannoVel.Exception.Device.NotConnected("Not connected in USB Write");
			Stream.Write(msg);
		}

		byte[] IHID.GetFeature(byte[] msg)
		{
			if (Dev == null) throw new LannoVel.Exception.Device.NotConnected("Not connected in USB GetFeature");
			// The caller's buffer is filled in place and returned as the result.
			Stream.GetFeature(msg);
			return msg;
		}

		void IHID.SetFeature(byte[] msg)
		{
			if (Dev == null) throw new LannoVel.Exception.Device.NotConnected("Not connected in USB GetFeature");
			Stream.SetFeature(msg);
		}

		byte[] IHID.Read()
		{
			if (Dev == null) throw new LannoVel.Exception.Device.NotConnected("Not connected in USB Read");
			try
			{
				return Stream.Read();
			}
			catch (TimeoutException e)
			{
				// The core retries on its own ReadTimeout.
				throw new LannoVel.Exception.Device.ReadTimeout(e.Message);
			}
		}

		void IHID.Close()
		{
			Utils.WriteLine($"Close {Dev.GetProductName()}");
			// Must follow a successful Open, since each call releases the semaphore once; Stream
			// is cleared so that Dispose does not close it again.
			Stream.Close();
			Stream = null;
			_Semaphore.Release("Close");
			Utils.WriteLine($"Closed {Dev.GetProductName()}");
		}

		void IHID.Disconnect()
		{
		}

		/// <summary>
		/// When a stream is still open, Close releases the semaphore taken in Open.
		/// </summary>
		void IDisposable.Dispose()
		{
			if (Stream != null) {
				((IHID)this).Close();
			}
			// With Dev cleared, later Write, Read and feature calls throw NotConnected.
			Stream = null;
			Dev = null;
		}
	}
}
