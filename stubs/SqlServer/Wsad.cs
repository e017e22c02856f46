// Part of the SQL Server stand-in: runs one T-SQL batch on SQLite and writes its results as TDS
// tokens. It handles IF [NOT] EXISTS (...) ... [ELSE ...], BEGIN ... END, statements with or
// without ';' between them, TOP n, string '+', sysobjects and INFORMATION_SCHEMA.TABLES.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Microsoft.Data.Sqlite;

namespace SqlServer
{
    class Wsad
    {
        public static readonly byte[] Kolacja = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

        private readonly SqliteConnection m_Baza;
        private readonly BinaryWriter m_W;
        private readonly bool m_Procedura;
        private List<string> m_Tokeny;
        private List<KeyValuePair<string, object>> m_Parametry;
        private int m_Poz;

        public Wsad(SqliteConnection baza, BinaryWriter w, bool procedura)
        {
            m_Baza = baza;
            m_W = w;
            m_Procedura = procedura;
        }

        public void Wykonaj(string sql, List<KeyValuePair<string, object>> parametry)
        {
            m_Tokeny = Tokeny(sql);
            m_Parametry = parametry;
            m_Poz = 0;
            try
            {
                while (m_Poz < m_Tokeny.Count)
                    Instrukcja(true);
                Zakoncz(0);
            }
            catch (Exception ex)
            {
                // Every failure is reported as error 50000 with SQLite's own message, where SQL
                // Server gives its own error number and text for each kind of error.
                Blad(m_W, 50000, ex.Message);
                Zakoncz(2);
            }
        }

        private void Zakoncz(ushort status)
        {
            if (m_Procedura)
            {
                m_W.Write((byte)0x79);      // RETURNSTATUS
                m_W.Write(status == 0 ? 0 : 1);
            }
            Done(m_W, (byte)(m_Procedura ? 0xFE : 0xFD), status, 0);
        }

        private static List<string> Tokeny(string sql)
        {
            List<string> tokeny = new List<string>();
            for (int i = 0, j; i < sql.Length; i = j)
            {
                char c = sql[i];
                j = i + 1;
                if (char.IsWhiteSpace(c))
                    continue;
                if (c == '-' && j < sql.Length && sql[j] == '-')
                {
                    while (j < sql.Length && sql[j] != '\n')
                        j++;
                    continue;
                }
                if (c == '\'')      // a string, '' inside it standing for '
                {
                    while (j < sql.Length && (sql[j] != '\'' || (j + 1 < sql.Length && sql[j + 1] == '\'')))
                        j += sql[j] == '\'' ? 2 : 1;
                    j++;
                }
                else if (c == '[')
                    j = sql.IndexOf(']', i) + 1;
                else if (char.IsLetterOrDigit(c) || c == '_' || c == '@' || c == '#')
                    while (j < sql.Length && (char.IsLetterOrDigit(sql[j]) || "_@#$.".IndexOf(sql[j]) >= 0))
                        j++;
                else if (j < sql.Length && "<>!|".IndexOf(c) >= 0 && "=>|".IndexOf(sql[j]) >= 0)
                    j++;
                tokeny.Add(sql.Substring(i, j - i));
            }
            return tokeny;
        }

