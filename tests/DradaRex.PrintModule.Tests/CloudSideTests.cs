using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using DradaRex.Constants.Enums;
using DradaRex.PrintModule.Core;
using DradaRex.PrintModule.Core.Configuration;
using DradaRex.PrintModule.DAL.Entities;
using DradaRex.PrintModule.DAL.Entities.OfflineQueueItems;
using DradaRex.ServiceContracts.Cashbox.Tickets;
using Newtonsoft.Json.Linq;
using Xunit;

namespace DradaRex.PrintModule.Tests
{
    /// <summary>
    /// Облачная часть модуля печати против заменителя облака (stubs/cloud, отдельный процесс, который можно остановить и запустить):
    /// токены живут час и четыре секунды, так что обновление токена (за час до срока) наступает через четыре секунды.
    /// </summary>
    public sealed class CloudFixture : IDisposable
    {
        private const string Seed = @"{ ""Users"": [ { ""Login"": ""cashier"", ""Password"": ""secret"", ""FullName"": ""Кассир"", ""Code"": 1 } ],
          ""Cashboxes"": [
            { ""UniqueNumber"": ""CL001"", ""RegistrationNumber"": ""1"", ""IdentityNumber"": 1, ""OfflineSupportMode"": 2, ""ShiftNumber"": 1 },
            { ""UniqueNumber"": ""CL002"", ""RegistrationNumber"": ""2"", ""IdentityNumber"": 2, ""OfflineSupportMode"": 2, ""ShiftNumber"": 1, ""ShiftOpenedHoursAgo"": 22.999,
              ""Sections"": [ { ""Code"": ""1"", ""IsVAT"": true, ""Percent"": 12 }, { ""Code"": ""2"", ""IsVAT"": false } ] },
            { ""UniqueNumber"": ""CL003"", ""RegistrationNumber"": ""3"", ""IdentityNumber"": 3, ""OfflineSupportMode"": 2, ""ShiftNumber"": 1 },
            { ""UniqueNumber"": ""CL004"", ""RegistrationNumber"": ""4"", ""IdentityNumber"": 4, ""OfflineSupportMode"": 3, ""ShiftNumber"": 1 },
            { ""UniqueNumber"": ""CL005"", ""RegistrationNumber"": ""5"", ""IdentityNumber"": 5, ""OfflineSupportMode"": 2, ""ShiftNumber"": 1 },
            { ""UniqueNumber"": ""CL006"", ""RegistrationNumber"": ""6"", ""IdentityNumber"": 6, ""OfflineSupportMode"": 1, ""ShiftNumber"": 1 },
            { ""UniqueNumber"": ""CL007"", ""RegistrationNumber"": ""7"", ""IdentityNumber"": 7, ""OfflineSupportMode"": 2, ""ShiftNumber"": 1 } ] }";

        /// <summary>
        /// The seed file lives in the shared test folder and is rewritten on every restart.
        /// </summary>
        private readonly string _seed = Path.Combine(TestFolder.Root, "cloud-seed.json");
        /// <summary>
        /// The port stays fixed for the fixture's lifetime, so the settings saved once keep
        /// pointing at the cloud after any number of restarts.
        /// </summary>
        private readonly int _port = FreePort();
        private Process _cloud;

        public CloudFixture()
        {
            File.WriteAllText(_seed, Seed);
            Directory.CreateDirectory(Path.Combine(TestFolder.Root, DataDirectories.ProductVersionFolder));
            // Only this URL is in the hosts list, and no cashbox settings are pre-filled.
            SettingsManagerAccessor.CurrentManager.SaveApplicationSettings(new ApplicationSettings { Hosts = new[] { Url }, NetworkTimeout = 30000, Cashboxes = new Dictionary<string, Core.Configuration.CashboxSettings>() });
            StartCloud();
        }

        public string Url => $"http://127.0.0.1:{_port}/";

        /// <summary>Перезапускает облако с изменённой копией начальных данных</summary>
        public void RestartCloud(Func<string, string> change)
        {
            StopCloud();
            // change receives the original Seed, not the last file written, so each restart begins
            // from the base data, and RestartCloud(s => s) restores it.
            File.WriteAllText(_seed, change(Seed));
            StartCloud();
        }

