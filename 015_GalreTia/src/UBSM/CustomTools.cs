/*
 * Two hashing facilities. SaltedString derives a PBKDF2 key from text using a random salt and
 * packs salt and key into one byte array; ReadHash splits that array back, and the Base64 helpers
 * turn it to and from text. ExternalTools turns values into 32-bit hash codes: a value is reduced
 * to bytes, digested with CRC32, MD5 or SHA1, and the first four digest bytes become the result.
 * Shared digest objects are used under a single lock.
 */
#region "Using"
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
#endregion // "Using"

namespace GalreTia.UBSM
{
    using Convert = System.Convert;
    #region "Static Class"
    public static class SaltedString
    {
        /// <summary>
        /// Salt length in bytes; ReadHash expects every stored value to have used a salt of exactly
        /// this size.
        /// </summary>
        private static int SALTSIZE = 16;
        private static int ITERATIONS = 10000;
        /// <summary>
        /// Four bytes, so each derived key is SALTSIZE + 4 = 20 bytes long.
        /// </summary>
        private static int STRINGSIZE = sizeof(Int32);

        public static byte[] GetNewSalt()
        {
            byte[] salt = new byte[SALTSIZE];
            // Cryptographic random bytes, so separate calls practically never return the same
            // salt.
            new RNGCryptoServiceProvider().GetBytes(salt);
            return salt;
        }

        /// <summary>
        /// A fresh salt is drawn on every call, so hashing the same text twice gives different
        /// arrays. Results can only be compared by reading the salt back with ReadHash and hashing
        /// again with that salt.
        /// </summary>
        public static byte[] GetHash(string value)
        {
            byte[] salt = GetNewSalt();
            return GetHash(value, salt);
        }

        /// <summary>
        /// With a 16-byte salt the result is 36 bytes: bytes 0–15 hold the salt and bytes 16–35
        /// hold the 20-byte key derived with 10000 PBKDF2 iterations. The same text and salt always
        /// give the same array.
        /// </summary>
        public static byte[] GetHash(string value, byte[] salt)
        {
            Rfc2898DeriveBytes deriver = new Rfc2898DeriveBytes(value, salt, ITERATIONS);
            byte[] hash = deriver.GetBytes(salt.Length + STRINGSIZE);
            
            // 2 × 16 + 4 = 36. The key length follows the salt length, so ReadHash, which splits
            // at SALTSIZE, only matches arrays built from a salt of SALTSIZE bytes.
            byte[] resultarray = new byte[2 * salt.Length + STRINGSIZE];
            Array.Copy(salt, 0, resultarray, 0, salt.Length);
            Array.Copy(hash, 0, resultarray, salt.Length, salt.Length + STRINGSIZE);
            
            return resultarray;
        }

        /// <summary>
        /// Base64 of the 36-byte result is 48 characters long.
        /// </summary>
        public static string ConvertByteArrayToString(byte[] value)
        {
            return Convert.ToBase64String(value);
        }

        public static byte[] ConvertStringToByteArray(string value)
        {
            return Convert.FromBase64String(value);
        }

        /// <summary>
        /// Reverses GetHash's layout: the first SALTSIZE bytes become the salt and the next
        /// SALTSIZE + 4 become the key. An input shorter than that makes Array.Copy throw.
        /// </summary>
        public static void ReadHash(byte[] value, out byte[] hash, out byte[] salt)
        {
            salt = new byte[SALTSIZE];
            hash = new byte[salt.Length + STRINGSIZE];

            Array.Copy(value, 0, salt, 0, salt.Length);
            Array.Copy(value, salt.Length, hash, 0, salt.Length + STRINGSIZE);
        }

        public static void ReadHash(string value, out byte[] hash, out byte[] salt)
        {
            ReadHash(ConvertStringToByteArray(value), out hash, out salt);
        }
    }

    /// <summary>
    /// DEFAULT uses object.GetHashCode and SERIALIZATION returns only the byte count; the other
    /// values digest the bytes.
    /// </summary>
    public enum Hashfunction { DEFAULT, CRC32, MD5, SERIALIZATION, SHA1 }

    public static class ExternalTools
    {
        /// <summary>
        /// Shared digest instances. HashAlgorithm objects keep internal state, so every use below
        /// happens inside the lock on lockObject.
        /// </summary>
        private static System.Security.Cryptography.MD5 md5;
        private static System.Security.Cryptography.SHA1 sha1;
        private static DamienG.Security.Cryptography.Crc32 crc32;
        private static object lockObject;

