using System;

/// <summary>Состояние печатающего модуля киоска, как его сообщает проверка (<see cref="IPrintModuleChecker"/>)</summary>
internal interface PrintModuleInfo
{
    Boolean IsOnline { get; }
    Boolean IsCoverOpen { get; }
    Boolean IsPaperEnd { get; }
    Boolean IsConnected { get; }
    Boolean IsTemperatureNormal { get; }
    Boolean IsCutError { get; }
    Boolean IsPaperNearEnd { get; }
    Boolean IsPaperJam { get; }
    Boolean IsHeadError { get; }
    Boolean IsPaperReceiveSensorOn { get; }
    Boolean IsVoltageError { get; }
    Boolean IsNoPaper { get; }
    Boolean IsPresenterError { get; }
    Boolean IsPaperReceiverUp { get; }
}

/// <summary>Проверка состояния печатающего модуля киоска</summary>
internal interface IPrintModuleChecker
{
    PrintModuleInfo GetCheckerInformation();
}
