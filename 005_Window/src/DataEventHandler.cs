/// <summary>
/// Handler signature for events that carry a cashbox's new display name.
/// </summary>
internal delegate void DataEventHandler(object sender, CashboxNameChangedEventArgs e);
