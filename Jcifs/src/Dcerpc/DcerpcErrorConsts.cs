/*
 * Exposes DcerpcError under the obsolete name DcerpcErrorConsts; the private constructor permits
 * no instances or outside subclasses.
 */
namespace Jcifs.Dcerpc {
	[global::Android.Runtime.Register ("jcifs/dcerpc/DcerpcError", DoNotGenerateAcw=true)]
	[global::System.Obsolete ("Use the 'DcerpcError' type. This type will be removed in a future release.")]
	public abstract class DcerpcErrorConsts : global::Jcifs.Dcerpc.DcerpcError {
		private DcerpcErrorConsts ()
		{
		}
	}
}
