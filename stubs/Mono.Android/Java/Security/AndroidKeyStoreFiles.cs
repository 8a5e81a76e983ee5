// Stand-in for the storage of Android's keystore daemon: one PKCS#8 PEM file per alias under
// Path.Combine(Android.App.Application.DataDir, "keystore"), so key pairs outlive the process.
namespace Java.Security
{
    using System.IO;
    using System.Security.Cryptography;

    internal static class AndroidKeyStoreFiles
    {
        internal const string ProviderName = "AndroidKeyStore";

        private static readonly object Gate = new object();

        internal static RSA Read(string alias)
        {
            lock (Gate)
            {
                var path = PathOf(alias);
                if (!File.Exists(path))
                {
                    return null;
                }

                var rsa = RSA.Create();
                rsa.ImportFromPem(File.ReadAllText(path));
                return rsa;
            }
        }

        internal static void Write(string alias, RSA rsa)
        {
            lock (Gate)
            {
                var path = PathOf(alias);
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllText(path, rsa.ExportPkcs8PrivateKeyPem());
            }
        }

        private static string PathOf(string alias)
        {
            // Characters that are not allowed in file names become '_', so distinct aliases can
            // share one file: "a/b" and "a_b" both map to a_b.pem.
            foreach (var c in Path.GetInvalidFileNameChars())
            {
                alias = alias.Replace(c, '_');
            }

            return Path.Combine(Android.App.Application.DataDir, "keystore", alias + ".pem");
        }
    }
}
