// Stand-in for Microsoft SQL Server, which can't be had here: a small TDS server on 127.0.0.1 that
// hands the T-SQL of the collective-documents program and of the Sfera stand-in on to SQLite,
// one database file (NAME.db) per database name, and refuses a login to a database it doesn't
// have. Any login and password are accepted.
// Settings: --port N (1433), --data FOLDER (data), --create NAME=SCRIPT (creates the database
// NAME from a SQLite script when it is missing; may be given more than once).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Microsoft.Data.Sqlite;

namespace SqlServer
{
    class Program
    {
        static void Main(string[] args)
        {
            int port = 1433;
            string folder = "data";
            List<string[]> bazy = new List<string[]>();
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--port")
                    port = int.Parse(args[i + 1]);
                else if (args[i] == "--data")
                    folder = args[i + 1];
                else if (args[i] == "--create")
                    bazy.Add(args[i + 1].Split('=', 2));
                else
                    throw new ArgumentException("Nieznane ustawienie: " + args[i]);
            }

            Directory.CreateDirectory(folder);
            foreach (string[] baza in bazy)
            {
                string plik = Path.Combine(folder, baza[0] + ".db");
                if (File.Exists(plik))
                    continue;
                using (SqliteConnection conn = new SqliteConnection("Data Source=" + plik))
                {
                    conn.Open();
                    SqliteCommand cmd = conn.CreateCommand();
                    cmd.CommandText = File.ReadAllText(baza[1]);
                    cmd.ExecuteNonQuery();
                }
            }

            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("SQL Server stand-in on 127.0.0.1:" + port + ", databases in " + Path.GetFullPath(folder));
            while (true)
            {
                TcpClient klient = listener.AcceptTcpClient();
                new Thread(() => new Sesja(klient, folder).Obsluz()) { IsBackground = true }.Start();
            }
        }
    }

    /// <summary>
    /// One client connection: TDS messages in, token streams out.
    /// </summary>
    class Sesja
    {
        private readonly TcpClient m_Klient;
        private readonly NetworkStream m_Strumien;
        private readonly string m_Folder;
        private SqliteConnection m_Baza;

        public Sesja(TcpClient klient, string folder)
        {
            m_Klient = klient;
            m_Strumien = klient.GetStream();
            m_Folder = folder;
        }

        public void Obsluz()
        {
            try
            {
                byte typ;
                byte[] dane;
                while ((dane = CzytajKomunikat(out typ)) != null)
                {
                    MemoryStream ms = new MemoryStream();
                    BinaryWriter w = new BinaryWriter(ms, Encoding.Unicode);
                    switch (typ)
                    {
                        case 0x12:      // PRELOGIN: version, encryption not supported, instance, MARS
                            w.Write(new byte[] { 0, 0, 21, 0, 6, 1, 0, 27, 0, 1, 2, 0, 28, 0, 1, 4, 0, 29, 0, 1, 0xFF,
                                                 15, 0, 0x07, 0xD0, 0, 0, 2, 0, 0 });
                            break;
                        case 0x10:      // LOGIN7
                            Zaloguj(dane, w);
                            break;
                        case 0x01:      // SQL batch, after ALL_HEADERS
                            int naglowki = BitConverter.ToInt32(dane, 0);
                            new Wsad(m_Baza, w, false).Wykonaj(Encoding.Unicode.GetString(dane, naglowki, dane.Length - naglowki), new List<KeyValuePair<string, object>>());
                            break;
                        case 0x03:      // RPC
                            WywolajProcedure(dane, w);
                            break;
                        case 0x06:      // attention
                            Wsad.Done(w, 0xFD, 0x20, 0);
                            break;
                        default:
                            throw new NotSupportedException("Komunikat TDS typu " + typ);
                    }
                    Wyslij(ms.ToArray());
                    if (typ == 0x10 && m_Baza == null)
                        break;
                }
            }
            catch (Exception ex)
            {
                if (!(ex is IOException))
                    Console.WriteLine(ex);
            }
            finally
            {
                if (m_Baza != null)
                    m_Baza.Dispose();
                m_Klient.Close();
            }
        }

        private byte[] CzytajKomunikat(out byte typ)
        {
            MemoryStream ms = new MemoryStream();
            byte[] naglowek = new byte[8];
            do
            {
                if (!Czytaj(naglowek))
                {
                    typ = 0;
                    return null;
                }
                byte[] pakiet = new byte[(naglowek[2] << 8 | naglowek[3]) - 8];
                if (!Czytaj(pakiet))
                {
                    typ = 0;
                    return null;
                }
                ms.Write(pakiet, 0, pakiet.Length);
            }
            while ((naglowek[1] & 1) == 0);     // end of message
            typ = naglowek[0];
            return ms.ToArray();
        }

        private bool Czytaj(byte[] bufor)
        {
            for (int n = 0, r; n < bufor.Length; n += r)
                if ((r = m_Strumien.Read(bufor, n, bufor.Length - n)) == 0)
                    return false;
            return true;
        }

        /// <summary>
        /// Sends a tabular result in packets of at most 4096 bytes, the size agreed at login.
        /// </summary>
        private void Wyslij(byte[] dane)
        {
            int poz = 0;
            byte nr = 1;
            do
            {
                int n = Math.Min(4088, dane.Length - poz);
                byte[] pakiet = new byte[n + 8];
                pakiet[0] = 4;
                pakiet[1] = (byte)(poz + n == dane.Length ? 1 : 0);
                pakiet[2] = (byte)((n + 8) >> 8);
                pakiet[3] = (byte)(n + 8);
                pakiet[6] = nr++;
                Buffer.BlockCopy(dane, poz, pakiet, 8, n);
                m_Strumien.Write(pakiet, 0, pakiet.Length);
                poz += n;
            }
            while (poz < dane.Length);
        }

        private void Zaloguj(byte[] dane, BinaryWriter w)
        {
            string baza = Encoding.Unicode.GetString(dane, BitConverter.ToUInt16(dane, 68), BitConverter.ToUInt16(dane, 70) * 2);
            string plik = Path.Combine(m_Folder, baza + ".db");
            // An empty name or a database without a file is refused here, while SQL Server, given
            // no database name, opens the login's default database.
            if (baza == "" || !File.Exists(plik))
            {
                Wsad.Blad(w, 4060, "Cannot open database \"" + baza + "\" requested by the login. The login failed.");
                Wsad.Done(w, 0xFD, 2, 0);
                return;
            }

            m_Baza = new SqliteConnection("Data Source=" + plik);
            m_Baza.Open();
            // Text sorts as under SQL Server's default collation: case-insensitive, '_' before letters.
            m_Baza.CreateCollation("BINARY", (a, b) => string.Compare(a, b, CultureInfo.InvariantCulture, CompareOptions.IgnoreCase));
            // The system catalogue that the program's T-SQL asks for, as views of SQLite's own.
            SqliteCommand cmd = m_Baza.CreateCommand();
            cmd.CommandText = "CREATE TEMP VIEW IF NOT EXISTS sysobjects AS SELECT name, type FROM main.sqlite_master; " +
                "CREATE TEMP VIEW IF NOT EXISTS INFORMATION_SCHEMA_TABLES AS SELECT name AS TABLE_NAME, 'BASE TABLE' AS TABLE_TYPE FROM main.sqlite_master WHERE type = 'table';";
            cmd.ExecuteNonQuery();

            ZmianaSrodowiska(w, 1, Wsad.Tekst(baza), Wsad.Tekst("master"));
            w.Write((byte)0xE3);
            w.Write((ushort)8);
            w.Write(new byte[] { 7, 5 });
            w.Write(Wsad.Kolacja);
            w.Write((byte)0);
            // The packet size is reported as 4096 whatever the client asked for in LOGIN7, whereas
            // SQL Server uses the size the client requests, within its limits.
            ZmianaSrodowiska(w, 4, Wsad.Tekst("4096"), Wsad.Tekst("4096"));
            byte[] nazwa = Wsad.Tekst("SQL Server stand-in");
            w.Write((byte)0xAD);        // LOGINACK, TDS 7.4
            w.Write((ushort)(9 + nazwa.Length));
            w.Write(new byte[] { 1, 0x74, 0, 0, 4 });
            w.Write(nazwa);
            w.Write(new byte[] { 15, 0, 0, 0 });
            Wsad.Done(w, 0xFD, 0, 0);
        }

        private static void ZmianaSrodowiska(BinaryWriter w, byte typ, byte[] nowa, byte[] stara)
        {
            w.Write((byte)0xE3);
            w.Write((ushort)(1 + nowa.Length + stara.Length));
            w.Write(typ);
            w.Write(nowa);
            w.Write(stara);
        }

        /// <summary>
        /// Commands with parameters come as RPC of sp_executesql: the statement, the declarations,
        /// then each parameter's value.
        /// </summary>
        private void WywolajProcedure(byte[] d, BinaryWriter w)
        {
            int p = BitConverter.ToInt32(d, 0);
            ushort dl = BitConverter.ToUInt16(d, p);
            p += 2;
            string procedura = dl == 0xFFFF ? "#" + BitConverter.ToUInt16(d, p) : Encoding.Unicode.GetString(d, p, dl * 2);
            p += dl == 0xFFFF ? 2 : dl * 2;
            p += 2;     // option flags
            List<KeyValuePair<string, object>> parametry = new List<KeyValuePair<string, object>>();
            while (p < d.Length)
            {
                string nazwa = Encoding.Unicode.GetString(d, p + 1, d[p] * 2);
                // The status flags are skipped and no RETURNVALUE token is ever written, so output
                // parameters never come back, unlike SQL Server, which returns their values after
                // the call.
                p += 1 + d[p] * 2 + 1;      // name, status flags
                parametry.Add(new KeyValuePair<string, object>(nazwa, CzytajWartosc(d, ref p)));
            }

            Wsad wsad = new Wsad(m_Baza, w, true);
            // Only sp_executesql is run, and the parameter declarations, its second parameter, are
            // dropped, so SQLite takes each value's type as sent rather than as declared; other
            // system procedures that SQL Server has, such as sp_prepare, get error 2812 here.
            if (procedura == "#10" || procedura.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
                wsad.Wykonaj((string)parametry[0].Value, parametry.GetRange(Math.Min(2, parametry.Count), Math.Max(0, parametry.Count - 2)));
            else
            {
                Wsad.Blad(w, 2812, "Could not find stored procedure '" + procedura + "'.");
                Wsad.Done(w, 0xFE, 2, 0);
            }
        }

        private static object CzytajWartosc(byte[] d, ref int p)
        {
            byte typ = d[p++];
            if (typ == 0xE7 || typ == 0xEF || typ == 0xA7 || typ == 0xAF)      // (N)VARCHAR, (N)CHAR
            {
                ushort max = BitConverter.ToUInt16(d, p);
                p += 7;     // max length, collation
                Encoding kodowanie = typ == 0xE7 || typ == 0xEF ? Encoding.Unicode : Encoding.Latin1;
                if (max == 0xFFFF)      // PLP: total length, then chunks up to a zero one
                {
                    bool pusty = BitConverter.ToUInt64(d, p) == ulong.MaxValue;
                    p += 8;
                    MemoryStream ms = new MemoryStream();
                    for (int n; !pusty && (n = BitConverter.ToInt32(d, p)) != 0; p += n)
                        ms.Write(d, p += 4, n);
                    p += pusty ? 0 : 4;
                    return pusty ? DBNull.Value : kodowanie.GetString(ms.ToArray());
                }
                ushort dl = BitConverter.ToUInt16(d, p);
                p += 2;
                if (dl == 0xFFFF)
                    return DBNull.Value;
                p += dl;
                return kodowanie.GetString(d, p - dl, dl);
            }

            p++;        // max length
            byte skala = 0;
            if (typ == 0x6A || typ == 0x6C)     // precision, scale
                skala = d[(p += 2) - 1];
            int len = d[p++];
            if (len == 0)
                return DBNull.Value;
            int i = p;
            p += len;
            switch (typ)
            {
                case 0x26:      // INTN
                    return len == 1 ? d[i] : len == 2 ? BitConverter.ToInt16(d, i) : len == 4 ? BitConverter.ToInt32(d, i) : (object)BitConverter.ToInt64(d, i);
                case 0x68:      // BITN
                    return d[i] != 0;
                case 0x6D:      // FLTN
                    return len == 4 ? BitConverter.ToSingle(d, i) : BitConverter.ToDouble(d, i);
                case 0x6A:
                case 0x6C:      // DECIMALN, NUMERICN: sign, then the magnitude
                    return new decimal(BitConverter.ToInt32(d, i + 1), len > 5 ? BitConverter.ToInt32(d, i + 5) : 0,
                        len > 9 ? BitConverter.ToInt32(d, i + 9) : 0, d[i] == 0, skala);
                case 0x6F:      // DATETIMN: days since 1900, then 1/300 s (or days and minutes)
                    if (len == 4)
                        return new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(d, i)).AddMinutes(BitConverter.ToUInt16(d, i + 2));
                    return new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(d, i)).AddTicks((long)Math.Round(BitConverter.ToUInt32(d, i + 4) * 100000.0 / 3));
                default:
                    throw new NotSupportedException("Parametr typu TDS " + typ);
            }
        }
    }
}