        public void StartCloud()
        {
            var repo = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(repo, "DradaRex.slnx"))) repo = Path.GetDirectoryName(repo.TrimEnd('/'));
            var cloudDir = Directory.GetDirectories(Path.Combine(repo, "stubs/cloud/bin/Debug")).First();
            // With a lifetime of 01:00:04, the refresh that the client makes an hour before expiry
            // falls about four seconds after login.
            _cloud = Process.Start(new ProcessStartInfo("dotnet", $"DradaRex.CloudStandIn.dll --seed {_seed} --urls http://127.0.0.1:{_port} --token-lifetime 01:00:04")
                { WorkingDirectory = cloudDir, UseShellExecute = false, RedirectStandardOutput = true });
            // Output is redirected and read asynchronously, so the child process never stalls on a
            // full output pipe.
            _cloud.BeginOutputReadLine();
            for (int i = 0; i < 600 && !Listening(); i++) Thread.Sleep(100);
            Get("api/cashbox/closing-session"); // первый ответ только что запущенной заглушки идёт долго на занятой машине
        }

        public void StopCloud()
        {
            // Kills the process only if it is still running. WaitForExit then ensures the process
            // is gone before the port check.
            if (!_cloud.HasExited) _cloud.Kill();
            _cloud.WaitForExit();
            // Waits up to 5 s (50 × 100 ms) for the port to stop accepting, so when this returns a
            // test sees the cloud as away.
            for (int i = 0; i < 50 && Listening(); i++) Thread.Sleep(100);
        }

        /// <summary>Касса, как её облачную часть запускает DradaRexContainer.Start и CashboxEmulatorDriver: вход кассира и сведения о кассе</summary>
        internal CashboxCloudClient StartCashbox(string number, string password = "secret")
        {
            // The driver's settings always carry the password "secret"; the password argument
            // reaches only the nkljgj call below.
            var driver = new NewEmulatorDriver(Url, TimeSpan.FromSeconds(30), default(ProxyConfiguration), number, new FiscalizationClientSettings { Login = "cashier", Password = "secret" });
            var client = driver.Client;
            client.nkljgj("cashier", password);
            var info = client.bsk(number, null);
            // The result must have donugd false before its Data is handed to pvcwpe in the next
            // two calls.
            Assert.False(info.donugd());
            client.pvcwpe.biyvps(number, info.Data);
            client.pvcwpe.ojgnbk(info.Data);
            return client;
        }

        /// <summary>GET на заменитель облака</summary>
        public JArray Get(string path)
        {
            using (var web = new WebClient())
                return JArray.Parse(web.DownloadString(Url + path));
        }

        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private bool Listening()
        {
            // A connection that opens is closed at once; a SocketException means nothing is
            // listening on the port.
            try { using (new TcpClient("127.0.0.1", _port)) return true; }
            catch (SocketException) { return false; }
        }

        public void Dispose()
        {
            StopCloud();
        }
    }

    [Collection("Print module data")]
    public class CloudSideTests : IClassFixture<CloudFixture>
    {
        private readonly CloudFixture _cloud;

        public CloudSideTests(CloudFixture cloud)
        {
            _cloud = cloud;
            // xUnit builds a new instance for each test, so every test starts with settings that
            // point only at this fixture's cloud.
            SettingsManagerAccessor.CurrentManager.SaveApplicationSettings(new ApplicationSettings { Hosts = new[] { cloud.Url }, NetworkTimeout = 30000, Cashboxes = new Dictionary<string, Core.Configuration.CashboxSettings>() });
        }

        /// <summary>
        /// Each receipt gets a fresh GUID as its external number, one position at the given price
        /// in section 1, and a cash payment of the same sum.
        /// </summary>
        private static UserTicket Receipt(string cashbox, decimal price) => new UserTicket {
            CashboxUniqueNumber = cashbox, OperationType = OperationTypeEnum.Sell, Date = DateTime.Now, ExternalCheckNumber = Guid.NewGuid().ToString(),
            Positions = { new UserPosition { Name = "Хлеб", Count = 1, Price = price, SectionNumber = 1 } },
            Payments = { new UserPayment { PaymentType = PaymentTypeEnum.Cash, Sum = price } }
        };

        private static bool Wait(Func<bool> condition, int seconds)
        {
            // Polls every 100 ms for up to seconds × 10 tries (600 for 60 s), then evaluates the
            // condition once more, so the result reflects the state after the wait.
            for (int i = 0; i < seconds * 10 && !condition(); i++) Thread.Sleep(100);
            return condition();
        }

        [Fact]
        public void OfflineQueue_ReceiptsWithoutTheCloud_AreAnsweredQueued_AndUploadedWithTheirOfflineNumbers()
        {
            using (var client = _cloud.StartCashbox("CL001"))
            {
                // The cloud is stopped only after the cashbox has logged in and loaded its data
                // from it.
                _cloud.StopCloud();
                string[] numbers;
                try
                {
                    // Both sales must succeed while the cloud is down. Their OfflineNumber values
                    // are kept in sale order for comparison with the upload.
                    numbers = new[] { 100m, 250m }.Select(price => client.Proxy.SellTicket(Receipt("CL001", price))).Select(r =>
                    {
                        Assert.False(r.HasErrors());
                        return r.Data.OfflineNumber;
                    }).ToArray();
                    Assert.Equal(WorkModeEnum.Offline, client.pvcwpe.WorkMode);
                    // A queue size of 2 means one queued item for each receipt.
                    Assert.Equal(2, DradaRexContainer.GetDiagnosticInformation("CL001").QueueSize);
                }
                finally
                {
                    // The restart sits in finally so a failed assertion does not leave the cloud
                    // down for the other tests that share the fixture.
                    _cloud.StartCloud();
                }

                // RetryToOnLine is given a zero delay, and the next line allows up to 60 s for
                // WorkMode to become Online.
                client.pvcwpe.RetryToOnLine(TimeSpan.Zero);
                Assert.True(Wait(() => client.pvcwpe.WorkMode == WorkModeEnum.Online, 60));
                Thread.Sleep(500); // отправитель закрывает файл базы после пустой очереди
                Assert.Equal(0, DradaRexContainer.GetDiagnosticInformation("CL001").QueueSize);
                var uploaded = _cloud.Get("api/offlineOperation?cashbox=CL001");
                Assert.Equal(numbers, uploaded.Select(x => (string)x["OfflineNumber"]).ToArray());
                Assert.All(uploaded, x => Assert.True((bool)x["Accepted"]));
            }
        }

        [Fact]
        public void TokenRefresh_AnHourBeforeExpiry_GivesANewTokenTheCloudAccepts_ForReportsAndCashToo()
        {
            using (var client = _cloud.StartCashbox("CL003"))
            {
                var first = client.Proxy.Session.SessionToken;
                // Waits up to 60 s for the token to change; the 01:00:04 lifetime makes the
                // refresh due after about four seconds.
                Assert.True(Wait(() => client.Proxy.Session.SessionToken != first, 60));
                Assert.False(client.bsk("CL003", null).donugd());
                // The refreshed token must also be stored in the cashbox's local data for the
                // cashier.
                var user = new DataRepository("CL003").Query<User>().Single(x => x.UserName == "cashier");
                Assert.Equal(client.Proxy.Session.SessionToken, user.Token);

                // токен входа истёк (здесь он жил бы ещё час): X-отчёт и внесение идут с обновлённым
                client.pvcwpe.Credentials.Token = first + "-expired";
                var report = new DradaRex.PrintModule.Core.CloudOperations.CloudXReportOperation(client, new CloudOperationRegisters(new DradaRex.PrintModule.Core.Shtrih.CasheboxManager()), null);
                report.CreateXReport();
                Assert.Equal("CL003", report.Report.CashboxSN);
                Assert.False(client.PlaceMoney("CL003", MoneyPlacementTypeEnum.Deposit, 10).donugd());
            }
        }

        [Fact]
        public void ClosingSessionNotice_ArrivesAnHourBeforeTheShiftLimit_AndFiscalSettingsAreStored()
        {
            using (var client = _cloud.StartCashbox("CL002"))
            {
                Assert.True(Wait(() => _cloud.Get("api/cashbox/closing-session").Any(x => (string)x["CashboxUniqueNumber"] == "CL002"), 60));

                var sections = new DataRepository("CL002").Query<SectionSettings>().OrderBy(x => x.Code).ToArray();
                Assert.Equal(new[] { "1", "2" }, sections.Select(x => x.Code));
                // Section 2 has no Percent in the seed, so its stored TaxPercent is null.
                Assert.Equal(new byte?[] { 12, null }, sections.Select(x => x.TaxPercent));
                Assert.Equal(new[] { true, false }, sections.Select(x => x.IsVAT));

                try
                {
                    // Only section 1's rate changes, from 12 to 16. Refresh must carry the new
                    // rate into local storage without another login.
                    _cloud.RestartCloud(seed => seed.Replace(@"""Percent"": 12", @"""Percent"": 16"));
                    client.Proxy.Synchronizer.Refresh();
                    Assert.Equal((byte?)16, new DataRepository("CL002").Query<SectionSettings>().Single(x => x.Code == "1").TaxPercent);
                }
                finally
                {
                    // The identity change writes the original seed again for later tests.
                    _cloud.RestartCloud(seed => seed);
                }
            }
        }

        [Fact]
        public void Licence_FastSaleIsRefused_AndTheActivationDialogIsAskedFor()
        {
            using (var client = _cloud.StartCashbox("CL003"))
            {
                var api = client.Proxy.Documents.WebApi;
                var dialog = 0;
                // Counts RequireActivateLicenseDialog events; the refused fast sale must raise
                // exactly one.
                api.RequireActivateLicenseDialog += (sender, e) => dialog++;
                // The call with an empty JSON object must throw, with the error code
                // LicenseExpired.
                var error = Assert.Throws<WebApiClientException>(() => api.AuthorizeFastSale("{}"));
                Assert.Equal(ApiErrorCode.LicenseExpired, error.Code);
                Assert.Equal(1, dialog);
            }
        }

        [Fact]
        public void OfflineRules_WrongPassword_TimeLimit_AndACashboxWithoutOfflineMode_AreRefused()
        {
            // A bad password fails during StartCashbox while the cloud is still up, and the
            // message text is checked.
            var wrong = Assert.ThrowsAny<ApiException>(() => _cloud.StartCashbox("CL005", "bad"));
            Assert.Contains("Неверный логин или пароль", wrong.Message);

            using (var client = _cloud.StartCashbox("CL005"))
            using (var noOffline = _cloud.StartCashbox("CL004"))
            {
                Assert.Equal("cashier", client.Proxy.Session.Login);
                _cloud.StopCloud();
                try
                {
                    // With the cloud down, the bad password is still refused and the right one
                    // accepted, so the login check works without the cloud.
                    Assert.ThrowsAny<ApiException>(() => client.nkljgj("cashier", "bad"));
                    client.nkljgj("cashier", "secret");

                    Assert.False(client.Proxy.SellTicket(Receipt("CL005", 10)).HasErrors());
                    // The first sale shows the offline limit is not yet reached. Moving the
                    // mode-change time 73 hours back makes the next sale fail with
                    // OfflineClient_OfflineTtlExceed.
                    new DradaRex.PrintModule.Core.CashboxSettings(new DataRepository("CL005")).SetModeChangedDateTime(DateTime.Now.AddHours(-73));
                    var late = Assert.Throws<DradaRex.PrintModule.Core.Logic.CommonServerException>(() => client.Proxy.SellTicket(Receipt("CL005", 10)));
                    Assert.Equal(ApiErrorCode.OfflineClient_OfflineTtlExceed, late.ErrorCode);

                    // CL004, seeded with OfflineSupportMode 3, refuses the offline sale with
                    // OfflineClient_OfflineModeNotSupported.
                    var refused = Assert.ThrowsAny<ApiException>(() => noOffline.Proxy.SellTicket(Receipt("CL004", 10)));
                    Assert.Equal(ApiErrorCode.OfflineClient_OfflineModeNotSupported, refused.ErrorCode);
                }
                finally
                {
                    _cloud.StartCloud();
                }
            }
        }
    
        [Fact]
        public void OnlineOfflineSwitch_AnAutomaticCashboxRefusesAReceiptWhenTheCloudIsAway_APingCashboxQueuesIt()
        {
            using (var automatic = _cloud.StartCashbox("CL006"))
            using (var ping = _cloud.StartCashbox("CL007"))
            {
                _cloud.StopCloud();
                try
                {
                    // CL006 refuses the sale with InternalDeviceError and leaves its offline queue
                    // empty.
                    var refused = Assert.ThrowsAny<ApiException>(() => automatic.Proxy.SellTicket(Receipt("CL006", 10)));
                    Assert.Equal(ApiErrorCode.InternalDeviceError, refused.ErrorCode);
                    Assert.Equal(0, automatic.Proxy.OfflineQueue.Count);

                    // CL007 accepts the same sale. It switches to Offline both in memory and in
                    // its stored settings, and queues one item.
                    Assert.False(ping.Proxy.SellTicket(Receipt("CL007", 10)).HasErrors());
                    Assert.Equal(WorkModeEnum.Offline, ping.pvcwpe.WorkMode);
                    Assert.Equal(WorkModeEnum.Offline, new DradaRex.PrintModule.Core.CashboxSettings(new DataRepository("CL007")).Mode);
                    Assert.Equal(1, ping.Proxy.OfflineQueue.Count);
                }
                finally
                {
                    _cloud.StartCloud();
                }
            }
        }

        [Fact]
        public void Upload_SendsTheQueueInBatchesOfFifty()
        {
            using (var client = _cloud.StartCashbox("CL007"))
            {
                // Items go straight into the queue storage rather than through sales.
                var storage = new DataStorage("CL007", client.pvcwpe.Credentials, TimeSpan.FromSeconds(30));
                var ticket = Newtonsoft.Json.JsonConvert.SerializeObject(new { CashboxUniqueNumber = "CL007", OperationType = 0, OfflineDate = DateTime.Now,
                    Positions = new[] { new { PositionName = "Хлеб", Count = 1, Price = 10, TaxType = 100 } }, Payments = new[] { new { Sum = 10, PaymentType = 0 } } });
                var queued = client.Proxy.OfflineQueue.Count;
                // Tops the queue up to 51 items whatever earlier tests left behind; for example,
                // with 1 item already queued it adds B1..B50.
                for (int i = queued; i < 51; i++)
                    storage.Add(new TicketQueueItem { SerializedContent = ticket, OfflineNumber = "B" + i });
                // The cashbox is put into Offline mode before the return to Online is requested.
                client.pvcwpe.Update(WorkModeEnum.Offline);

                client.pvcwpe.RetryToOnLine(TimeSpan.Zero);
                Assert.True(Wait(() => client.pvcwpe.WorkMode == WorkModeEnum.Online, 60));
                var batches = _cloud.Get("api/offlineOperation?cashbox=CL007").GroupBy(x => (int)x["Batch"]).Select(x => x.Count()).ToArray();
                Assert.Equal(new[] { 50, 1 }, batches);
            }
        }

        [Fact]
        public void SendSingleBatch_WithoutTheAutomaticSender_ReleasesTheSender()
        {
            using (var client = _cloud.StartCashbox("CL007"))
            using (var sender = new OfflineChecksSender(client.pvcwpe, client.Proxy.Session, new DAL.OfflineOperationsRepository("CL007"), new DradaRexWebApiClient(client.Proxy.Documents.WebApi)))
            {
                // A second SendSingleBatch on another thread must not get the already-sending
                // message, which shows the first call released the sender when it finished.
                sender.SendSingleBatch();
                Assert.NotEqual("Offline operations are already sending", System.Threading.Tasks.Task.Run(() => sender.SendSingleBatch()).Result);
            }
        }
    
        [Fact]
        public void ClosingSessionNotice_IsRetriedWhenTheCloudIsAway()
        {
            using (var client = _cloud.StartCashbox("CL003"))
            {
                // Builds a notifier by hand from the session's parts, aimed at the close-session
                // route with a 30 s timeout.
                var notifier = new DradaRex.PrintModule.Core.Fiscalization.ClosingSessionNotifier(client.Proxy.Session.LastCommand, client.Proxy.Session.Storage.DeviceSettings.Cashbox,
                    client.Proxy.Session.Authentication, new DradaRex.PrintModule.Core.Fiscalization.FiscalizationApiClient(DradaRex.PrintModule.Core.Fiscalization.FiscalizationApiClient.CloseSessionRoute, TimeSpan.FromSeconds(30)));
                using (notifier)
                {
                    _cloud.StopCloud();
                    // Started with zero delay while the cloud is down, so the first notice cannot
                    // be delivered. The test passes only if a retry reaches the restarted cloud
                    // within 60 s.
                    notifier.Start(TimeSpan.Zero, Timeout.InfiniteTimeSpan);
                    // Leaves half a second for the first attempt to hit the stopped cloud before
                    // the restart.
                    Thread.Sleep(500);
                    _cloud.StartCloud();
                    Assert.True(Wait(() => _cloud.Get("api/cashbox/closing-session").Any(x => (string)x["CashboxUniqueNumber"] == "CL003"), 60));
                }
            }
        }
    }
}
