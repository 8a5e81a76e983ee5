// Stand-in for Xamarin.Android's Android.Security.Keystore.KeyGenParameterSpec (API 23 and later): tells the
// keystore stand-in's KeyPairGenerator the alias. Purposes, digests and paddings are taken and dropped: the
// stand-in's keys allow RSA with PKCS#1 padding for both directions.
namespace Android.Security.Keystore
{
    using System;
    using Java.Security.Spec;

    [Flags]
    public enum KeyStorePurpose
    {
        Encrypt = 1,
        Decrypt = 2
    }

    public static class KeyProperties
    {
        public const string DigestSha256 = "SHA-256";
        public const string EncryptionPaddingRsaPkcs1 = "PKCS1Padding";
        public const string KeyAlgorithmRsa = "RSA";
    }

    public sealed class KeyGenParameterSpec : IAlgorithmParameterSpec
    {
        private KeyGenParameterSpec(string alias)
        {
            Alias = alias;
        }

        internal string Alias { get; }

        public sealed class Builder
        {
            private readonly string _alias;

            public Builder(string keystoreAlias, KeyStorePurpose purposes)
            {
                _alias = keystoreAlias;
            }

            public Builder SetDigests(params string[] digests)
            {
                return this;
            }

            public Builder SetEncryptionPaddings(params string[] paddings)
            {
                return this;
            }

            public KeyGenParameterSpec Build()
            {
                return new KeyGenParameterSpec(_alias);
            }
        }
    }
}
