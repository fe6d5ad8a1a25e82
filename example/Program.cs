/*
 * Builds a FakeApiService from the first argument, calls ChangeConfig only when two more arguments
 * follow, then prints Config as JSON.
 */
using System;
using Newtonsoft.Json;

namespace FakeApiServiceManager
{
    public static class Program
    {
      public static void Main(string[] args)
      {
        var service = new FakeApiService(args[0]);
        if (args.Length > 2)
          service.ChangeConfig(args[1], args[2]);
        Console.WriteLine(JsonConvert.SerializeObject(service.Config));
      }
    }
}
