// Stand-in for the FakeApiService server: one ConfigModel, started from the command-line settings.
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Hosting;

namespace FakeApiServiceManager
{
    public static class FakeApiServiceStub
    {
      public static WebApplication Start(params string[] args)
      {
        var app = WebApplication.Create(args);
        var config = app.Configuration.Get<ConfigModel>();
        app.MapGet("/config", () => config);
        app.MapPost("/config/Change", (string name, string jsonDir) => { config.Name = name; config.JsonDir = jsonDir; });
        app.StartAsync().Wait();
        return app;
      }

      public static void Main(string[] args) => Start(args).WaitForShutdown();
    }
}
