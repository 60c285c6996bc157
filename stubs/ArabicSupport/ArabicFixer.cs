// Stand-in for the "Arabic Support for Unity" plugin: ArabicFixer.Fix turns Arabic text in reading
// order into what a left-to-right text renderer has to draw: each letter in its joined presentation
// form (isolated, final, initial or medial) and the characters in reversed order.
namespace ArabicSupport
{
    public static class ArabicFixer
    {
        // Isolated presentation form of the letters U+0621..U+064A (0: not shaped); the final,
        // initial and medial forms follow it.
        static readonly int[] s_forms = {
            0, 0xFE81, 0xFE83, 0xFE85, 0xFE87, 0xFE89, 0xFE8D, 0xFE8F, 0xFE93, 0xFE95, 0xFE99, 0xFE9D, 0xFEA1,
            0xFEA5, 0xFEA9, 0xFEAB, 0xFEAD, 0xFEAF, 0xFEB1, 0xFEB5, 0xFEB9, 0xFEBD, 0xFEC1, 0xFEC5, 0xFEC9, 0xFECD,
            0, 0, 0, 0, 0, 0,
            0xFED1, 0xFED5, 0xFED9, 0xFEDD, 0xFEE1, 0xFEE5, 0xFEE9, 0xFEED, 0xFEEF, 0xFEF1 };
        // Letters that also join the letter after them.
        const string DualJoining = "\u0626\u0628\u062A\u062B\u062C\u062D\u062E\u0633\u0634\u0635\u0636\u0637\u0638\u0639\u063A\u0641\u0642\u0643\u0644\u0645\u0646\u0647\u064A";

        static int Form(char c)
        {
            int i = c - 0x0621;
            return i >= 0 && i < s_forms.Length ? s_forms[i] : 0;
        }

        static bool JoinsNext(char c)
        {
            return DualJoining.IndexOf(c) >= 0;
        }

        public static string Fix(string str)
        {
            char[] res = new char[str.Length];
            for (int i = 0; i < str.Length; i++)
            {
                char c = str[i];
                int form = Form(c);
                if (form != 0)
                {
                    bool prev = i > 0 && JoinsNext(str[i - 1]);
                    bool next = i + 1 < str.Length && JoinsNext(c) && Form(str[i + 1]) != 0;
                    c = (char)(form + (prev ? (next ? 3 : 1) : (next ? 2 : 0)));
                }
                res[str.Length - 1 - i] = c;
            }
            return new string(res);
        }
    }
}
