using System;
using ScenarioFlow;

namespace ZakoGirlStandard.Decoder {
    /// <summary>
    /// Turns plain arguments written in scenario text into the values the commands take: a line of
    /// text as it is, and an animation state by its name (for example "Happy").
    /// </summary>
    public class PrimitiveDecoder : IReflectable {
        [DecoderMethod]
        public string StringDecoder(string source) {
            return source;
        }

        [DecoderMethod]
        public ZakoGirlAnimationController.State StateDecoder(string source) {
            return Enum.Parse<ZakoGirlAnimationController.State>(source);
        }
    }
}
