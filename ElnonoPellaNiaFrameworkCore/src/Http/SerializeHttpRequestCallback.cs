using System;
using System.IO;
using System.Threading.Tasks;

namespace Elnono.PellaNia.Framework.Core.Http {
  /// <summary>
  ///   When serializing an http request, the callback method for StreamWriting can be anonymous or a lambda function
  /// </summary>
  public class SerializeHttpRequestCallback : IHttpRequestSerializer {
    private readonly Func<Stream, Task> _callback;

    /// <summary>
    /// The callback is stored as given and invoked once per SerializeAsync call.
    /// </summary>
    public SerializeHttpRequestCallback(Func<Stream, Task> callback) {
      _callback = callback;
    }

    /// <summary>
    /// Writes the request body by awaiting the callback on the target stream; exceptions from the
    /// callback propagate to the caller.
    /// </summary>
    public async Task SerializeAsync(Stream stream) {
      await _callback(stream);
    }
  }
}
