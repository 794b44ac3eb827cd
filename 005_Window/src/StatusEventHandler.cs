/// <summary>
/// Defines void handlers receiving a sender and CashboxCredentialsEventArgs, usable only within
/// this assembly.
/// </summary>
internal delegate void StatusEventHandler(object sender, CashboxCredentialsEventArgs e);
