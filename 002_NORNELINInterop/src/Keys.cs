using System;
using System.Globalization;
using System.Numerics;
using System.Security.Cryptography;

namespace NORNELIN.Interop
{
    /// <summary>
    /// Пара ключей над одним постоянным набором параметров: простое p (l = 1024 бит), простое q (r = 256 бит), q делит p - 1,
    /// a = h^((p-1)/q) mod p. Закрытый ключ x из [1, q-1], открытый y = a^x mod p.
    /// Ключи хранятся младшим байтом вперёд; числовые параметры в заявке - шестнадцатеричные строки.
    /// </summary>
    public abstract class KeyPair
    {
        internal static readonly BigInteger P = Hex("C452B59CDA6FF3FF4976671C8BBC4CDCE815DA5D8826624BF36C951CBB066BA8B7ABCAAD57D63A79212DD452A9C91F7D30ECEE33857DAD5FEC11E150171205180C08A7DFD50A1783E9748A7C3703B21B3709C9C57A1B04A9079AC0EBEE47831197B8A9AA3B729DCC57660CAD562BA0123DE0E52A291D648AA3BAC22F1F95184D");
        internal static readonly BigInteger Q = Hex("A7BC9899D7A3E043807EC5EF19F4B213FB475A8428EBEA7AD9BF1F2B5957D267");
        internal static readonly BigInteger H = 2;
        /// <summary>
        /// Computed once from P, Q and H. Every key pair, signature and verification depends on it,
        /// so keys made under other parameters do not verify.
        /// </summary>
        internal static readonly BigInteger A = BigInteger.ModPow(H, (P - 1) / Q, P);
        /// <summary>
        /// 128 bytes = 1024 bits, the size of p reported by GetParamL.
        /// </summary>
        internal const int PublicKeyLen = 128;

        protected BigInteger x, y;

        /// <summary>
        /// Выработка пары ключей; 0 - успешно
        /// </summary>
        public int GenerateKeyPair()
        {
            x = RandomBelowQ();
            y = BigInteger.ModPow(A, x, P);
            return 0;
        }

        public int GetPublicKeyLen()
        {
            return PublicKeyLen;
        }

        /// <summary>
        /// Открытый ключ старшим байтом вперёд
        /// </summary>
        public void GetPublicKeyReverted(ref byte[] data)
        {
            // ToBytes gives exactly 128 little-endian bytes, and reversing makes them big-endian.
            byte[] b = ToBytes(y, PublicKeyLen);
            Array.Reverse(b);
            Copy(b, ref data);
        }

        public virtual void GetPrivateKey(ref byte[] data)
        {
            Copy(ToBytes(x, Token.KeySize), ref data);
        }

        /// <summary>
        /// ToString("X") prefixes a 0 when the top hex digit is 8 or higher, to mark the value
        /// positive; trimming removes it. For example, 0xC4 prints as "0C4" and is returned as
        /// "C4".
        /// </summary>
        public string GetParamP() { return P.ToString("X").TrimStart('0'); }
        public string GetParamR() { return "256"; }
        public string GetParamL() { return "1024"; }

        internal static BigInteger Hex(string s)
        {
            // The leading "0" keeps a hex string with a high first digit from parsing as negative:
            // "C4" alone is -60, while "0C4" is 196.
            return BigInteger.Parse("0" + s, NumberStyles.HexNumber);
        }

        internal static BigInteger RandomBelowQ()
        {
            // Eight bytes beyond the key size make the reduction mod q - 1 close to uniform.
            // Clearing the last byte, the most significant in little-endian order, keeps the value
            // non-negative, so the result is in [1, q-1].
            byte[] b = new byte[Token.KeySize + 8];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create()) rng.GetBytes(b);
            b[b.Length - 1] = 0;
            return new BigInteger(b) % (Q - 1) + 1;
        }

        // Число младшим байтом вперёд ровно в length байт
        internal static byte[] ToBytes(BigInteger v, int length)
        {
            byte[] b = v.ToByteArray(), r = new byte[length];
            // ToByteArray may add a trailing 0 sign byte or be shorter than length. Extra high
            // bytes are dropped, and missing ones stay zero.
            Array.Copy(b, r, Math.Min(b.Length, length));
            return r;
        }

        internal static BigInteger FromBytes(byte[] b)
        {
            // The appended zero byte keeps a set top bit from being read as a negative
            // two's-complement value.
            byte[] t = new byte[b.Length + 1];
            Array.Copy(b, t, b.Length);
            return new BigInteger(t);
        }

