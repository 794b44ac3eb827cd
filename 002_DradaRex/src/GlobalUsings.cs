// Имена ядра модуля печати, под которыми его части зовут одни и те же классы (обфусцированные и читаемые двойни).
global using dyfmnp = DradaRex.PrintModule.Core.NewEmulatorDriver;
