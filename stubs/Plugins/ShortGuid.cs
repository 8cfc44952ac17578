// Stand-in for CSharpVitamins.ShortGuid: a Guid as 22 URL-safe base64 characters.
using System;

namespace CSharpVitamins
{
    public struct ShortGuid
    {
        readonly string value;

        public ShortGuid(Guid guid)
        {
            value = Convert.ToBase64String(guid.ToByteArray()).Substring(0, 22).Replace('/', '_').Replace('+', '-');
        }

        public static ShortGuid NewGuid()
        {
            return new ShortGuid(Guid.NewGuid());
        }

        public override string ToString() { return value; }

        public static implicit operator string(ShortGuid guid) { return guid.value; }
    }
}
