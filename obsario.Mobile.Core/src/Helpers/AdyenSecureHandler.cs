/*
 * Reveals a payment card's number details or its PIN through a key exchange. Each call fetches an
 * RSA public key from MyCardApiClient and makes a fresh 256-bit AES key. It sends that AES key
 * RSA-encrypted as hex, together with the payment instrument id, and decrypts the server's reply
 * with the same AES key. The nested ASN1 helpers do all the cryptography and hex conversion. PAN
 * replies are AES-CBC decrypted and parsed as JSON into CardReveal, while PIN replies go through
 * two AES-ECB decryptions around an XOR with the returned token.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using obsario.Mobile.Core.Helpers.WebAppApiClient;
using Newtonsoft.Json;
using System.Security.Cryptography;
using System.Text;
using ZendaNoFramework;
using obsario.Model;
using obsario.Mobile.Core.ViewModels.CardIssuing;
using System.Text.RegularExpressions;

namespace obsario.Mobile.Core.Helpers
{
    public partial class AdyenSecureHandler
    {
        /// <summary>
        /// Set by the framework's field injection; both reveal methods dereference it with no null
        /// check, so injection must happen before either is called.
        /// </summary>
        [InjectField]
        private MyCardApiClient myCardApiClient;

        /// <summary>
        /// Returns a CardReveal with a spaced PAN and a two-character year, or a new empty
        /// CardReveal when no public key arrives or the reveal response reports failure.
        /// </summary>
        public async Task<CardReveal> RevealPanAsync(int issuingCardId, string paymentInstrumentId)
        {

            AdyenPublicKeyResponse publicKey = await myCardApiClient.GetPublicKeyAsync(MyCardApiClient.PinOrPan.Pan);

            if (publicKey != null)
            {
                RSACryptoServiceProvider rsaPublicKey = ASN1.ParsePublicKey(publicKey.PublicKey);

                // A new key for each call, so only this call can decrypt the reply to the request
                // that carries it.
                byte[] aesKey = ASN1.GenerateAesKey();

                string encryptedAes = ASN1.EncryptAesKey(rsaPublicKey, aesKey);

                AdyenRevealCardRequest Card = new AdyenRevealCardRequest()
                {
                    EncryptedKey = encryptedAes,
                    PaymentInstrumentId = paymentInstrumentId
                };

                // le decrypt
                AdyenRevealCardResponse revealCardResponse = await myCardApiClient.RevealCardPanAsync(issuingCardId, Card);
                if (revealCardResponse.IsSuccess)
                {
                    // aesKey must be the same key that was encrypted into the request, or
                    // decryption yields meaningless bytes and the JSON parse fails.
                    return ASN1.DecryptAndParsePan(revealCardResponse.EncryptedData, aesKey);
                }
            }

            return new CardReveal();
        }

        /// <summary>
        /// Same exchange as RevealPanAsync, but it asks for the PIN key and the PIN endpoint, and
        /// it returns four PIN characters, or an empty string when the key is missing or the
        /// response reports failure.
        /// </summary>
        public async Task<string> RevealPinAsync(int issuingCardId, string paymentInstrumentId)
        {
            AdyenPublicKeyResponse publicKey = await myCardApiClient.GetPublicKeyAsync(MyCardApiClient.PinOrPan.Pin);

            if (publicKey != null)
            {
                RSACryptoServiceProvider rsaPublicKey = ASN1.ParsePublicKey(publicKey.PublicKey);

                byte[] aesKey = ASN1.GenerateAesKey();

                string encryptedAes = ASN1.EncryptAesKey(rsaPublicKey, aesKey);

                AdyenRevealCardRequest Card = new AdyenRevealCardRequest()
                {
                    EncryptedKey = encryptedAes,
                    PaymentInstrumentId = paymentInstrumentId
                };

                // le decrypt
                AdyenRevealCardPinResponse revealCardResponse = await myCardApiClient.RevealCardPinAsync(issuingCardId, Card);
                if (revealCardResponse.IsSuccess)
                {
                    return ASN1.ExtractPin(revealCardResponse.EncryptedPinBlock, revealCardResponse.Token, aesKey);
                }
            }

            return "";
        }





        private static partial class ASN1
        {
            /// <summary>
            /// Wraps the AES key with the server's RSA public key and returns the ciphertext as hex
            /// for the request body.
            /// </summary>
            public static string EncryptAesKey(RSACryptoServiceProvider publicKey, byte[] aesKeyBytes)
            {
                RSACryptoServiceProvider rsaEncryption = new RSACryptoServiceProvider(2048);
                // Copies only the public parameters, which is all Encrypt needs; the imported key
                // replaces the 2048-bit size given to the constructor.
                rsaEncryption.ImportParameters(publicKey.ExportParameters(false));
                // false selects PKCS#1 v1.5 padding rather than OAEP, so the receiving side must
                // unwrap with that scheme.
                byte[] encryptedAes = rsaEncryption.Encrypt(aesKeyBytes, false);
                StringBuilder stringBuilder = new StringBuilder();
                for (int i = 0; i < encryptedAes.Length; i++)
                {
                    // Uppercase hex with two characters per byte; a 2048-bit key gives 256
                    // ciphertext bytes, which become 512 characters.
                    _ = stringBuilder.Append(encryptedAes[i].ToString("X2"));
                }
                return stringBuilder.ToString();
            }


            public static CardReveal DecryptAndParsePan(string encryptedData, byte[] aesKey)
            {
                // CBC decryption with padding removal turned off and a fixed IV decoded from the
                // hex constant; encryptedData must be the hex form of a whole number of 16-byte
                // blocks.
                byte[] decryptedPanBytes = DecryptAES(hexToBytes(encryptedData), aesKey, false, hexToBytes("00000000000000000000000000000000"));

                string pan = Encoding.UTF8.GetString(decryptedPanBytes);

                // Because padding is not removed, any trailing 0x10 bytes stay in the text; every
                // 0x10 character is stripped before JSON parsing.
                CardReveal cardReveal = JsonConvert.DeserializeObject<CardReveal>(pan.Replace("\x10",""));

                cardReveal.Pan = formatPan(cardReveal.Pan);
                // Expiration must be present in the JSON; otherwise this line throws a
                // NullReferenceException.
                cardReveal.Expiration.Year = formatYear(cardReveal.Expiration.Year);

                return cardReveal;
            }

            /// <summary>
            /// Decrypts the pin block, XORs it with a block built from the token, decrypts again,
            /// and reads the PIN from the resulting hex.
            /// </summary>
            public static string ExtractPin(string encryptedPinBlock, string token, byte[] aesKey)
            {
                byte[] encryptedPinBlockBytes = hexToBytes(encryptedPinBlock);

                byte[] decryptedPinBsk = DecryptAesEcb(encryptedPinBlockBytes, aesKey);

                // For example, token "123456" becomes "4123456" padded with zeros to 32 hex
                // characters, which gives 16 bytes.
                byte[] bskEncryptedPin =  hexToBytes(("4" + token).PadRight(32,'0'));

                byte[] newPinBlock = new byte[16];
                for (int i = 0;i < 16;i ++)
                {
                    // Needs at least 16 decrypted bytes, so the encrypted pin block must be at
                    // least one full AES block (32 hex characters).
                    newPinBlock[i] = (byte) (decryptedPinBsk[i] ^ bskEncryptedPin[i]);
                }
                string pinStr = bytesToHex(DecryptAesEcb(newPinBlock, aesKey));
                // The result is lowercase hex; for output beginning "441234", the PIN returned is
                // "1234".
                return pinStr.Substring(2, 4);
            }

            /// <summary>
            /// Raw AES in ECB mode with no padding, so the input length must be a multiple of 16 or
            /// TransformFinalBlock throws; the 32-byte key makes this AES-256.
            /// </summary>
            private static byte[] DecryptAesEcb(byte[] input, byte[] key)
            {
                using (RijndaelManaged rijndaelManagedEncryption = new RijndaelManaged())
                {
                    rijndaelManagedEncryption.Key = key;
                    rijndaelManagedEncryption.Mode = CipherMode.ECB;
                    rijndaelManagedEncryption.Padding = PaddingMode.None;

                    using(ICryptoTransform transform = rijndaelManagedEncryption.CreateDecryptor())
                    {
                        return transform.TransformFinalBlock(input, 0, input.Length);
                    }

                }
            }

            private static string formatPan(string pan)
            {
                // Inserts a space after each group of four characters and trims the trailing one,
                // so "1234567812345678" becomes "1234 5678 1234 5678".
                string regexed = Regex.Replace(pan, "(.{4})", "$1 ");
                return regexed.Trim();
            }

            private static string formatYear(string year)
            {
                // Keeps everything after the first two characters, so a four-character year
                // becomes two; input shorter than two characters throws.
                return year.Substring(2);
            }

           

            /// <summary>
            /// With usePadding false, the output has exactly the input's length and keeps any
            /// padding bytes.
            /// </summary>
            private static byte[] DecryptAES(byte[] encryptedData, byte[] aesKey, bool usePadding, byte[] iv)
            {
                using (var aes = new AesCryptoServiceProvider())
                {
                    aes.Mode = CipherMode.CBC;
                    aes.Padding = usePadding ? PaddingMode.PKCS7 : PaddingMode.None;
                    aes.Key = aesKey;
                    aes.IV = iv;
                    using (var decryptor = aes.CreateDecryptor(aes.Key, aes.IV))
                    {
                        return decryptor.TransformFinalBlock(encryptedData, 0, encryptedData.Length);
                    }
                }
            }

            private static byte[] hexToBytes(string hex)
            {
                // Two hex digits per byte, so "0aFF" gives { 0x0A, 0xFF }; odd lengths are
                // rejected here, and non-hex digits make Convert.ToByte throw.
                if (hex.Length % 2 != 0)
                {
                    throw new ArgumentException("Invalid hex string");
                }

                var bytes = new byte[hex.Length / 2];
                for (var i = 0; i < bytes.Length; i += 1)
                {
                    bytes[i] = System.Convert.ToByte(hex.Substring(i * 2, 2), 16);
                }

                return bytes;
            }

            private static string bytesToHex(byte[] bytes)
            {
                StringBuilder hex = new StringBuilder(bytes.Length * 2);

                foreach (byte b in bytes)
                {
                    // Lowercase output, unlike the uppercase hex that EncryptAesKey produces.
                    hex.AppendFormat("{0:x2}", b);
                }
                return hex.ToString();
            }

            public static byte[] GenerateAesKey()
            {
                using (var aes = new AesCryptoServiceProvider())
                {
                    // 256 bits, so a 32-byte key.
                    aes.KeySize = 256;
                    aes.GenerateKey();
                    return aes.Key;
                }
            }
        }
    }
      
}
