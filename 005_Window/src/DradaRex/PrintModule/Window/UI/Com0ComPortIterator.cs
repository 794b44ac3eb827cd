using System;
using System.Collections.Generic;
using System.Linq;
using DradaRex.Com0ComWrapper;

namespace DradaRex.PrintModule.Window.UI
{
    partial class Com0ComPortIterator : IComIterator
    {
        private readonly Com0ComSetupCFacade setupFacade;

        private static string GetSetupDirectoryName() => Environment.Is64BitProcess ? "Setup.com0com_x64.exe" : "Setup.com0com_x86.exe";

        public bool CanRemoveInternalCommPorts => true;
        public bool CanEmulateCrossover => true;

        public Com0ComPortIterator()
        {
            setupFacade = new Com0ComSetupCFacade(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "DeviceSetup", "Com0Com", GetSetupDirectoryName(), "Setup.exe"));

            try
            {
                busyCommPairs = GetBusyCommPairs();
            }
            catch (System.Exception)
            {
                setupFacade = new Com0ComSetupCFacade(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "DeviceSetup", "Com0Com", "Setup", GetSetupDirectoryName(), "Setup.exe"));
                busyCommPairs = GetBusyCommPairs();
            }
        }

        private Dictionary<string, string> GetBusyCommPairs()
        { 
            return setupFacade.GetCrossoverPortPairs().Where(ae => ae.PortNameA != "") .OrderBy(af => af.PortNameA).ToDictionary(ag => ag.PortNameA, ah => ah.PortNameB);
        }
    
        public string[] GetComPorts() => busyCommPairs.Keys.ToArray();
        public string[] GetInternalCommPorts() => busyCommPairs.Values.ToArray();
        public void CreateCrossPortPair()
        { 
            var portPair = setupFacade.CreatePortPair(new Com0ComOptions() { EmuBr = true, EmuOverrun = true }, new Com0ComOptions() { EmuBr = true, EmuOverrun = true });
            busyCommPairs.Add(portPair.PortNameA, portPair.PortNameB);
        }
        public void RemoveAllDrivers() => setupFacade.RunReinstallDriverCommands();

        private readonly Dictionary<string, string> busyCommPairs = new Dictionary<string, string>();
    }
}
