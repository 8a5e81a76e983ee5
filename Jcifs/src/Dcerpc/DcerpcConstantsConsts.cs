/*
 * Exposes DcerpcConstants under the obsolete name DcerpcConstantsConsts; the private constructor
 * permits no instances or outside subclasses.
 */
namespace Jcifs.Dcerpc {
	[global::Android.Runtime.Register ("jcifs/dcerpc/DcerpcConstants", DoNotGenerateAcw=true)]
	[global::System.Obsolete ("Use the 'DcerpcConstants' type. This type will be removed in a future release.")]
	public abstract class DcerpcConstantsConsts : global::Jcifs.Dcerpc.DcerpcConstants {
		private DcerpcConstantsConsts ()
		{
		}
	}
}
