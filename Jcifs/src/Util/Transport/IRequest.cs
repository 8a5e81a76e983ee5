// Binding of jcifs' interface jcifs/util/transport/Request (the request half of Transport.Sendrecv), in this folder's generated style.
using System;
using Android.Runtime;

namespace Jcifs.Util.Transport
{
    // Metadata.xml XPath interface reference: path="/api/package[@name='jcifs.util.transport']/interface[@name='Request']"
    [Register ("jcifs/util/transport/Request", DoNotGenerateAcw=true)]
    public partial interface IRequest : IJavaObject {
    }
}
