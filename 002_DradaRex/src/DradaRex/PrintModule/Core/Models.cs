using System.Linq;
using DradaRex.PrintModule.Core.Drivers.PiritDriver;

namespace DradaRex.PrintModule.Core
{
    public static class KnownModels
    {
        static KnownModels()
        {
        }

        public static PiritModel[] PiritModels =
        {
            new PiritModel(0x0000031C, SR.Get("", 59120), SR.Get("", 63229), 0),
            new PiritModel(0x000000A6, SR.Get("", 60749), SR.Get("", 60749), 11),
            new PiritModel(0x000000A3, SR.Get("", 60263), SR.Get("", 60263), 10),
            new PiritModel(0x000000A8, SR.Get("", 62106), SR.Get("", 62106), 12),
            new PiritModel(0x00000004, SR.Get("", 61393), SR.Get("", 61393), 20),
            new PiritModel(0x00000035, SR.Get("", 62183), SR.Get("", 62183), 21),
            new PiritModel(0x00000006, SR.Get("", 58467), SR.Get("", 58467), 22),
            new PiritModel(0x00000033, SR.Get("", 60743), SR.Get("", 60743), 30),
            new PiritModel(0x00000005, SR.Get("", 61163), SR.Get("", 61163), 31),
            new PiritModel(0x00000037, SR.Get("", 61693), SR.Get("", 61693), 32),
            new PiritModel(0x00000070, SR.Get("", 58292), SR.Get("", 58292), 41),
            new PiritModel(0x00000071, SR.Get("", 63564), SR.Get("", 63564), 42),
            new PiritModel(0x000000F5, SR.Get("", 60663), SR.Get("", 60663), 50),
            new PiritModel(0x00000167, SR.Get("", 62117), SR.Get("", 60918), 70),
            new PiritModel(0x00000164, SR.Get("", 58489), SR.Get("", 63072), 71),
            new PiritModel(0x000013FA, SR.Get("", 62200), SR.Get("", 57534), null),
            new PiritModel(0x00000008, SR.Get("", 61284), SR.Get("", 62340), null),
            new PiritModel(0x00000002, SR.Get("", 60253), SR.Get("", 60253), null),
            new PiritModel(0x00000012, SR.Get("", 57829), SR.Get("", 57829), null),
            new PiritModel(0x0000030A, SR.Get("", 61284), SR.Get("", 60418), null),
            new PiritModel(0x00000318, SR.Get("", 60105), SR.Get("", 63679), null),
            new PiritModel(0x000013F7, SR.Get("", 58316), SR.Get("", 60323), null),
            new PiritModel(0x000002CB, SR.Get("", 62539), SR.Get("", 58349), null),
            new PiritModel(0x000002E0, SR.Get("", 57887), SR.Get("", 61800), null),
            new PiritModel(0x00000271, SR.Get("", 58095), SR.Get("", 58865), null),
            new PiritModel(0x00000347, SR.Get("", 60889), SR.Get("", 58153), null),
            new PiritModel(0x0000016A, SR.Get("", 61499), SR.Get("", 63225), null),
            new PiritModel(0x00000364, SR.Get("", 59743), SR.Get("", 57767), null),
            new PiritModel(0x00000368, SR.Get("", 62454), SR.Get("", 63017), null),
            new PiritModel(0x00000371, SR.Get("", 58113), SR.Get("", 63129), null),
            new PiritModel(0x0000017F, SR.Get("", 60818), SR.Get("", 60818), null),
            new PiritModel(0x00000349, SR.Get("", 60721), SR.Get("", 60044), null),
            new PiritModel(0x0000032C, SR.Get("", 59859), SR.Get("", 62481), null),
            new PiritModel(0x00000283, SR.Get("", 61323), SR.Get("", 59579), null),
            new PiritModel(0x0000006E, SR.Get("", 62829), SR.Get("", 62829), null),
            new PiritModel(0x000000CE, SR.Get("", 57372), SR.Get("", 57372), null),
            new PiritModel(0x000013F6, SR.Get("", 59576), SR.Get("", 61467), null),
            new PiritModel(0x000013F9, SR.Get("", 61580), SR.Get("", 59900), null),
            new PiritModel(0x0000007B, SR.Get("", 63127), SR.Get("", 61116), null),
        };

        public static PiritModel FindByID(long code)
        {
            return PiritModels.SingleOrDefault(item => item.Id == code);
        }

        public static PiritModel FindByID(byte code)
        {
            return PiritModels.SingleOrDefault(item => (int?)item.Id1C == code);
        }
    }
}
