using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace DradaRex.PrintModule.Core.Models
{
    internal class Battery : DeviceAction
    {
        public Battery(Device connectedDevice, byte actionNumber) : base(connectedDevice, actionNumber)
        {
            AddParameter(1, "Device", 1, 1, 99, 1, "Device 1 - 99");
            AddParameter(2, "Charging", 1, 0, 1, 1, "0 - Start, 1 - Stop");
            AddParameter(3, "Force Run", 1, 0, 1, 0);
            AddParameter(4, "Insert Query Intervals", 1, 0, 1, 0, "0 - Off, 1 - On");
            AddParameter(5, "Parameter 5", 1, 0, 1, 0);
            AddParameter(6, "Parameter 6", 1, 0, 2, 1);
            AddParameter(7, "Parameter 7", 1, 0, 1, 1, "Parameter 7 description");
            AddParameter(8, "Parameter 8", 1, 0, 2, 1, "Parameter 8 description");
            AddParameter(9, "Parameter 9", 1, 0, 1, 0, "Parameter 9 description");
            AddParameter(10, "Parameter 10", 1, 0, 1, 0, "Parameter 10 description");
            AddParameter(11, "Parameter 11", 1, 0, 1, 0, "Parameter 11 description");
            AddParameter(12, "Queue Command", 1, 0, 255, 10, "Queue Command description");
            AddParameter(13, "Queue Interval", 1, 0, 255, 1, "0~255: Seconds");
            AddParameter(14, "Quick Charge", 1, 0, 255, 1, "0 - Disable, Otherwise: Monitoring Time (Seconds)");
            AddParameter(15, "Parameter 15", 1, 0, 1, 0);
            AddParameter(16, "Safety Mode", 1, 0, 7, 2);
            AddParameter(17, "Parameter 17", 1, 0, 1, 0, "Parameter 17 description");
            AddParameter(18, "Parameter 18", 1, 0, 1, 0);
            AddParameter(19, "Set Timer", 1, 0, 2, 2);
            AddParameter(20, "Parameter 20", 1, 0, 1, 1, "Parameter 20 description");
            AddParameter(21, "Parameter 21", 1, 0, 1, 0, "Parameter 21 description");
            AddParameter(22, "Parameter 22", 1, 0, 1, 1, "Parameter 22 description");
            AddParameter(23, "Parameter 23", 1, 0, 1, 1, "Parameter 23 description");
            AddParameter(24, "Parameter 24", 1, 0, 1, 1);
            AddParameter(25, "Parameter 25", 1, 0, 1, 0, "Parameter 25 description");
            AddParameter(26, "Parameter 26", 1, 0, 1, 0, "Parameter 26 description");
            AddParameter(27, "Parameter 27", 1, 0, 1, 0, "Parameter 27 description");
            AddParameter(28, "Parameter 28", 1, 0, 3, 1);
            AddParameter(29, "Parameter 29", 1, 0, 1, 1);
            AddParameter(30, "Parameter 30", 1, 0, 1, 1, "Parameter 30 description");
            AddParameter(31, "Parameter 31", 1, 0, 1, 0);
            AddParameter(32, "Parameter 32", 1, 0, 1, 0);
            AddParameter(33, "Parameter 33", 1, 0, 1, 0);
            AddParameter(34, "Parameter 34", 1, 0, 1, 0);
            AddParameter(35, "Parameter 35", 1, 0, 99, 0, "Parameter 35 description");
            AddParameter(36, "Parameter 36", 1, 0, 1, 0);
            AddParameter(37, "Parameter 37", 1, 0, 1, 1);
            AddParameter(38, "Parameter 38", 1, 0, 1, 0);
            AddParameter(39, "Parameter 39", 1, 0, 1, 1, "Parameter 39 description");
            AddParameter(40, "Parameter 40", 1, 0, 255, 192);
            AddParameter(41, "Parameter 41", 1, 1, 10, 3);
            AddParameter(42, "Parameter 42", 1, 0, 0, 0);
            AddParameter(43, "Parameter 43", 1, 0, 1, 0, "Parameter 43 description");
            AddParameter(44, "Parameter 44", 1, 0, 1, 0);
        }
    }
}
