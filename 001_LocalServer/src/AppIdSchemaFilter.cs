using System.Linq;
using Microsoft.Extensions.Options;
using Microsoft.OpenApi.Models;
using Serilog;
using Swashbuckle.AspNetCore.SwaggerGen;
using DradaRex.LocalServer.Infrastructure;
using DradaRex.ServiceContracts.Request;

internal class AppIdSchemaFilter: ISchemaFilter
{
    private readonly string _appId;

    public AppIdSchemaFilter(IOptions<AppConfig> options, ITextProtector encryptor)
    {
        try
        {
            _appId = encryptor.Decrypt(options.Value.AppId);
        }
        catch (System.Exception)
        {
            _appId = "2trade";
            Log.Warning("Похоже что параметр appId в appsettings.json не зашифрован, вычитываем как есть");
        } 
    }
    
    public void Apply(OpenApiSchema model, SchemaFilterContext context)
    {
        foreach(var prop in context.Type.GetProperties())
        {
            var showForAppIdAttrs = prop.GetCustomAttributes(typeof(ShowForAppIdAttribute), true).OfType<ShowForAppIdAttribute>();
            if(showForAppIdAttrs.Any())
            {
                if(!showForAppIdAttrs.Any(x => x.AppIdentificators.Contains(_appId)))
                    model.Properties.Remove(prop.Name);

                continue;
            }

            var hideForAppIdAttrs = prop.GetCustomAttributes(typeof(HideForAppIdAttribute), true).OfType<HideForAppIdAttribute>();
            if (!hideForAppIdAttrs.Any())
                continue;

            if(hideForAppIdAttrs.Any(x => x.AppIdentificators.Contains(_appId)))
                model.Properties.Remove(prop.Name);
        }
    }
}
