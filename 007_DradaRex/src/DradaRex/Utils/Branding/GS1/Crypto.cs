using System;
using System.Security.Cryptography;
using System.Text;

namespace DradaRex.Utils.Branding.GS1 {

    /// <summary />
    static class Crypto {

        /// <summary />
        public static string SHA256(this string input) {
            if (input == null) return null;

            var output = new SHA256Managed()
                .ComputeHash(Encoding.Unicode.GetBytes(input));

            return Convert.ToBase64String(output);
        }

        /// <summary />
        public static string SHA512(this string input) {
            if (input == null) return null;

            var output = new SHA512Managed()
                .ComputeHash(Encoding.Unicode.GetBytes(input));

            return Convert.ToBase64String(output);
        }

    }

}
