using System;
using System.IO;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using DradaRex.LocalServer.DAL;

namespace DradaRex.LocalServer.Infrastructure
{
    /// <summary>
    /// Подготовка приложения: база данных локального сервера
    /// </summary>
    public static class AppBootstrap
    {
        /// <summary>
        /// Строка подключения: ConnectionStrings:Main, иначе localserver.db рядом с программой.
        /// База создаётся здесь, если её ещё нет: фоновые обработчики стартуют раньше конвейера запросов
        /// </summary>
        public static void AddServices(IServiceCollection services, IConfiguration configuration)
        {
            Provider.ConnectionString = configuration.GetConnectionString("Main")
                ?? "Data Source=" + Path.Combine(AppContext.BaseDirectory, "localserver.db");
            using var db = Provider.GetContext();
            db.Database.EnsureCreated();
        }

        /// <summary>
        /// Конвейеру запросов подготовка не нужна: база уже создана в AddServices
        /// </summary>
        public static void UseServices(IApplicationBuilder app)
        {
        }
    }
}
