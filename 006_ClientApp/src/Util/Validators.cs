/*
 * Static checks for entered settings. Each method returns silently on an acceptable value and
 * otherwise throws InvalidDataException quoting the value.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace ZenroTo.Common.ControlSnapIn.Util
{
    public class Validators
    {
        private const String RegexPatternIPv4 = @"^(([0-1]?[0-9]{1,2}\.)|(2[0-4][0-9]\.)|(25[0-5]\.)){3}(([0-1]?[0-9]{1,2})|(2[0-4][0-9])|(25[0-5]))$";
        /// <summary>
        /// Exactly RSTN plus two digits: RSTN07 passes, while RSTN7 and rstn07 fail.
        /// </summary>
        private const String RegexPatternRemoteStationID = @"^(RSTN([0-9]{2}))$";

        public static void ValidateInterval(int value, int low, int high)
        {
            // Both bounds are inclusive: with low 1 and high 5, the value 5 passes and 6 throws.
            if ((value < low) || (value > high))
                throw new InvalidDataException(String.Format("'{0}' находиться вне диапазона [{1} - {2}]", value, low, high));
        }

        public static void ValidateRemoteStationID(string id)
        {
            Regex reg = new Regex(RegexPatternRemoteStationID, RegexOptions.ExplicitCapture);
            // A null id makes Regex.Match throw ArgumentNullException rather than
            // InvalidDataException.
            Match m = reg.Match(id);

            if (m.Success == false)
                throw new InvalidDataException(String.Format("'{0}' находиться вне допустимого диапазона", id));
        }

        public static void ValidateIPv4(string ip)
        {
            Regex reg = new Regex(RegexPatternIPv4, RegexOptions.ExplicitCapture);
            Match m = reg.Match(ip);

            if (m.Success == false)
                throw new InvalidDataException(String.Format("'{0}' находиться вне диапазона [0.0.0.0 - 255.255.255.255]", ip));
        }

        // https://msdn.microsoft.com/en-us/library/system.io.path.getinvalidfilenamechars(v=vs.110).aspx
        public static void ValidateDirName(String directoryName)
        {
            // The message names only the first invalid character found; an empty name passes.
            foreach (var c in directoryName)
            {
                if (Path.GetInvalidFileNameChars().Contains(c))
                    throw new InvalidDataException(String.Format("Недопустимый символ '{0}' в '{1}'", c, directoryName));
            }
        }

        public static void ValidateLength(String value, int maxLength)
        {
            // A value exactly maxLength long passes.
            if (value.Length > maxLength)
                throw new InvalidDataException(String.Format("{0} превышает допустимую длинну в {1} символ(-а)", value, maxLength));
        }
    }
}
