/*
 * Holds the settings that a fake API service reports as its configuration, filled by deserializing
 * the service's JSON reply.
 */
namespace FakeApiServiceManager
{
    public class ConfigModel
    {
      public string Name { get; set; }
      public string RecordModeBaseServiceUrl { get; set; }
      public string JsonDir { get; set; }
      public ushort Timeout { get; set; }
      public ushort Deviation { get; set; }
      public bool RecordModeOn { get; set; }
    }

}
