/*
 * Static numeric helpers: parity tests, digit and ASCII range checks, tolerance-based double
 * comparison, and a mod-10 check digit over a string of digits.
 */
using System;

namespace EvteNix
{
    static class MyMath
    {
        private const double dblTinyValue = 0.000000001;  // Determined how small is too small
        static public bool IsEven(int a)
        {
            return a % 2 == 0;
        }
        static public bool IsOdd(int a)
        {
            // Testing != 0 keeps negative odd numbers odd, since -3 % 2 is -1.
            return a % 2 != 0;
        }
        static public int ToDigit(char a)
        {
            if (a < '0' || a > '9') throw new ArgumentException("Not Implemented yet");
            return a - '0';
        }
        static public bool IsAscii128(int a)
        {
            return a >= 0 && a < 128;
        }
        static public bool IsCharValid(int a, string b)
        {
            return b.Contains(((char)a).ToString());
        }
        static public bool IsEqualTo(double a, double b)
        {
            return Math.Abs(a - b) < dblTinyValue;
        }
        static public bool AreEqual(double a, double b)
        {
            return Math.Abs(a - b) < dblTinyValue;
        }
        static public bool EqualsZero(double a)
        {
            return Math.Abs(a) < dblTinyValue;
        }
        static public string Mod10(string a)
        {
            if (string.IsNullOrEmpty(a)) return "";
            int n = a.Length;
            int s = 0;
            // Weights run from the rightmost digit as 3, 1, 3, and so on; the sum is kept mod 10
            // and the result is (10 - s) mod 10, so "12" gives 2×3 + 1 = 7 and check digit 3. Any
            // non-digit returns "".
            for (int i = n - 1; i >= 0; i--)
            {
                int b = a[i] - '0';
                if (b < 0 || b > 9) return "";
                if ((n - i) % 2 == 0)
                    s += b;
                else
                    s += 3 * b;
                s %= 10;
            }
            int d = 10 - s;
            if (d == 10) d = 0;
            return d.ToString();
        }
    }
}
