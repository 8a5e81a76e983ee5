/*
 * Decides whether a PIN may be stored. It needs at least four characters, all ASCII digits, not
 * all the same, and it must not be the four-digit run counting up or down from its first digit.
 * The first failing check returns false; PinService.SaveCredentials calls IsValid before storing.
 */
using System.Linq;
using System.Text.RegularExpressions;

namespace Elnono.MemberPortal.Core.Models
{
    public class PinValidator
    {
        public static bool IsValid(string pin)
        {
            if (string.IsNullOrWhiteSpace(pin))
            {
                return false;
            }

            if (pin.Length < 4)
            {
                return false;
            }

            if (!ContainsOnlyNumbers(pin))
            {
                return false;
            }

            if (HasOnlySameNumber(pin))
            {
                return false;
            }

            if (HasOnlyIncrementingNumbers(pin))
            {
                return false;
            }

            return !HasOnlyDecrementingNumbers(pin);
        }

        /// <summary>
        /// Builds four digits counting up from the first one and wraps 9 to 0 with %10, so a first
        /// digit of 7 gives "7890". A first digit of 8 or 9 returns false at once. The built string
        /// always has four digits, so only a four-digit PIN can equal it.
        /// </summary>
        private static bool HasOnlyIncrementingNumbers(string pin)
        {
            var first = pin.Substring(0, 1);
            var number = int.Parse(first);

            if (number > 7)
            {
                return false;
            }

            var testpin = number.ToString();
            for (var i = 1; i < 4; i++)
            {
                var nextNumber = (number + i)%10;
                testpin += nextNumber;
            }

            return testpin.Equals(pin);
        }

        private static bool HasOnlyDecrementingNumbers(string pin)
        {
            var first = pin.Substring(0, 1);
            var number = int.Parse(first);

            // First digits 0 to 2 are skipped, so "3210" is the lowest run tested. With number at
            // least 3, number - i never drops below 0.
            if (number < 3)
            {
                return false;
            }

            var testpin = number.ToString();
            for (var i = 1; i < 4; i++)
            {
                var nextNumber = (number - i)%10;
                testpin += nextNumber;
            }

            return testpin.Equals(pin);
        }

        private static bool HasOnlySameNumber(string pin)
        {
            var pinarray = pin.ToCharArray();
            return !pinarray.Any(pinchar => !pinchar.Equals(pinarray.First()));
        }

        private static bool ContainsOnlyNumbers(string pin)
        {
            const string strRegex = @"^[0-9]+\z";
            var regex = new Regex(strRegex);

            var result = regex.Match(pin);
            return result.Success;
        }
    }
}
