/*
 * Sends request bodies and reads response bodies as JSON by overriding the base client's
 * FillRequestAsync and ParseResponseAsync. Each call builds a fresh JsonSerializer with a
 * MemoryTraceWriter and lets subclasses configure it through virtual setup methods. Both
 * directional setup methods fall back to the shared SetupJsonSerializer, which does nothing by
 * default. On any exception, each method logs the collected trace at verbose level and throws
 * CommunicationException with ParsingServerResponseFailure.
 */
using System;
using System.IO;
using System.Net;
using System.Threading.Tasks;
using Elnono.PellaNia.Framework.Core;
using Elnono.PellaNia.Framework.Core.Diagnostics;
using Elnono.PellaNia.Framework.Core.ErrorHandling;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace Elnono.PellaNia.Framework.Droid.Http
{
    public class DroidJsonHttpClient : DroidBaseHttpClient
    {
        public DroidJsonHttpClient()
        {
            // Sets JSON as the default Accept and ContentType headers.
            DefaultRequestHeaders.Accept = "application/json";
            DefaultRequestHeaders.ContentType = "application/json";
        }

        protected override async Task FillRequestAsync<TRequest>(HttpWebRequest webRequest, TRequest request)
        {
            // The trace writer records the serializer's activity so it can be logged if something
            // fails.
            ITraceWriter traceWriter = new MemoryTraceWriter();
            JsonSerializer jsonSerializer = new JsonSerializer { TraceWriter = traceWriter };
            this.SetupJsonSerializerForSerialize(jsonSerializer);

            // Any exception here is logged and rethrown as a ParsingServerResponseFailure, whether
            // it comes from opening the stream or from serializing.
            try
            {
                // Disposing the writers in reverse order flushes the JSON into the request stream
                // before it closes.
                using (Stream requestStream = await webRequest.GetRequestStreamAsync())
                using (StreamWriter streamWriter = new StreamWriter(requestStream))
                using (JsonTextWriter jsonWriter = new JsonTextWriter(streamWriter))
                {
                    jsonSerializer.Serialize(jsonWriter, request);
                }
            }
            catch (Exception)
            {
                Hudaf.Logger.LogVerbose(traceWriter.ToString());
                throw new CommunicationException(CommunicationFailure.ParsingServerResponseFailure);
            }
        }

        protected override Task<TResponse> ParseResponseAsync<TResponse>(WebResponse webResponse)
        {
            using (Stream stream = webResponse.GetResponseStream())
            using (StreamReader streamReader = new StreamReader(stream))
            using (JsonReader jsonReader = new JsonTextReader(streamReader))
            {
                ITraceWriter traceWriter = new MemoryTraceWriter();
                JsonSerializer jsonSerializer = new JsonSerializer { TraceWriter = traceWriter };
                this.SetupJsonSerializerForDeserialize(jsonSerializer);

                try
                {
                    // Deserialization runs synchronously, and its result is wrapped in an already
                    // completed task.
                    return Task.FromResult(jsonSerializer.Deserialize<TResponse>(jsonReader));
                }
                catch (Exception)
                {
                    Hudaf.Logger.LogVerbose(traceWriter.ToString());
                    throw new CommunicationException(CommunicationFailure.ParsingServerResponseFailure);
                }
            }
        }

        protected virtual void SetupJsonSerializerForSerialize(JsonSerializer jsonSerializer)
        {
            this.SetupJsonSerializer(jsonSerializer);
        }

        protected virtual void SetupJsonSerializerForDeserialize(JsonSerializer jsonSerializer)
        {
            this.SetupJsonSerializer(jsonSerializer);
        }

        /// <summary>
        /// Override this to add converters or settings that apply in both directions.
        /// </summary>
        protected virtual void SetupJsonSerializer(JsonSerializer jsonSerializer)
        {
        }
    }
}
