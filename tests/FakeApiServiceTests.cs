/*
 * Tests FakeApiService against a live stub server. xUnit creates a new instance for each test, so
 * each test starts its own server from these command-line settings, and Dispose stops it.
 */
using System;
using System.Linq;
using System.Net;
using Microsoft.AspNetCore.Builder;
using Xunit;

namespace FakeApiServiceManager
{
    public class FakeApiServiceTests : IDisposable
    {
      /// <summary>
      /// Port 0 lets the system pick a free port, and Urls reports the bound address because Start
      /// waits for startup.
      /// </summary>
      private readonly WebApplication _server = FakeApiServiceStub.Start("--urls", "http://127.0.0.1:0",
        "--Name", "default", "--RecordModeBaseServiceUrl", "http://real", "--JsonDir", "json",
        "--Timeout", "30", "--Deviation", "5", "--RecordModeOn", "true");
      private FakeApiService Service(string path = "") => new FakeApiService(_server.Urls.First() + path);

      [Fact]
      public void ConfigReadsEveryField()
      {
        var config = Service().Config;
        Assert.Equal(("default", "http://real", "json", (ushort)30, (ushort)5, true),
          (config.Name, config.RecordModeBaseServiceUrl, config.JsonDir, config.Timeout, config.Deviation, config.RecordModeOn));
      }

      [Fact]
      public void ChangeConfigKeepsEncodedValues()
      {
        // The space, & and / must come back unchanged, which shows the values are encoded on the
        // way.
        Service().ChangeConfig("my conf&1", "saved jsons/v2");
        var config = Service().Config;
        Assert.Equal("my conf&1", config.Name);
        Assert.Equal("saved jsons/v2", config.JsonDir);
      }

      [Fact]
      public void NonSuccessStatusThrows() =>
        Assert.Equal(WebExceptionStatus.ProtocolError, Assert.Throws<WebException>(() => Service("/missing").Config).Status);

      public void Dispose() => _server.DisposeAsync().AsTask().Wait();
    }
}
