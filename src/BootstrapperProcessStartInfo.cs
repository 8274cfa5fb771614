/*
 * Holds the settings for launching a process as a JSON record, with a source-generated serializer
 * context that writes it without indentation, and turns those settings into a
 * System.Diagnostics.ProcessStartInfo.
 */
using System.Diagnostics;
using System.Text.Json.Serialization;

namespace Renderite.Boot
{
    [JsonSerializable(typeof(BootstrapperProcessStartInfo))]
    [JsonSourceGenerationOptions(WriteIndented = false)]
    internal partial class SourceGenerationContext : JsonSerializerContext { }

    /// <summary>
    /// Each setting is stored under a camelCase JSON name set by JsonPropertyName, so serialized
    /// text uses names like "fileName" rather than the C# property names.
    /// </summary>
    public class BootstrapperProcessStartInfo
    {
        [JsonInclude]
        [JsonPropertyName("fileName")]
        public string FileName { get; set; }

        [JsonInclude]
        [JsonPropertyName("createNoWindow")]
        public bool CreateNoWindow { get; set; }

        [JsonInclude]
        [JsonPropertyName("useShellExecute")]
        public bool UseShellExecute { get; set; }

        /// <summary>
        /// Serialized with the other settings, but ToStartInfo does not copy it, since
        /// ProcessStartInfo has no matching property.
        /// </summary>
        [JsonInclude]
        [JsonPropertyName("killOnExit")]
        public bool KillOnExit { get; set; }

        [JsonInclude]
        [JsonPropertyName("redirectStandardOutput")]
        public bool RedirectStandardOutput { get; set; }

        [JsonInclude]
        [JsonPropertyName("redirectStandardError")]
        public bool RedirectStandardError { get; set; }

        public ProcessStartInfo ToStartInfo()
        {
            // Only FileName and the four window and redirect flags are carried over; no arguments
            // or working directory are set.
            return new ProcessStartInfo(FileName)
            {
                CreateNoWindow = CreateNoWindow,
                UseShellExecute = UseShellExecute,
                RedirectStandardOutput = RedirectStandardOutput,
                RedirectStandardError = RedirectStandardError
            };
        }
    }
}
