using System;
using System.IO;
using System.Numerics;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

namespace NORNELIN.Interop
{
    /// <summary>
    /// Тип подписанного документа
    /// </summary>
    public enum Crypt_Doc_DocType : uint
    {
        TYPE_BISS = 1,
        TYPE_XML = 2,
        TYPE_CMS = 3
    }

    /// <summary>
    /// Откуда берётся сертификат для проверки подписи
    /// </summary>
    public enum Crypt_Doc_Notary_Mode : uint
    {
        /// <summary>
        /// Локальный менеджер ключей (":KeyMgr")
        /// </summary>
        DOC_NOTARY_MODE_LOCAL = 0,
        /// <summary>
        /// Менеджер ключей центра (":KeyMgrCN")
        /// </summary>
        DOC_NOTARY_MODE_REMOTE = 2
    }

    /// <summary>
    /// Коды ошибок подписи (важность "ошибка" в старших двух битах)
    /// </summary>
    public enum TDSS_ERROR : uint
    {
        /// <summary>
        /// Документ не загружен (нет данных или размер больше данных)
        /// </summary>
        TDSS_E_IO_ERROR = 0xC0D50001,
        /// <summary>
        /// В документе нет блока подписи
        /// </summary>
        TDSS_E_NO_SIGNATURE = 0xC0D50002,
        /// <summary>
        /// Подпись не соответствует документу
        /// </summary>
        TDSS_E_BAD_SIGNATURE = 0xC0D50003,
        /// <summary>
        /// Сертификат подписавшего не найден
        /// </summary>
        TDSS_E_CERT_NOT_FOUND = 0xC0D50004,
        /// <summary>
        /// Сертификат подписавшего не действует
        /// </summary>
        TDSS_E_CERT_NOT_ACTIVE = 0xC0D50005,
        /// <summary>
        /// Контрольная сумма не совпадает
        /// </summary>
        TDSS_E_BAD_CRC = 0xC0D50006
    }

    public static class TDSSRCode
    {
        public const uint TDSS_S_OK = 0;
    }

    /// <summary>
    /// Подпись документов. Одна форма подписанного документа для BISS, XML и CMS:
    ///   &lt;содержимое&gt;&lt;!--TDSS cert="SN" crc="XXXXXXXX" sign="HEX"--&gt;
    /// блок подписи - XML-комментарий в самом конце документа (XML остаётся правильным).
    /// cert - серийный номер сертификата подписавшего (пусто для заявки на новый ключ), crc - CRC-32 содержимого,
    /// sign - подпись (r и s по 32 байта младшим байтом вперёд, см. KeyPair.Sign) над SHA-256(содержимое || cert).
    /// </summary>
    public static class Signature
    {
        /// <summary>
        /// Код "XML-документ не загружен"
        /// </summary>
        internal const uint XmlLoadError = 0x1FFFFFFF;

        private static readonly byte[] Marker = Encoding.ASCII.GetBytes("<!--TDSS ");
        /// <summary>
        /// Anchored only at the start, so text after the closing --&gt; still matches; callers
        /// therefore compare content + m.Length with the size. sign must be exactly 128 uppercase
        /// hex digits, i.e. 64 bytes. ToHex and the X8 format emit uppercase, which the pattern
        /// requires.
        /// </summary>
        private static readonly Regex Block = new Regex("^<!--TDSS cert=\"([^\"]{0,32})\" crc=\"([0-9A-F]{8})\" sign=\"([0-9A-F]{128})\"-->");

        /// <summary>
        /// Подписывает заявку (XML) личным ключом с носителя type и добавляет блок подписи с номером сертификата подписавшего.
        /// </summary>
        /// <param name="newKey">Заявка подписана новым ключом, сертификата ещё нет</param>
        /// <returns>0 - успешно, 0x1FFFFFFF - XML не загружен, иначе код драйвера носителя или TDSS_ERROR</returns>
        public static uint AddSignature(ref byte[] xml, bool newKey, TokenType type)
        {
            try
            {
                // Loaded only to reject malformed XML; the signed bytes are the caller's,
                // unchanged.
                new XmlDocument().Load(new MemoryStream(xml));
            }
            catch (XmlException)
            {
                return XmlLoadError;
            }
            return Sign(ref xml, newKey, type);
        }

