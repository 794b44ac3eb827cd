using System;
using System.Collections;
using DradaRex.PrintModule.Core.Configuration;
using DradaRex.PrintModule.Core.Enums;
using DradaRex.PrintModule.Core.Shtrih.Storage.Tables.Data;
using DradaRex.PrintModule.Devices.Enums;

namespace DradaRex.PrintModule.Core
{
    internal delegate void ClientCommandHandler(string command, ClientCommandArgs args);

    internal delegate void ApplicationSettingsChangedHandler(ApplicationSettings settings, string propertyName);

    internal delegate void ServerResponseHandler(object sender, ApiResult<ServerState> result);

    internal delegate ApiResult<TResponse> ApiRequestHandler<in TRequest, TResponse>(TRequest request, string route);

    internal delegate ApiResult<TResponse> ApiGetHandler<TResponse>(string route);

    public interface IStorageProvider
    {
        IStorageContext Context { get; }
    }

    public interface IStorageSession : IDisposable
    {
        IStorageReader Reader { get; }
        IStorageWriter Writer { get; }
    }

    public interface IStorageContext
    {
        IStorageSession Session { get; }
    }

    public interface IStorageReader : IDisposable
    {
        string Read();
    }

    public interface IStorageWriter
    {
        void Write(string key, string section, string value);
    }

    public interface IItemCollection : IEnumerable
    {
        void Add(object item);
        void Remove(object item);
    }

    internal interface IShtrihTable : IItemCollection
    {
        string Name { get; }
        byte Number { get; }
        ushort RowsCount { get; }
        byte FieldsCount { get; }
        TableCell GetCell(ushort row, byte field);
    }

    internal interface ITablesStorage
    {
        void SetField(byte table, ushort row, byte field, byte[] value);
        void Save(TablesData data);
        TablesData Load(EmulatorModelEnum model);
    }

    internal interface ICommandHandler
    {
        void Handle(CommandContext context);
    }

    internal interface IAvailabilityInfo
    {
        bool IsAvailable { get; }
    }

    internal interface IEmulatorDeviceOwner
    {
        EmulatorDevice Device { get; }
    }

    public interface IDataTransformer
    {
        byte[] Transform(byte[] data);
    }

    internal interface IEventNotifier
    {
        void Notify(string source, string message);
        void NotifyError(string source, string message);
    }

    public interface IDeviceConnection : IDisposable
    {
        IDataTransformer Transformer { get; }
        IStorageProvider StorageProvider { get; }
        string PortName { get; }
        BaudRates BaudRate { get; }
        int Timeout { get; }
    }
}
