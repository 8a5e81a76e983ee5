// Tests of Jcifs against the real jcifs jar (libjcifs-java), in a JVM that Mono.Android's JNIEnv stand-in
// starts in this process.
using System.Linq;
using Jcifs.Dcerpc;
using Jcifs.Dcerpc.Ndr;
using Xunit;

namespace MemberPortal.Tests.Jcifs
{
    public class JcifsTests
    {
        /// <summary>
        /// Encodes one value of each NDR primitive plus an NdrLong object into one buffer, then
        /// decodes them in the same order and checks that each value and the final read position
        /// match.
        /// </summary>
        [Fact]
        public void NdrPrimitivesRoundTrip()
        {
            var buffer = new NdrBuffer(new byte[64], 0);
            buffer.Enc_ndr_small(0xab);
            buffer.Enc_ndr_short(0x1234);
            buffer.Enc_ndr_long(-2);
            buffer.Enc_ndr_hyper(0x0102030405060708);
            buffer.Enc_ndr_string("héllo");
            new NdrLong(42).Encode(buffer);
            // GetBuffer returns the whole 64-byte backing array, so it is cut down to
            // buffer.Length to keep only what was encoded.
            byte[] bytes = buffer.GetBuffer().Take(buffer.Length).ToArray();
            // The expected prefix shows one zero pad byte after the small so that the short starts
            // at an even offset, and the short and long written low byte first.
            Assert.Equal(new byte[] { 0xab, 0, 0x34, 0x12, 0xfe, 0xff, 0xff, 0xff }, bytes.Take(8));

            var reader = new NdrBuffer(bytes, 0);
            Assert.Equal(0xab, reader.Dec_ndr_small());
            Assert.Equal(0x1234, reader.Dec_ndr_short());
            Assert.Equal(-2, reader.Dec_ndr_long());
            Assert.Equal(0x0102030405060708, reader.Dec_ndr_hyper());
            Assert.Equal("héllo", reader.Dec_ndr_string());
            var ndrLong = new NdrLong(0);
            ndrLong.Decode(reader);
            Assert.Equal(42, ndrLong.Value);
            // Ending exactly at the encoded length shows the decoder skipped the same alignment
            // padding that the encoder wrote.
            Assert.Equal(bytes.Length, reader.Index);
        }

        [Fact]
        public void RpcStructuresRoundTrip()
        {
            // The four structures are written back to back into one buffer, so each one's
            // alignment depends on where the one before it ended.
            var buffer = new NdrBuffer(new byte[256], 0);
            var node = new byte[] { 8, 0, 0x2b, 0x10, 0x48, 0x60 };
            new Rpc.Uuid_t { TimeLow = 0x12345678, TimeMid = 0x1ceb, TimeHiAndVersion = 0x11c9, ClockSeqHiAndReserved = -97, ClockSeqLow = 7, Node = node }.Encode(buffer);
            new Rpc.Unicode_string { Length = 6, MaximumLength = 8, Buffer = new short[] { 97, 98, 99, 0 } }.Encode(buffer);
            new Rpc.Policy_handle { Type = 3, Uuid = new Rpc.Uuid_t { TimeLow = 9, Node = node } }.Encode(buffer);
            new Rpc.Sid_t { Revision = 1, SubAuthorityCount = 2, IdentifierAuthority = new byte[] { 0, 0, 0, 0, 0, 5 }, SubAuthority = new[] { 21, -1 } }.Encode(buffer);

            // NDR carries no field tags, so the structures must be decoded in the same order they
            // were encoded.
            var reader = new NdrBuffer(buffer.GetBuffer(), 0);
            var uuid = new Rpc.Uuid_t();
            uuid.Decode(reader);
            var text = new Rpc.Unicode_string();
            text.Decode(reader);
            var policy = new Rpc.Policy_handle();
            policy.Decode(reader);
            var sid = new Rpc.Sid_t();
            sid.Decode(reader);
            Assert.Equal((0x12345678, (short)0x1ceb, (short)0x11c9, (sbyte)-97, (sbyte)7), (uuid.TimeLow, uuid.TimeMid, uuid.TimeHiAndVersion, uuid.ClockSeqHiAndReserved, uuid.ClockSeqLow));
            Assert.Equal(node, uuid.Node);
            Assert.Equal(((short)6, (short)8), (text.Length, text.MaximumLength));
            Assert.Equal(new short[] { 97, 98, 99, 0 }, text.Buffer);
            Assert.Equal((3, 9), (policy.Type, policy.Uuid.TimeLow));
            Assert.Equal(new byte[] { 0, 0, 0, 0, 0, 5 }, sid.IdentifierAuthority);
            Assert.Equal(new[] { 21, -1 }, sid.SubAuthority);
        }

        [Fact]
        public void NdrSyntaxUuidIsReadThroughTheInterface()
        {
            // The same syntax UUID constant is read through both DcerpcMessage and DcerpcHandle,
            // and each must give the same TimeLow.
            Assert.Equal(unchecked((int)0x8a885d04), DcerpcMessage.InterfaceConsts.DcerpcUuidSyntaxNdr.TimeLow);
            Assert.Equal(unchecked((int)0x8a885d04), DcerpcHandle.InterfaceConsts.DcerpcUuidSyntaxNdr.TimeLow);
        }

        [Fact]
        public void JavaExceptionReachesTheCaller()
        {
            // These bytes are built so that the string decoder rejects them.
            var reader = new NdrBuffer(new byte[] { 0, 0, 1, 0, 0, 0, 0, 0, 0, 0, 1, 0 }, 0);
            // The test passes only if the error thrown by the Java code reaches the caller as the
            // managed NdrException type, with the InvalidConformance text in its message.
            var error = Assert.Throws<NdrException>(() => reader.Dec_ndr_string());
            Assert.Contains(NdrException.InvalidConformance, error.Message);
        }
    }
}