        /// <summary>
        /// Подписывает документ любого типа личным ключом с носителя type: добавляет блок подписи
        /// </summary>
        internal static uint Sign(ref byte[] doc, bool newKey, TokenType type)
        {
            Token token = new Token(type);
            PSW psw = new PSW(true);
            KEY_PERSONAL key = new KEY_PERSONAL(true);
            token.GetKeyPsw(ref psw, false); // пароль не задан - ключ без пароля
            uint ret = token.ReadPersonalKey(ref key, ref psw);
            if (ret != 0) return ret;
            // With newKey the cert attribute is empty; otherwise the key must carry a serial.
            string cert = newKey ? string.Empty : key.GetSerialAsStr();
            if (!newKey && cert.Length == 0) return (uint)TDSS_ERROR.TDSS_E_CERT_NOT_FOUND;
            // The key is stored masked. Mask is an XOR, so applying it with the same password and
            // counter yields the raw key.
            BigInteger x = KeyPair.FromBytes(KeyPair.Mask(key.data, psw, key.sc));
            // CRC and hash cover the document as passed in, before the block is appended. cert is
            // hashed too, so editing the cert attribute breaks the signature.
            string block = string.Format("<!--TDSS cert=\"{0}\" crc=\"{1:X8}\" sign=\"{2}\"-->", cert, Crc32(doc, doc.Length),
                ToHex(KeyPair.Sign(x, Hash(doc, doc.Length, cert))));
            byte[] b = Encoding.ASCII.GetBytes(block);
            // If doc already ends with a block, the new one is appended after it and the older
            // block becomes signed content; Parse then finds the new one.
            int n = doc.Length;
            Array.Resize(ref doc, n + b.Length);
            Array.Copy(b, 0, doc, n, b.Length);
            return TDSSRCode.TDSS_S_OK;
        }

        /// <summary>
        /// Номер сертификата подписавшего (32 байта ASCII, дополнены нулями)
        /// </summary>
        public static uint GetCertID(byte[] doc, uint size, uint type, ref byte[] certId)
        {
            int content;
            Match m;
            uint ret = Parse(doc, size, out content, out m);
            if (ret != 0) return ret;
            // Zero-padded to Token.SerialSize; the matched serial is at most 32 characters.
            certId = new byte[Token.SerialSize];
            Encoding.ASCII.GetBytes(m.Groups[1].Value, 0, m.Groups[1].Length, certId, 0);
            return TDSSRCode.TDSS_S_OK;
        }

        /// <summary>
        /// Проверка подписи документа открытым ключом из сертификата локального или центрального менеджера ключей
        /// (данные после блока подписи не подписаны: такой документ не проходит проверку)
        /// </summary>
        public static uint VerifySignature(Crypt_Doc_DocType type, Crypt_Doc_Notary_Mode mode, ref byte[] doc)
        {
            int content;
            Match m;
            uint ret = Parse(doc, doc == null ? 0 : (uint)doc.Length, out content, out m);
            if (ret != 0) return ret;
            // Bytes after the block are unsigned, so their presence fails verification.
            if (content + m.Length != doc.Length) return (uint)TDSS_ERROR.TDSS_E_BAD_SIGNATURE;
            byte[] rec;
            string cert = m.Groups[1].Value;
            int found = SendReceive.ReadCert(mode == Crypt_Doc_Notary_Mode.DOC_NOTARY_MODE_REMOTE ? SendReceive.CenterKeyMgr : SendReceive.LocalKeyMgr, cert, out rec);
            if (found < 0) return (uint)found;
            if (found == 0) return (uint)TDSS_ERROR.TDSS_E_CERT_NOT_FOUND;
            // Status byte 1 is the only value accepted as active.
            if (rec[Basic_certificate.StatusOffset] != 1) return (uint)TDSS_ERROR.TDSS_E_CERT_NOT_ACTIVE;
            // The public key is stored in the record as hex text.
            BigInteger y = KeyPair.Hex(Basic_certificate.Str(rec, Basic_certificate.PublicKeyOffset, Basic_certificate.PublicKeyLength));
            // The crc attribute is not checked here; CompareCRC does that.
            return KeyPair.Verify(y, Hash(doc, content, cert), FromHex(m.Groups[3].Value))
                ? TDSSRCode.TDSS_S_OK : (uint)TDSS_ERROR.TDSS_E_BAD_SIGNATURE;
        }

