using System;

namespace DalmeDex.Engine.Crypto
{
    /// <summary>
    /// Holds three key pairs (user, domain, everyone), each half stored as Base64 text.
    /// </summary>
    public class UserKeys
    {
        public String privateUK; //Base 64 format
        public String publicUK; //Base 64 format
        public String privateDomainKey; //Base 64 format
        public String publicDomainKey; //Base 64 format
        public String privateEveryoneKey; //Base 64 format
        public String publicEveryoneKey; //Base 64 format
    }
}
