using System;
using System.Threading;
using DradaRex.PrintModule.Core.Utils;
using DradaRex.ServiceContracts.DTO.Fiscalization.CloseSession.Request;
using DradaRex.Utils;
using DradaRex.Utils.Logging;

namespace DradaRex.PrintModule.Core.Fiscalization
{
	internal class ClosingSessionNotifier : IClosingSessionNotifier, IDisposable
	{
		private readonly CashboxSettings cashboxSettings;
		private readonly LastCommandInfo lastCommandInfo;
		private readonly AuthenticationDataStorage authenticationData;
		private readonly FiscalizationApiClient client;

		private Timer timer;
		private int requestAttempts = 3;

		public ClosingSessionNotifier(LastCommandInfo lastCommand, CashboxSettings cashbox, AuthenticationDataStorage authData, FiscalizationApiClient apiClient)
		{
			cashboxSettings = cashbox;
			lastCommandInfo = lastCommand;
			authenticationData = authData;
			client = apiClient;
		}

		public void Dispose()
		{
			timer?.Dispose();
		}

		public void Start(TimeSpan dueTime, TimeSpan period)
		{
			if (timer is null)
			{
				NLogLoggingService.Info($"Команда \"Notify PrintModule Closing Session\" запущена");
				timer = new Timer(OnTimer, null, dueTime, period);
			}
			else
			{
				throw new PrintModuleException("Notify closing session timer is already started");
			}
		}

		private void OnTimer(object state)
		{
			using (NLogLoggingService.BeginScope(cashboxSettings.CashboxUniqueNumber))
			{
				try
				{
					SendNotification();
				}
				catch (Exception e)
				{
					NLogLoggingService.Fatal($"Команда \"Notify PrintModule Closing Session\" - Ошибка - {e}");
				}
			}
		}

		private void SendNotification()
		{
			try
			{
				var r = new NotifyCashboxClosingSessionRequest
				{
					CashboxUniqueNumber = cashboxSettings.CashboxUniqueNumber,
					LastCommandDateTime = lastCommandInfo.LastCommandDateTime,
					SystemDateTime = DateTimeOffset.Now
				};

				while (true)
				{
					try
					{
						NLogLoggingService.Info("SendNotification");
						client.SendRequest(JsonSerializerHelper.Serialize(r), authenticationData.Token);
						NLogLoggingService.Info($"Команда \"Notify PrintModule Closing Session\"- OK");
						break;
					}
					catch (Exception)
					{
						if (--requestAttempts == 0)
						{
							//попытки закончились выходим
							throw;
						}

						NLogLoggingService.Error($"Команда \"Notify PrintModule Closing Session\" - Прошла ошибка - запускаем повторную попытку. Количество попыток ({requestAttempts}).");
						Thread.Sleep(TimeSpan.FromSeconds(5));
					}
				}
			}
			catch (Exception e)
			{
				NLogLoggingService.Fatal($"Команда \"Notify PrintModule Closing Session\" - Ошибка - {e.Message}");
			}
			finally
			{
				//Сброс счётчика попыток
				requestAttempts = 3;
			}
		}
	}
}
