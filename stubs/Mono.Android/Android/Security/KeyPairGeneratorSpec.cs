// Stand-in for Xamarin.Android's Android.Security.KeyPairGeneratorSpec (before API 23): tells the keystore
// stand-in's KeyPairGenerator the alias. Subject, serial number and validity are taken and dropped: no certificate is made.
namespace Android.Security
{
    using Android.Content;
    using Java.Math;
    using Java.Security.Spec;
    using Java.Util;
    using Javax.Security.Auth.X500;

    public sealed class KeyPairGeneratorSpec : IAlgorithmParameterSpec
    {
        private KeyPairGeneratorSpec(string alias)
        {
            Alias = alias;
        }

        internal string Alias { get; }

        public sealed class Builder
        {
            private string _alias;

            public Builder(Context context)
            {
            }

            public Builder SetAlias(string alias)
            {
                _alias = alias;
                return this;
            }

            public Builder SetSubject(X500Principal subject)
            {
                return this;
            }

            public Builder SetSerialNumber(BigInteger serialNumber)
            {
                return this;
            }

            public Builder SetStartDate(Date startDate)
            {
                return this;
            }

            public Builder SetEndDate(Date endDate)
            {
                return this;
            }

            public KeyPairGeneratorSpec Build()
            {
                // Android's Build rejects an empty alias or a missing subject, serial number or
                // date; this stub checks none of them.
                return new KeyPairGeneratorSpec(_alias);
            }
        }
    }
}
