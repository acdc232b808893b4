/*
 * Entry point: it initializes AppKit and marks the platform as macOS. It then runs the app loop
 * with the arguments that Config.Application.Initialize returns, and prints any exception that
 * escapes the loop.
 */
using System;
using System.Linq;
namespace LannoVel.Mac
{
	static class MainClass
	{
		static void Main (string[] args)
		{
			AppKit.NSApplication.Init ();
			Target.Platform = Target.PlatformType.MacOS;
			var arg = LannoVel.Config.Application.Initialize(args).ToArray();
			try   
			{
				AppKit.NSApplication.Main (arg);
			}
			catch (System.Exception ex)
			{
				Utils.PrintException (ex, true, true);
			}
		}
	}
}
