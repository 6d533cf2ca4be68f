/*
 * Sends each key-carrier operation to the matching native entry point in FDT_TokenCall, chosen by
 * the TokenType fixed at construction. iKey, TouchMemory and Mem have their own calls, and every
 * other type, eToken included, falls to the et calls in each switch's default branch. The
 * structures go through by ref, so whatever the driver writes lands in the caller's own copies.
 * Two static helpers read the fixed byte buffers of those structures as text or test them for
 * content.
 */
using System;
using System.Text;

namespace NORNELIN.Interop
{
    /// <summary>
    /// Ключевой носитель: вызовы драйвера FDT_et/FDT_ik/FDT_tm/FDT_mem по типу носителя.
    /// Каждый метод возвращает код драйвера (0 - успешно, важность ошибки - в старших двух битах).
    /// </summary>
    public class Token
    {
        /// <summary>
        /// The structure constructors allocate arrays of exactly these lengths, and the same values
        /// are the SizeConst of their ByValArray fields, so buffer length and marshaled layout stay
        /// equal.
        /// </summary>
        internal const int SerialSize = 32;
        internal const int KeySize = 32;
        internal const int CounterSize = 16;

        /// <summary>
        /// Set once in the constructor, so a Token object always talks to the same driver family.
        /// </summary>
        private readonly TokenType type;

        public Token(TokenType type)
        {
            this.type = type;
        }

        /// <summary>
        /// The return value is the driver code, while result is a separate ref value the driver
        /// fills beside it; mode reaches the driver as its uint value.
        /// </summary>
        public uint ReadKeys(TokenKeyInfo mode, ref REG_NUMBER regNum, ref KEY_PERSONAL keySign, ref PSW psw,
            ref KEY_TRANSPORT keyEnc, ref uint result)
        {
            switch (type)
            {
                case TokenType.iKey: return FDT_TokenCall.ikReadKeys((uint)mode, ref regNum, ref keySign, ref psw, ref keyEnc, ref result);
                case TokenType.TouchMemory: return FDT_TokenCall.tmReadKeys((uint)mode, ref regNum, ref keySign, ref psw, ref keyEnc, ref result);
                case TokenType.Mem: return FDT_TokenCall.memReadKeys((uint)mode, ref regNum, ref keySign, ref psw, ref keyEnc, ref result);
                // Any type not listed above, eToken among them, is served by the et driver.
                default: return FDT_TokenCall.etReadKeys((uint)mode, ref regNum, ref keySign, ref psw, ref keyEnc, ref result);
            }
        }

        public uint ReadRegNumber(ref REG_NUMBER regNum)
        {
            switch (type)
            {
                case TokenType.iKey: return FDT_TokenCall.ikReadRegNumber(ref regNum);
                case TokenType.TouchMemory: return FDT_TokenCall.tmReadRegNumber(ref regNum);
                case TokenType.Mem: return FDT_TokenCall.memReadRegNumber(ref regNum);
                default: return FDT_TokenCall.etReadRegNumber(ref regNum);
            }
        }

        public uint ReadPersonalKey(ref KEY_PERSONAL key, ref PSW psw)
        {
            switch (type)
            {
                case TokenType.iKey: return FDT_TokenCall.ikReadPersonalKey(ref key, ref psw);
                case TokenType.TouchMemory: return FDT_TokenCall.tmReadPersonalKey(ref key, ref psw);
                case TokenType.Mem: return FDT_TokenCall.memReadPersonalKey(ref key, ref psw);
                default: return FDT_TokenCall.etReadPersonalKey(ref key, ref psw);
            }
        }

        public uint WritePersonalKey(ref KEY_PERSONAL key)
        {
            switch (type)
            {
                case TokenType.iKey: return FDT_TokenCall.ikWritePersonalKey(ref key);
                case TokenType.TouchMemory: return FDT_TokenCall.tmWritePersonalKey(ref key);
                case TokenType.Mem: return FDT_TokenCall.memWritePersonalKey(ref key);
                default: return FDT_TokenCall.etWritePersonalKey(ref key);
            }
        }

        public uint WriteTransportKey(ref KEY_TRANSPORT key)
        {
            switch (type)
            {
                case TokenType.iKey: return FDT_TokenCall.ikWriteTransportKey(ref key);
                case TokenType.TouchMemory: return FDT_TokenCall.tmWriteTransportKey(ref key);
                case TokenType.Mem: return FDT_TokenCall.memWriteTransportKey(ref key);
                default: return FDT_TokenCall.etWriteTransportKey(ref key);
            }
        }

        public uint Format(ref REG_NUMBER regNum)
        {
            switch (type)
            {
                case TokenType.iKey: return FDT_TokenCall.ikFormat(ref regNum);
                case TokenType.TouchMemory: return FDT_TokenCall.tmFormat(ref regNum);
                case TokenType.Mem: return FDT_TokenCall.memFormat(ref regNum);
                default: return FDT_TokenCall.etFormat(ref regNum);
            }
        }

        public uint ResetKeyPsw()
        {
            switch (type)
            {
                case TokenType.iKey: return FDT_TokenCall.ikResetKeyPsw();
                case TokenType.TouchMemory: return FDT_TokenCall.tmResetKeyPsw();
                case TokenType.Mem: return FDT_TokenCall.memResetKeyPsw();
                default: return FDT_TokenCall.etResetKeyPsw();
            }
        }

        /// <summary>
        /// The length travels separately from the 32-byte PSW buffer, so the driver is told how
        /// many of those bytes to use.
        /// </summary>
        public uint SetKeyPsw(ref PSW psw, uint length)
        {
            switch (type)
            {
                case TokenType.iKey: return FDT_TokenCall.ikSetKeyPsw(ref psw, length);
                case TokenType.TouchMemory: return FDT_TokenCall.tmSetKeyPsw(ref psw, length);
                case TokenType.Mem: return FDT_TokenCall.memSetKeyPsw(ref psw, length);
                default: return FDT_TokenCall.etSetKeyPsw(ref psw, length);
            }
        }

        /// <summary>
        /// isRetry is passed to the driver unchanged.
        /// </summary>
        public uint GetKeyPsw(ref PSW psw, bool isRetry)
        {
            switch (type)
            {
                case TokenType.iKey: return FDT_TokenCall.ikGetKeyPsw(ref psw, isRetry);
                case TokenType.TouchMemory: return FDT_TokenCall.tmGetKeyPsw(ref psw, isRetry);
                case TokenType.Mem: return FDT_TokenCall.memGetKeyPsw(ref psw, isRetry);
                default: return FDT_TokenCall.etGetKeyPsw(ref psw, isRetry);
            }
        }

        // Строка ASCII до первого нуля
        internal static string BytesToStr(byte[] b)
        {
            if (b == null) return string.Empty;
            // Text stops at the first zero byte, e.g. {0x31,0x32,0,0x33} gives "12"; with no zero
            // byte the whole array is decoded.
            int n = Array.IndexOf(b, (byte)0);
            return Encoding.ASCII.GetString(b, 0, n < 0 ? b.Length : n);
        }

        internal static bool IsNonZero(byte[] b)
        {
            // Null gives false; a single nonzero byte anywhere gives true.
            return b != null && Array.Exists(b, x => x != 0);
        }
    }
}
