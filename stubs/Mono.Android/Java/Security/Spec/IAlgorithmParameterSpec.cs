// Stand-in for Xamarin.Android's Java.Security.Spec.IAlgorithmParameterSpec: marks the key generation specs.
namespace Java.Security.Spec
{
    public interface IAlgorithmParameterSpec
    {
    }
}
