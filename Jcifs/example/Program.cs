// Example of Jcifs: encodes NDR values and structures with the real jcifs (in a JVM started in this process),
// prints the bytes, and decodes them back.
using System;
using System.Linq;
using Jcifs.Dcerpc;
using Jcifs.Dcerpc.Ndr;

namespace JcifsExample
{
    public static class Program
    {
        public static void Main()
        {
            // Writes into a fixed 256-byte array from offset 0, so everything encoded below has to
            // fit in it.
            var buffer = new NdrBuffer(new byte[256], 0);
            // Values are written one after another; the decode calls further down must read them
            // back in exactly this order and with the same types.
            buffer.Enc_ndr_small(0x7f);
            buffer.Enc_ndr_short(0x1234);
            buffer.Enc_ndr_long(0x12345678);
            buffer.Enc_ndr_hyper(0x0102030405060708);
            buffer.Enc_ndr_string("jcifs");
            new NdrLong(42).Encode(buffer);
            // Unchecked casts are needed because values such as 0x8a885d04 and 0x9f exceed the
            // signed range of int and sbyte.
            var uuid = new Rpc.Uuid_t
            {
                TimeLow = unchecked((int)0x8a885d04),
                TimeMid = 0x1ceb,
                TimeHiAndVersion = 0x11c9,
                ClockSeqHiAndReserved = unchecked((sbyte)0x9f),
                ClockSeqLow = unchecked((sbyte)0xe8),
                Node = new byte[] { 0x08, 0x00, 0x2b, 0x10, 0x48, 0x60 },
            };
            uuid.Encode(buffer);
            // Length and MaximumLength are 10 because five UTF-16 characters take two bytes each;
            // Buffer holds each character as a short.
            var text = new Rpc.Unicode_string { Length = 10, MaximumLength = 10, Buffer = "hello".Select(c => (short)c).ToArray() };
            text.Encode(buffer);

            // GetBuffer returns the whole backing array, so only the first Length bytes are taken
            // as the encoded output.
            byte[] bytes = buffer.GetBuffer().Take(buffer.Length).ToArray();
            Console.WriteLine($"{bytes.Length} bytes: {Convert.ToHexString(bytes)}");

            // A fresh buffer over the copied bytes reads from offset 0, mirroring the write
            // sequence.
            var reader = new NdrBuffer(bytes, 0);
            Console.WriteLine($"small  0x{reader.Dec_ndr_small():x}");
            Console.WriteLine($"short  0x{reader.Dec_ndr_short():x}");
            Console.WriteLine($"long   0x{reader.Dec_ndr_long():x}");
            Console.WriteLine($"hyper  0x{reader.Dec_ndr_hyper():x}");
            Console.WriteLine($"string {reader.Dec_ndr_string()}");
            // Decode fills an existing object, so one is built first with 0, which the decoded
            // value replaces.
            var ndrLong = new NdrLong(0);
            ndrLong.Decode(reader);
            Console.WriteLine($"NdrLong {ndrLong.Value}");
            var uuidBack = new Rpc.Uuid_t();
            uuidBack.Decode(reader);
            // The clock-sequence bytes are cast to byte so negative sbytes print as two hex digits
            // instead of a sign-extended value.
            Console.WriteLine($"uuid_t {uuidBack.TimeLow:x8}-{uuidBack.TimeMid:x4}-{uuidBack.TimeHiAndVersion:x4}-"
                + $"{(byte)uuidBack.ClockSeqHiAndReserved:x2}{(byte)uuidBack.ClockSeqLow:x2}-{Convert.ToHexString(uuidBack.Node.ToArray()).ToLowerInvariant()}");
            var textBack = new Rpc.Unicode_string();
            textBack.Decode(reader);
            // Each decoded short is turned back into a char to rebuild the text.
            Console.WriteLine($"unicode_string {new string(textBack.Buffer.Select(c => (char)c).ToArray())} (length {textBack.Length})");
        }
    }
}
