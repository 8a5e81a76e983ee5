/*
 * Keeps the app's encryption key in a private preferences file, encrypted with an RSA key pair
 * held in the Android keystore under a fixed alias. The constructor makes sure the pair exists
 * before anything is saved or loaded. It uses the KeyGenParameterSpec path on API 23 and later and
 * KeyPairGeneratorSpec before that. SaveKeyAsync encrypts with the certificate's public key and
 * stores Base64 text, and LoadKeyAsync decodes it and decrypts with the private key.
 */
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Security;
using Android.Security.Keystore;
using Elnono.MemberPortal.Core.Services;
using Java.Math;
using Java.Security;
using Java.Security.Spec;
using Java.Util;
using Javax.Crypto;
using Javax.Security.Auth.X500;
using Math = System.Math;
using String = Java.Lang.String;

namespace MemberPortal.Droid.V2.Services
{
    public class DroidKeyProtector : IKeyProtector
    {
        private const string CertificateKeyStoreAlias = "SecureDataApp";
        private const string SettingsKey = "CipherKey";
        private const string SettingsFile = "pin.dat";

        /// <summary>
        /// This one preferences file holds both the encrypted key and the flag that records that an
        /// API 23 key pair was generated.
        /// </summary>
        private readonly ISharedPreferences _secretPreferences;

        public DroidKeyProtector()
        {
            _secretPreferences = Application.Context.GetSharedPreferences(SettingsFile, FileCreationMode.Private);
            // The key pair must exist before Save or Load runs, because Cipher reads it through
            // GetPrivateKey with no null check.
            InitializeCertificate();
        }

        public Task SaveKeyAsync(byte[] key)
        {
            var edit = _secretPreferences.Edit();
            var secretKeyString = Encrypt(key);

            edit.PutString(SettingsKey, secretKeyString);
            edit.Apply();

            // Apply writes to disk in the background, so the returned task is already complete and
            // does not wait for the write.
            return Task.FromResult<string>(null);
        }

        public Task<byte[]> LoadKeyAsync()
        {
            var secretKeyString = _secretPreferences.GetString(SettingsKey, null);
            // Returns null when no key has been saved yet.
            if (secretKeyString == null) 
                return Task.FromResult<byte[]>(null);

            var secretKey = Decrypt(secretKeyString);

            return Task.FromResult(secretKey);
        }

        private string Encrypt(byte[] plainTextBytes)
        {
            return System.Convert.ToBase64String(Cipher(plainTextBytes, CipherMode.Encrypt));
        }

        private byte[] Decrypt(string encryptedText)
        {
            byte[] cipherTextBytes = System.Convert.FromBase64String(encryptedText);
            return Cipher(cipherTextBytes, CipherMode.Decrypt);
        }

        private byte[] Cipher(byte[] cipherBytes, CipherMode cipherMode)
        {
            var privatekey = GetPrivateKey();
            // Encryption uses the certificate's public key and decryption uses the private key,
            // both with RSA/ECB/PKCS1Padding.
            IKey key = privatekey.Certificate.PublicKey;
            if (cipherMode == CipherMode.Decrypt)
                key = privatekey.PrivateKey;

            var cipher = Javax.Crypto.Cipher.GetInstance("RSA/ECB/PKCS1Padding");
            cipher.Init(cipherMode, key);

            // chunking cipherBytes to be Java cipher compliant
            int currentChunk = 0;
            int bytesLeft = cipherBytes.Length;
            // If the cipher reports a block size of 0, the loop falls back to 256-byte chunks.
            int blockSize = cipher.BlockSize;
            if (blockSize == 0)
                blockSize = 256;

            var cipheredBytes = new List<byte>();
            while (currentChunk < cipherBytes.Length)
            {
                // bytesLeft is the total length and never shrinks, so this is the lesser of the
                // block size and the bytes left after the current offset. For 600 input bytes with
                // 256-byte blocks, the chunks are 256, 256 and 88 at offsets 0, 256 and 512.
                int chunk = Math.Min(blockSize, bytesLeft - currentChunk);

                // Each chunk goes through its own DoFinal call, and the outputs are joined in
                // order, so decryption must use the same chunk size the ciphertext was written
                // with.
                var processedChunk = cipher.DoFinal(cipherBytes, currentChunk, chunk);
                cipheredBytes.AddRange(processedChunk);

                currentChunk += blockSize;
            }

            return cipheredBytes.ToArray();
        }