        /// <summary>
        /// Runs once before first use, so all four fields are set before any hashing call.
        /// </summary>
        static ExternalTools()
        {
            md5 = System.Security.Cryptography.MD5.Create();
            sha1 = System.Security.Cryptography.SHA1.Create();
            crc32 = new DamienG.Security.Cryptography.Crc32();
            lockObject = new object();
        }

        /// <summary>
        /// BinaryFormatter output includes type metadata, so the bytes, and therefore the hash, of
        /// a serialized object depend on its type names as well as its field values.
        /// </summary>
        private static byte[] SerializeToByteArray(object value)
        {
            using (var ms = new MemoryStream())
            {
                var bf = new BinaryFormatter();
                bf.Serialize(ms, value);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// Primitives use BitConverter in the machine's byte order; for example, the int 1 becomes
        /// the four bytes 1,0,0,0 on little-endian hardware. null gives an empty array, which the
        /// byte-array GetStaticHashCode turns into 0.
        /// </summary>
        private static byte[] ToByteArray(object value)
        {
            if (value == null) { return new byte[0]; }
            if (value is bool) { return BitConverter.GetBytes((bool)value); }
            if (value is char) { return BitConverter.GetBytes((char)value); }
            if (value is double) { return BitConverter.GetBytes((double)value); }
            if (value is float) { return BitConverter.GetBytes((float)value); }
            if (value is int) { return BitConverter.GetBytes((int)value); }
            if (value is long) { return BitConverter.GetBytes((long)value); }
            if (value is short) { return BitConverter.GetBytes((short)value); }
            if (value is uint) { return BitConverter.GetBytes((uint)value); }
            if (value is ulong) { return BitConverter.GetBytes((ulong)value); }
            if (value is ushort) { return BitConverter.GetBytes((ushort)value); }
            // Strings and enum names are copied as raw UTF-16 code units, two bytes per char, so
            // "Bar" becomes 6 bytes. An enum is therefore hashed by its name, not by its number.
            if ((value is string) || (value is Enum))
            {
                string val;
                if (value is Enum) { val = value.ToString(); }
                else { val = (string)value; }
                byte[] output = new byte[val.Length * sizeof(char)];
                Buffer.BlockCopy(val.ToCharArray(), 0, output, 0, output.Length);
                return output;
            }
            // Any other [Serializable] type goes through BinaryFormatter; types that are neither
            // listed above nor serializable raise NotImplementedException.
            if (value.GetType().IsSerializable) { return SerializeToByteArray(value); }

            throw new NotImplementedException("Serialization for type " + value.GetType().Name);
        }

        private static int GetStaticHashCode(byte[] value, System.Security.Cryptography.HashAlgorithm algorithm)
        {
            // Empty input maps to 0 without computing a digest.
            if (value.Length == 0) { return 0; }

            byte[] hash = algorithm.ComputeHash(value);
            // Only the first four digest bytes are kept, read as one Int32.
            return BitConverter.ToInt32(hash, 0);
        }

        /// <summary>
        /// Resolution order: an IHasheable value supplies its own code; otherwise a DateTime is
        /// replaced by its invariant-culture text, and the hasher then picks object.GetHashCode,
        /// the byte count or a digest. For example, with SERIALIZATION an int gives 4 and "abc"
        /// gives 6.
        /// </summary>
        public static int GetStaticHashCode(object value, Hashfunction hasher = Hashfunction.CRC32)
        {
            if (value is IHasheable) { return ((IHasheable)value).GetStaticHashCode(); }
            else
            {
                object newvalue = value;
                if (value is DateTime)
                {
                    var date = (DateTime)value;
                    newvalue = date.ToString("MM/dd/yyyy hh:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
                }
                if (hasher == Hashfunction.DEFAULT) { return (Int32)newvalue.GetHashCode(); }
                else
                {
                    byte[] data = ToByteArray(newvalue);
                    if (hasher == Hashfunction.SERIALIZATION) { return data.Length; }
                    else
                    {
                        // Everything from here on touches shared instances, so the whole digest
                        // step runs under the lock.
                        lock(lockObject)
                        {
                            if (hasher == Hashfunction.MD5) { return GetStaticHashCode(data, md5); }
                            else if (hasher == Hashfunction.CRC32) 
                            {
                                // The CRC32 branch digests with a newly created Crc32 rather than
                                // the shared one. Any hasher other than MD5 and CRC32 falls
                                // through to SHA1.
                                crc32.Initialize(); 
                                return GetStaticHashCode(data, (HashAlgorithm)new DamienG.Security.Cryptography.Crc32());
                            }
                            else { return GetStaticHashCode(data, sha1); }
                        }
                    }
                }
            }
        }
    }
    #endregion // "Static Classes"
}
