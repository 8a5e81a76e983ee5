// Binding of jcifs' interface jcifs/dcerpc/DcerpcSecurityProvider (wrap/unwrap of NDR buffers; called through IDcerpcSecurityProviderInvoker), in this folder's generated style.
using System;
using Android.Runtime;

namespace Jcifs.Dcerpc {
	// Metadata.xml XPath interface reference: path="/api/package[@name='jcifs.dcerpc']/interface[@name='DcerpcSecurityProvider']"
	[Register ("jcifs/dcerpc/DcerpcSecurityProvider", "", "Jcifs.Dcerpc.IDcerpcSecurityProviderInvoker")]
	public partial interface IDcerpcSecurityProvider : IJavaObject {
		// Metadata.xml XPath method reference: path="/api/package[@name='jcifs.dcerpc']/interface[@name='DcerpcSecurityProvider']/method[@name='unwrap' and count(parameter)=1 and parameter[1][@type='jcifs.dcerpc.ndr.NdrBuffer']]"
		[Register ("unwrap", "(Ljcifs/dcerpc/ndr/NdrBuffer;)V", "GetUnwrap_Ljcifs_dcerpc_ndr_NdrBuffer_Handler:Jcifs.Dcerpc.IDcerpcSecurityProviderInvoker, Jcifs")]
		void Unwrap (global::Jcifs.Dcerpc.Ndr.NdrBuffer p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='jcifs.dcerpc']/interface[@name='DcerpcSecurityProvider']/method[@name='wrap' and count(parameter)=1 and parameter[1][@type='jcifs.dcerpc.ndr.NdrBuffer']]"
		[Register ("wrap", "(Ljcifs/dcerpc/ndr/NdrBuffer;)V", "GetWrap_Ljcifs_dcerpc_ndr_NdrBuffer_Handler:Jcifs.Dcerpc.IDcerpcSecurityProviderInvoker, Jcifs")]
		void Wrap (global::Jcifs.Dcerpc.Ndr.NdrBuffer p0);
	}
}
