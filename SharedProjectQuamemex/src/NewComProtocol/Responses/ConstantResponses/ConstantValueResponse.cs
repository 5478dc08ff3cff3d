using System;
using SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces;

namespace SharedProjectQuamemex.NewComProtocol.Responses.ConstantResponses
{
    /// <summary>
    /// One-byte reply of a base-protocol constant; the owner says which type bytes it has and
    /// where the value goes.
    /// </summary>
    public class ConstantValueResponse : ConstantResponseBase
    {
        private readonly byte _firstTypeByte;
        private readonly byte _secondTypeByte;
        private readonly Action<byte> _saveValue;

        public ConstantValueResponse(byte firstTypeByte, byte secondTypeByte, Action<byte> saveValue)
        {
            _firstTypeByte = firstTypeByte;
            _secondTypeByte = secondTypeByte;
            _saveValue = saveValue;
        }

        public override byte FirstTypeByte => _firstTypeByte;
        public override byte SecondTypeByte => _secondTypeByte;

        public override Action<byte[]> SaveAction => payload =>
        {
            if (VerifyPayload(payload))
            {
                _saveValue(payload[0]);
            }
        };
    }
}