        /// <summary>
        /// Сравнение контрольной суммы содержимого с суммой в блоке подписи; 0 - совпадает
        /// (после блока подписи данных быть не должно)
        /// </summary>
        public static uint CompareCRC(ref byte[] doc, uint size)
        {
            int content;
            Match m;
            uint ret = Parse(doc, size, out content, out m);
            if (ret != 0) return ret;
            bool ok = content + m.Length == size && Crc32(doc, content).ToString("X8") == m.Groups[2].Value;
            return ok ? TDSSRCode.TDSS_S_OK : (uint)TDSS_ERROR.TDSS_E_BAD_CRC;
        }

        // Поиск последнего блока подписи в первых size байтах документа
        static uint Parse(byte[] doc, uint size, out int content, out Match m)
        {
            content = -1;
            m = null;
            if (doc == null || size > doc.Length) return (uint)TDSS_ERROR.TDSS_E_IO_ERROR;
            // Scans backwards so the last marker wins. If size is shorter than the marker, the
            // loop does not run and the result is NO_SIGNATURE.
            for (int i = (int)size - Marker.Length; i >= 0 && content < 0; i--)
            {
                int k = 0;
                while (k < Marker.Length && doc[i + k] == Marker[k]) k++;
                if (k == Marker.Length) content = i;
            }
            if (content < 0) return (uint)TDSS_ERROR.TDSS_E_NO_SIGNATURE;
            // Only the last marker is tried: if the text after it is not a well-formed block,
            // earlier blocks are not considered.
            m = Block.Match(Encoding.ASCII.GetString(doc, content, (int)size - content));
            return m.Success ? TDSSRCode.TDSS_S_OK : (uint)TDSS_ERROR.TDSS_E_NO_SIGNATURE;
        }

        static byte[] Hash(byte[] doc, int length, string cert)
        {
            using (SHA256 sha = SHA256.Create())
            {
                byte[] c = Encoding.ASCII.GetBytes(cert);
                // Equivalent to SHA-256 over the content followed by the ASCII cert, e.g. content
                // "AB" with cert "12" hashes as "AB12". An empty cert hashes the content alone.
                sha.TransformBlock(doc, 0, length, null, 0);
                sha.TransformFinalBlock(c, 0, c.Length);
                return sha.Hash;
            }
        }

        static uint Crc32(byte[] data, int length)
        {
            uint crc = 0xFFFFFFFF;
            for (int i = 0; i < length; i++)
            {
                crc ^= data[i];
                // Reflected CRC-32 without a table: -(crc & 1) is all ones when the low bit is set
                // and zero otherwise, so the polynomial is XORed in only then. With the start
                // value and final inversion, "123456789" gives CBF43926.
                for (int k = 0; k < 8; k++) crc = (crc >> 1) ^ (0xEDB88320 & (uint)-(int)(crc & 1));
            }
            return ~crc;
        }

        static string ToHex(byte[] b)
        {
            return BitConverter.ToString(b).Replace("-", string.Empty);
        }

        static byte[] FromHex(string s)
        {
            // Expects an even number of hex digits; the Block pattern guarantees 128.
            byte[] b = new byte[s.Length / 2];
            for (int i = 0; i < b.Length; i++) b[i] = Convert.ToByte(s.Substring(2 * i, 2), 16);
            return b;
        }
    }
}