        private bool Jest(string slowo)
        {
            return m_Poz < m_Tokeny.Count && m_Tokeny[m_Poz].Equals(slowo, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Reads one statement from m_Poz on and runs it when wykonaj is set.
        /// </summary>
        private void Instrukcja(bool wykonaj)
        {
            if (Jest("IF"))
            {
                int od = ++m_Poz;
                // The condition is [NOT] EXISTS up to the bracket that closes its subquery.
                while (m_Tokeny[m_Poz] != "(")
                    m_Poz++;
                int nawias = 0;
                do
                    nawias += m_Tokeny[m_Poz] == "(" ? 1 : m_Tokeny[m_Poz] == ")" ? -1 : 0;
                while (++m_Poz < m_Tokeny.Count && nawias > 0);
                bool warunek = wykonaj && Convert.ToInt64(Polecenie("SELECT CASE WHEN " + Przetlumacz(od, m_Poz) + " THEN 1 ELSE 0 END").ExecuteScalar()) == 1;
                Instrukcja(wykonaj && warunek);
                if (Jest("ELSE"))
                {
                    m_Poz++;
                    Instrukcja(wykonaj && !warunek);
                }
            }
            else if (Jest("BEGIN"))
            {
                m_Poz++;
                while (!Jest("END"))
                    Instrukcja(wykonaj);
                m_Poz++;
            }
            else if (Jest(";"))
                m_Poz++;
            else
            {
                // A statement ends at ';' or where the next one starts without it; CASE ... END
                // and brackets are inside it.
                int od = m_Poz, nawias = 0, przypadek = 0;
                for (; m_Poz < m_Tokeny.Count; m_Poz++)
                {
                    string t = m_Tokeny[m_Poz].ToUpperInvariant();
                    if (t == "(")
                        nawias++;
                    else if (t == ")")
                        nawias--;
                    else if (t == "CASE")
                        przypadek++;
                    else if (t == "END" && przypadek > 0)
                        przypadek--;
                    else if (nawias == 0 && przypadek == 0 && (t == ";" || t == "IF" || t == "ELSE" || t == "END" || t == "BEGIN"))
                        break;
                }
                if (wykonaj)
                    Uruchom(Polecenie(Przetlumacz(od, m_Poz)));
                if (Jest(";"))
                    m_Poz++;
            }
        }

        private string Przetlumacz(int od, int @do)
        {
            StringBuilder sb = new StringBuilder();
            string limit = "";
            for (int i = od; i < @do; i++)
            {
                string t = m_Tokeny[i];
                if (t.Equals("TOP", StringComparison.OrdinalIgnoreCase) && m_Tokeny[i - 1].Equals("SELECT", StringComparison.OrdinalIgnoreCase))
                {
                    limit = " LIMIT " + m_Tokeny[++i];
                    continue;
                }
                if (t == "+" && (m_Tokeny[i - 1].StartsWith("'") || m_Tokeny[i + 1].StartsWith("'")))
                    t = "||";
                else if (t.Equals("INFORMATION_SCHEMA.TABLES", StringComparison.OrdinalIgnoreCase))
                    t = "INFORMATION_SCHEMA_TABLES";
                sb.Append(t).Append(' ');
            }
            return sb + limit;
        }

        private SqliteCommand Polecenie(string sql)
        {
            SqliteCommand cmd = m_Baza.CreateCommand();
            cmd.CommandText = sql;
            foreach (KeyValuePair<string, object> p in m_Parametry)
            {
                object wartosc = p.Value;
                if (wartosc is decimal)
                    wartosc = (double)(decimal)wartosc;
                else if (wartosc is bool)
                    wartosc = (bool)wartosc ? 1 : 0;
                cmd.Parameters.AddWithValue(p.Key, wartosc);
            }
            return cmd;
        }

        /// <summary>
        /// Column types: 'i' int, 'l' bigint, 'd' decimal(19,2), 't' datetime, 'f' float, 'x' bit,
        /// 's' nvarchar; from the declared type of a table's column, else from the values.
        /// </summary>
        private void Uruchom(SqliteCommand cmd)
        {
            using (SqliteDataReader r = cmd.ExecuteReader())
            {
                if (r.FieldCount == 0)
                {
                    Done(m_W, (byte)(m_Procedura ? 0xFF : 0xFD), (ushort)(r.RecordsAffected >= 0 ? 0x11 : 1), Math.Max(0, r.RecordsAffected));
                    return;
                }

                int n = r.FieldCount;
                List<object[]> wiersze = new List<object[]>();
                while (r.Read())
                {
                    object[] wiersz = new object[n];
                    r.GetValues(wiersz);
                    wiersze.Add(wiersz);
                }

                char[] typy = new char[n];
                m_W.Write((byte)0x81);      // COLMETADATA
                m_W.Write((ushort)n);
                for (int k = 0; k < n; k++)
                {
                    string dekl = (r.GetDataTypeName(k) ?? "").ToLowerInvariant();
                    typy[k] = dekl == "bigint" ? 'l' : dekl.Contains("int") ? 'i' : dekl.Contains("dec") || dekl.Contains("num") || dekl.Contains("money") ? 'd'
                        : dekl.Contains("date") ? 't' : dekl == "bit" ? 'x' : dekl.Contains("char") || dekl.Contains("text") ? 's' : dekl == "real" || dekl == "float" ? 'f' : '?';
                    if (typy[k] == '?')
                    {
                        // An expression: its first value tells, text when there is none.
                        object wartosc = wiersze.Select(w => w[k]).FirstOrDefault(v => v != DBNull.Value);
                        typy[k] = wartosc is double ? 'f' : !(wartosc is long) ? 's'
                            : wiersze.Any(w => w[k] is long && (long)w[k] != (int)(long)w[k]) ? 'l' : 'i';
                    }
                    m_W.Write(0);       // user type
                    m_W.Write((ushort)1);       // nullable
                    switch (typy[k])
                    {
                        case 'i': m_W.Write(new byte[] { 0x26, 4 }); break;
                        case 'l': m_W.Write(new byte[] { 0x26, 8 }); break;
                        // Every decimal, numeric or money column is sent as decimal(19,2), and its
                        // values are rounded to two places when written, whatever precision and
                        // scale the column declares; SQL Server keeps the declared ones.
                        case 'd': m_W.Write(new byte[] { 0x6A, 9, 19, 2 }); break;
                        case 't': m_W.Write(new byte[] { 0x6F, 8 }); break;
                        case 'f': m_W.Write(new byte[] { 0x6D, 8 }); break;
                        case 'x': m_W.Write(new byte[] { 0x68, 1 }); break;
                        default:
                            m_W.Write((byte)0xE7);
                            // Text columns are always described as nvarchar(4000) and their values
                            // are cut to 4000 characters, whereas SQL Server sends an
                            // nvarchar(max) column as such and returns its values in full.
                            m_W.Write((ushort)8000);
                            m_W.Write(Kolacja);
                            break;
                    }
                    m_W.Write(Tekst(r.GetName(k)));
                }

                foreach (object[] wiersz in wiersze)
                {
                    m_W.Write((byte)0xD1);      // ROW
                    for (int k = 0; k < n; k++)
                        Wartosc(typy[k], wiersz[k]);
                }
                Done(m_W, (byte)(m_Procedura ? 0xFF : 0xFD), 0x11, wiersze.Count);
            }
        }

        private void Wartosc(char typ, object v)
        {
            if (v == DBNull.Value)
            {
                if (typ == 's')
                    m_W.Write((ushort)0xFFFF);
                else
                    m_W.Write((byte)0);
                return;
            }
            CultureInfo ci = CultureInfo.InvariantCulture;
            switch (typ)
            {
                case 'i':
                    m_W.Write((byte)4);
                    m_W.Write(Convert.ToInt32(v, ci));
                    break;
                case 'l':
                    m_W.Write((byte)8);
                    m_W.Write(Convert.ToInt64(v, ci));
                    break;
                case 'f':
                    m_W.Write((byte)8);
                    m_W.Write(Convert.ToDouble(v, ci));
                    break;
                case 'x':
                    m_W.Write((byte)1);
                    m_W.Write((byte)(Convert.ToInt64(v, ci) != 0 ? 1 : 0));
                    break;
                case 'd':
                    decimal d = Math.Round(Convert.ToDecimal(v, ci), 2);
                    m_W.Write((byte)9);
                    m_W.Write((byte)(d < 0 ? 0 : 1));
                    m_W.Write((ulong)(Math.Abs(d) * 100));
                    break;
                case 't':
                    DateTime t = v is string ? DateTime.Parse((string)v, ci) : Convert.ToDateTime(v, ci);
                    m_W.Write((byte)8);
                    m_W.Write((t.Date - new DateTime(1900, 1, 1)).Days);
                    m_W.Write((uint)Math.Round(t.TimeOfDay.Ticks * 3 / 100000.0));
                    break;
                default:
                    string s = Convert.ToString(v, ci);
                    s = s.Substring(0, Math.Min(s.Length, 4000));
                    m_W.Write((ushort)(s.Length * 2));
                    m_W.Write(Encoding.Unicode.GetBytes(s));
                    break;
            }
        }

        /// <summary>
        /// DONE (0xFD), DONEPROC (0xFE) or DONEINPROC (0xFF); status 0x10 says the count is set,
        /// 0x01 that more follows, 0x02 an error.
        /// </summary>
        public static void Done(BinaryWriter w, byte token, ushort status, long liczba)
        {
            w.Write(token);
            w.Write(status);
            w.Write((ushort)0);
            w.Write(liczba);
        }

        /// <summary>
        /// B_VARCHAR: the length in characters, then UTF-16.
        /// </summary>
        public static byte[] Tekst(string s)
        {
            byte[] b = new byte[1 + s.Length * 2];
            b[0] = (byte)s.Length;
            Encoding.Unicode.GetBytes(s, 0, s.Length, b, 1);
            return b;
        }

        public static void Blad(BinaryWriter w, int numer, string komunikat)
        {
            byte[] serwer = Tekst("SqlServer");
            w.Write((byte)0xAA);
            w.Write((ushort)(4 + 1 + 1 + 2 + komunikat.Length * 2 + serwer.Length + 1 + 4));
            w.Write(numer);
            w.Write((byte)1);       // state
            w.Write((byte)16);      // class: an error that the client raises
            w.Write((ushort)komunikat.Length);
            w.Write(Encoding.Unicode.GetBytes(komunikat));
            w.Write(serwer);
            w.Write((byte)0);
            // The line number is always 1 and the server name is fixed, where SQL Server reports
            // its own name and the line of the batch that failed.
            w.Write(1);
        }
    }
}
