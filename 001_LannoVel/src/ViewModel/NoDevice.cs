/*
 * View model for the state where no device is selected. The constructor stores each new instance
 * in the static ViewModel field, so the most recent one is reachable from anywhere. ProcessCommand
 * maps command strings from menus and buttons to application actions: quitting, showing the about
 * box, clearing the device selection, opening help pages and saving trace data. TraceToFile
 * switches tracing and the trace level together.
 */
using System.Diagnostics;
using LannoVel.Config;
using LannoVel.Model.Dalmeren;

namespace LannoVel.ViewModel
{
    public class NoDevice
    {
        protected static Target Target;
        
        public static NoDevice ViewModel;
        
        public bool TraceToFile
        {
            get => Application.Flags.Trace;
            set
            {
                Application.Flags.Trace = value;
                // Turning tracing on sets the trace level to 42, and turning it off sets it to 0.
                Application.TraceLevel = value ? 42 : 0;
            }
        }
        
        public IView View { get; set; }
        
        static NoDevice()
        {
            Target = Target.Instance;
        }
        
        public NoDevice()
        {
            NoDevice.ViewModel = this;
        }

        public virtual void InitializeComponent()
        {
        }
                       
        /// <summary>
        /// Being async void, the method returns to its caller at the first await, while the
        /// save-file picker is open.
        /// </summary>
        public virtual async void ProcessCommand(string cmd)
        {
            switch (cmd)
            {
                case "MenuItemQuit":
                case "Quit":
                    Target.Instance.Quit();
                    break;

                case "MenuItemAbout":
                case "About":
                    Utils.AboutBox();
                    break;

                case "SelectDevice":
                    // Clearing the selected device is how a device is deselected.
                    Model.Dalmeren.Device.Selected = null;
                    break;

                case "URLhomepage":
                    // The command name itself is passed as the URL key.
                    Target.OpenURL(cmd);
                    break;

                case "MenuItemHelp":
                case "URLhelp":
                    Target.OpenURL("URLhelp");
                    break;

                case "SaveTraceToFile":
                    var file = await Target.Instance.PickDesktopSaveFile("trace.zip");
                    
                    // Nothing is saved when the picker returns null. A failed save is logged and
                    // not rethrown.
                    if (file != null)
                    {
                        try
                        {
                            Target.Instance.SaveTraceData(file);
                        }
                        catch (System.Exception ex)
                        {
                            Utils.PrintException(ex, true);
                        }
                    }
                    break;
                    
                default:
                    // An unrecognised command is logged, and a breakpoint is signalled to any
                    // attached debugger.
                    Utils.WriteLine("Unknown command to process: " + cmd);
                    Debugger.Break();
                    break;
            }
        }
    }   
}
