using System;
using DradaRex.ServiceContracts.Cashbox.Tickets;

namespace DradaRex.ServiceContracts.Cashbox.Offline
{
    /// <summary>Чек, собранный вызывающим целиком (дата чека — его автономная дата)</summary>
    internal class SellTicketRequest : TicketRequest
    {
    }

    internal class SellTicketResponse : TicketResponse
    {
    }
}
