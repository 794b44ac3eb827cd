// Stand-in for the Com0ComWrapper library (DradaRex.Com0ComWrapper), the Windows-only com0com virtual COM-port
// driver's setup wrapper: only the members the print module calls. Here no driver is installed, so it lists no
// port pairs and refuses to create one.
using System;
using System.Collections.Generic;

namespace DradaRex.Com0ComWrapper
{
    public class Com0ComOptions
    {
        public bool EmuBr { get; set; }
        public bool EmuOverrun { get; set; }
    }

    public class CrossoverPortPair
    {
        public string PortNameA { get; set; }
        public string PortNameB { get; set; }
    }

    public class Com0ComSetupCFacade
    {
        private readonly string setupPath;

        public Com0ComSetupCFacade(string setupPath)
        {
            this.setupPath = setupPath;
        }

        public IEnumerable<CrossoverPortPair> GetCrossoverPortPairs()
        {
            if (!System.IO.File.Exists(setupPath))
                throw new InvalidOperationException("com0com setup not found: " + setupPath);
            return new CrossoverPortPair[0];
        }

        public CrossoverPortPair CreatePortPair(Com0ComOptions optionsA, Com0ComOptions optionsB)
        {
            throw new NotSupportedException("com0com is not available on this system");
        }

        public void RunReinstallDriverCommands()
        {
            throw new NotSupportedException("com0com is not available on this system");
        }
    }
}
