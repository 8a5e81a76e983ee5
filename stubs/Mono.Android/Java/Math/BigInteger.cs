// Stand-in for Xamarin.Android's Java.Math.BigInteger: only the constant One, used as a certificate serial
// number that the keystore stand-in does not keep.
namespace Java.Math
{
    public sealed class BigInteger
    {
        public static readonly BigInteger One = new BigInteger();

        private BigInteger()
        {
        }
    }
}
