// Small working replacement for ArabicSupport.ArabicFixer (own code, from the Unicode joining rules and the Presentation Forms-B layout).
using System.Text;

namespace ArabicSupport
{
    public static class ArabicFixer
    {
        // Joining type of U+0621..U+064A: N none, R joins the previous letter only, D both sides,
        // C tatweel (joins both sides, no forms), - no Presentation Forms-B forms (left as is, does not join).
        const string Tip = "NRRRRDRDRDDDDDRRRRDDDDDDDD-----CDDDDDDDRRD";
        static readonly int[] Osnova = new int[Tip.Length];

        static ArabicFixer()
        {
            // Forms-B lists the letters in order from U+FE80: isolated, final (R, D), initial, medial (D).
            int b = 0xFE80;
            for (int i = 0; i < Tip.Length; i++)
                if ("NRD".IndexOf(Tip[i]) >= 0) { Osnova[i] = b; b += Tip[i] == 'N' ? 1 : Tip[i] == 'R' ? 2 : 4; }
        }

        static char TipOd(char c)
        {
            if (c >= 0x0621 && c <= 0x064A) return Tip[c - 0x0621];
            if ((c >= 0x064B && c <= 0x065F) || c == 0x0670) return 'T';
            return 'N';
        }

        static bool Arapsko(char c)
        {
            return (c >= 0x0600 && c <= 0x06FF) || (c >= 0x0750 && c <= 0x077F) || (c >= 0xFB50 && c <= 0xFDFF) || (c >= 0xFE70 && c <= 0xFEFF);
        }

        static bool Ltr(char c) { return char.IsDigit(c) || (char.IsLetter(c) && !Arapsko(c)); }

        static int Alef(char c) { return c == 0x0622 ? 0 : c == 0x0623 ? 1 : c == 0x0625 ? 2 : c == 0x0627 ? 3 : -1; }

        public static string Fix(string tekst)
        {
            if (string.IsNullOrEmpty(tekst)) return tekst;
            bool ima = false;
            foreach (char c in tekst) if (Arapsko(c)) { ima = true; break; }
            if (!ima) return tekst;
            string[] redovi = tekst.Split('\n');
            for (int i = 0; i < redovi.Length; i++)
            {
                string red = redovi[i];
                bool cr = red.EndsWith("\r");
                if (cr) red = red.Substring(0, red.Length - 1);
                redovi[i] = Obrni(Spoji(red)) + (cr ? "\r" : "");
            }
            return string.Join("\n", redovi);
        }

        // Letters to their presentation forms by their neighbours (harakat are skipped).
        static string Spoji(string s)
        {
            StringBuilder sb = new StringBuilder(s.Length);
            char pre = ' ';
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i], t = TipOd(c);
                if (t == 'T') { sb.Append(c); continue; }
                int j = i + 1;
                while (j < s.Length && TipOd(s[j]) == 'T') j++;
                char sled = j < s.Length ? TipOd(s[j]) : 'N';
                bool nazad = (t == 'R' || t == 'D' || t == 'C') && (pre == 'D' || pre == 'C');
                bool napred = (t == 'D' || t == 'C') && (sled == 'R' || sled == 'D' || sled == 'C');
                pre = t;
                if (c == 0x0644 && j < s.Length && Alef(s[j]) >= 0)
                {
                    // lam + alef: one right-joining ligature; harakat between them stay after it.
                    sb.Append((char)(0xFEF5 + 2 * Alef(s[j]) + (nazad ? 1 : 0)));
                    sb.Append(s, i + 1, j - i - 1);
                    pre = 'R';
                    i = j;
                    continue;
                }
                int o = c >= 0x0621 && c <= 0x064A ? Osnova[c - 0x0621] : 0;
                if (o == 0) { sb.Append(c); continue; }
                sb.Append((char)(o + (nazad && napred ? 3 : napred ? 2 : nazad ? 1 : 0)));
            }
            return sb.ToString();
        }

        // Reverses for left-to-right display; runs of Latin letters/digits (with the spaces and
        // punctuation between them) keep their order, harakat stay after their letter; brackets are mirrored.
        static string Obrni(string s)
        {
            StringBuilder sb = new StringBuilder(s.Length);
            int i = s.Length;
            while (i > 0)
            {
                int kraj = i - 1;
                if (!Ltr(s[kraj]))
                {
                    // a letter and the harakat after it stay together, marks after their letter
                    int z = kraj;
                    while (z > 0 && TipOd(s[z]) == 'T') z--;
                    sb.Append(Ogledalo(s[z])).Append(s, z + 1, kraj - z);
                    i = z;
                    continue;
                }
                int p = kraj;
                while (p > 0)
                {
                    if (Ltr(s[p - 1])) { p--; continue; }
                    int k = p - 1;
                    while (k >= 0 && !Ltr(s[k]) && !Arapsko(s[k])) k--;
                    if (k >= 0 && Ltr(s[k])) p = k; else break;
                }
                sb.Append(s, p, kraj - p + 1);
                i = p;
            }
            return sb.ToString();
        }

        static char Ogledalo(char c)
        {
            const string par = "()[]{}<>";
            int k = par.IndexOf(c);
            return k < 0 ? c : par[k ^ 1];
        }
    }
}
