/*
 * Registers a ScenarioFlow decoder that turns scenario source text into a CancellationToken by
 * delegating to the injected decoder.
 */
using System;
using System.Threading;
using ScenarioFlow;
using ScenarioFlow.Tasks;

namespace ZakoGirlStandard.Decoder {
    public class AsyncDecoder : IReflectable {
        private readonly ICancellationTokenDecoder cancellationTokenDecoder;

        public AsyncDecoder(ICancellationTokenDecoder cancellationTokenDecoder) {
            // A null decoder is rejected here, so Decode is never called on null.
            this.cancellationTokenDecoder = cancellationTokenDecoder ?? throw new ArgumentNullException(nameof(cancellationTokenDecoder));
        }
        
        [DecoderMethod]
        public CancellationToken CancellationTokenDecoder(string source) {
            return cancellationTokenDecoder.Decode(source);
        }
    }
}