        internal static void Copy(byte[] src, ref byte[] dst)
        {
            // A larger dst is reused, and its bytes past src.Length are left unchanged.
            if (dst == null || dst.Length < src.Length) dst = new byte[src.Length];
            Array.Copy(src, dst, src.Length);
        }

        // Маска закрытого ключа на носителе: SHA-256(пароль || счётчик секрета)
        internal static byte[] Mask(byte[] key, PSW psw, byte[] sc)
        {
            byte[] m = new byte[PSW.Size + sc.Length];
            Array.Copy(psw.data, m, PSW.Size);
            Array.Copy(sc, 0, m, PSW.Size, sc.Length);
            using (SHA256 sha = SHA256.Create()) m = sha.ComputeHash(m);
            byte[] r = new byte[key.Length];
            // The 32-byte digest repeats over longer keys. XOR is its own inverse, so the same
            // call both masks and unmasks.
            for (int i = 0; i < r.Length; i++) r[i] = (byte)(key[i] ^ m[i % m.Length]);
            return r;
        }

        // Подпись (ГОСТ Р 34.10-94): r = (a^k mod p) mod q, s = (x*r + k*e) mod q, e = SHA-256(данные) mod q
        internal static byte[] Sign(BigInteger x, byte[] hash)
        {
            BigInteger e = E(hash), r, s;
            do
            {
                BigInteger k = RandomBelowQ();
                r = BigInteger.ModPow(A, k, P) % Q;
                s = (x * r + k * e) % Q;
            } while (r.IsZero || s.IsZero);
            byte[] sig = new byte[2 * Token.KeySize];
            Array.Copy(ToBytes(r, Token.KeySize), sig, Token.KeySize);
            Array.Copy(ToBytes(s, Token.KeySize), 0, sig, Token.KeySize, Token.KeySize);
            return sig;
        }

        internal static bool Verify(BigInteger y, byte[] hash, byte[] sig)
        {
            if (sig.Length != 2 * Token.KeySize) return false;
            byte[] rb = new byte[Token.KeySize], sb = new byte[Token.KeySize];
            Array.Copy(sig, rb, Token.KeySize);
            Array.Copy(sig, Token.KeySize, sb, 0, Token.KeySize);
            BigInteger r = FromBytes(rb), s = FromBytes(sb);
            // r and s must be in [1, q-1]; anything else fails before any exponentiation.
            if (r.IsZero || s.IsZero || r >= Q || s >= Q) return false;
            // q is prime, so e^(q-2) mod q is the inverse of e.
            BigInteger v = BigInteger.ModPow(E(hash), Q - 2, Q);
            BigInteger z1 = s * v % Q, z2 = (Q - r) * v % Q;
            return BigInteger.ModPow(A, z1, P) * BigInteger.ModPow(y, z2, P) % P % Q == r;
        }

        static BigInteger E(byte[] hash)
        {
            BigInteger e = FromBytes(hash) % Q;
            // A hash that reduces to 0 is replaced by 1, in both signing and verification.
            return e.IsZero ? BigInteger.One : e;
        }
    }

    /// <summary>
    /// Ключи ЭЦП; закрытый ключ на носителе маскируется паролем ключа и счётчиком секрета
    /// </summary>
    public class SignKeys : KeyPair
    {
        private readonly PSW psw;
        private readonly byte[] sc = new byte[Token.CounterSize];

        public SignKeys(PSW psw)
        {
            this.psw = psw;
        }

        /// <summary>
        /// Закрытый ключ для записи на носитель (маскирован)
        /// </summary>
        public override void GetPrivateKey(ref byte[] data)
        {
            // Every call draws a new counter, so the masked key and GetSecretCounter must be taken
            // as a pair. A masked key from an earlier call no longer matches.
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create()) rng.GetBytes(sc);
            Copy(Mask(ToBytes(x, Token.KeySize), psw, sc), ref data);
        }

        /// <summary>
        /// Счётчик секрета ключа, выданного последним GetPrivateKey
        /// </summary>
        public void GetSecretCounter(ref byte[] data)
        {
            Copy(sc, ref data);
        }

        public string GetParamQ() { return Q.ToString("X").TrimStart('0'); }
        public string GetParamA() { return A.ToString("X").TrimStart('0'); }
        public string GetParamH() { return H.ToString("X"); }
    }

    /// <summary>
    /// Ключи шифрования (Диффи-Хеллман над теми же p и g = a)
    /// </summary>
    public class EncryptionKeys : KeyPair
    {
        public string GetParamG() { return A.ToString("X").TrimStart('0'); }
    }
}