        private void InitializeCertificate()
        {
            if (Build.VERSION.SdkInt < BuildVersionCodes.M)
            {
                // API < 23
                InitializeCertificateBeforeApi23();
                return;
            }

            // API >= 23
            InitializeCertificateSinceApi23();
        }

        private void InitializeCertificateSinceApi23()
        {
            // On API 23 and later, the existing pair is reused if the keystore entry is present and
            // either the preferences flag is set or a saved key was encrypted with it (a pair made
            // before an update to API 23); otherwise a new pair is generated under the same alias.
            if ((HasApiLevel23Certificate() || _secretPreferences.GetString(SettingsKey, null) != null) && GetPrivateKey() != null)
                return;

            // re-create always if does not exist

            var algorithmParameterSpec = new KeyGenParameterSpec.Builder(CertificateKeyStoreAlias, KeyStorePurpose.Encrypt | KeyStorePurpose.Decrypt)
                .SetDigests(KeyProperties.DigestSha256)
                .SetEncryptionPaddings(KeyProperties.EncryptionPaddingRsaPkcs1)
                .Build();

            var certificateGenerator = KeyPairGenerator.GetInstance(KeyProperties.KeyAlgorithmRsa, "AndroidKeyStore");
            certificateGenerator.Initialize(algorithmParameterSpec);
            certificateGenerator.GenerateKeyPair();

            SetApiLevel23CertificateWasCreated();
        }

        private void InitializeCertificateBeforeApi23()
        {
            // Before API 23, only the presence of the keystore entry is checked, and no flag is
            // used.
            if (GetPrivateKey() != null)
                return;

            var now = Calendar.GetInstance(Java.Util.TimeZone.Default);
            var expires = Calendar.GetInstance(Java.Util.TimeZone.Default);
            // The self-signed certificate is valid from now until one year from now.
            expires.Add(CalendarField.Year, 1);

            var algorithmParameterSpec = new KeyPairGeneratorSpec.Builder(Application.Context)
                .SetAlias(CertificateKeyStoreAlias)
                .SetSubject(new X500Principal(string.Format("CN=PellaNia, OU={0}", Application.Context.PackageName)))
                .SetSerialNumber(BigInteger.One)
                .SetStartDate(now.Time)
                .SetEndDate(expires.Time)
                .Build();

            var certificateGenerator = KeyPairGenerator.GetInstance("RSA", "AndroidKeyStore");
            certificateGenerator.Initialize(algorithmParameterSpec);
            certificateGenerator.GenerateKeyPair();
        }

        private KeyStore.PrivateKeyEntry GetPrivateKey()
        {
            var keyStore = KeyStore.GetInstance("AndroidKeyStore");
            // AndroidKeyStore is loaded without a stream or password, and GetEntry returns null
            // when the alias is absent, which the initialization checks rely on.
            keyStore.Load(null);
            return (KeyStore.PrivateKeyEntry)keyStore.GetEntry(CertificateKeyStoreAlias, null);
        }

        private bool HasApiLevel23Certificate()
        {
            return _secretPreferences.GetBoolean("ApiLevel23Certificate", false);
        }

        private void SetApiLevel23CertificateWasCreated()
        {
            var edit = _secretPreferences.Edit();
            edit.PutBoolean("ApiLevel23Certificate", true);
            edit.Apply();
        }
    }
}
