/*
 * Integration tests that run the program's settings, document-list, NIP-check and
 * document-generation code against the Demo, ObcaFirma and Generowanie databases on port 14330. A
 * small static helper builds connection strings and reads back single columns, which the tests use
 * to set up data and check what was written. Tests in the same class share a database, and several
 * of them change rows in it.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using Dokumenty_zbiorcze;
using InsERT;
using Xunit;

// The tests share konfiguracja.xml, so they run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// The databases that tests/run.sh creates from the demo script on the SQL Server stand-in.
    /// </summary>
    static class Baza
    {
        /// <summary>
        /// The database name is concatenated into the string as is, so the same server, login and
        /// options apply to every database.
        /// </summary>
        public static string Polaczenie(string baza)
        {
            return "Data Source=127.0.0.1,14330; Initial catalog=" + baza + "; user id=sa; password=x";
        }

        public static List<object> Kolumna(string baza, string sql, int parametr)
        {
            using (SqlConnection conn = new SqlConnection(Polaczenie(baza)))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand(sql, conn);
                cmd.Parameters.AddWithValue("@p", parametr);
                List<object> wynik = new List<object>();
                // The reader is disposed before the list is returned, while the connection is
                // still open.
                using (SqlDataReader r = cmd.ExecuteReader())
                    while (r.Read())
                        wynik.Add(r[0]);
                return wynik;
            }
        }
    }

    /// <summary>
    /// Round-trip tests for the file-based and the database-based settings.
    /// </summary>
    public class UstawieniaTesty
    {
        [Fact]
        public void PolaczenieZapisaneWracaPoPonownymOdczycie()
        {
            UstawieniaXML ustawienia = new UstawieniaXML();
            // The program's own settings file: it is put back as it was after the test.
            string plik = (string)typeof(UstawieniaXML).GetProperty("PlikKonfiguracja", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(ustawienia);
            // The file's text is copied before anything is changed, so the finally block can write
            // it back even when an assertion fails.
            string kopia = File.ReadAllText(plik);
            try
            {
                ustawienia.MsSqlServer.Serwer = "127.0.0.1,14330";
                ustawienia.MsSqlServer.BazaDanych = "Demo";
                ustawienia.MsSqlServer.Uzytkownik = "sa";
                ustawienia.MsSqlServer.Haslo = "tajne-sql";
                ustawienia.MsSqlServer.AutentykacjaWindows = true;
                ustawienia.Sfera.Uzytkownik = 2;
                ustawienia.Sfera.Haslo = "tajne-sfera";
                ustawienia.Zapisz();

                // A fresh instance reads the values back from the file instead of from the object
                // that saved them.
                UstawieniaXML odczytane = new UstawieniaXML();
                Assert.Equal("127.0.0.1,14330", odczytane.MsSqlServer.Serwer);
                Assert.Equal("Demo", odczytane.MsSqlServer.BazaDanych);
                Assert.Equal("sa", odczytane.MsSqlServer.Uzytkownik);
                Assert.Equal("tajne-sql", odczytane.MsSqlServer.Haslo);
                Assert.True(odczytane.MsSqlServer.AutentykacjaWindows);
                Assert.Equal(2, odczytane.Sfera.Uzytkownik);
                Assert.Equal("tajne-sfera", odczytane.Sfera.Haslo);

                // Both passwords read back correctly, yet neither appears as plain text in the
                // saved file.
                Assert.DoesNotContain("tajne", File.ReadAllText(plik));
            }
            finally
            {
                File.WriteAllText(plik, kopia);
            }
        }

        /// <summary>
        /// Saves twice with different MagazynId values and expects the second value back, so a
        /// second save must replace the stored value, not add a row that is ignored.
        /// </summary>
        [Fact]
        public void UstawieniaProgramuZapisaneWBazieWracaja()
        {
            UstawieniaSQL ustawienia = new UstawieniaSQL(Baza.Polaczenie("Demo"));
            ustawienia.MagazynId = 2;
            ustawienia.KategoriaId = 0;
            ustawienia.OkresId = 7;
            ustawienia.TypDokumentuZK = 3;
            ustawienia.TypDokumentuZD = 9;
            ustawienia.TypDokumentuPA = 5;
            ustawienia.Zapisz();
            ustawienia.MagazynId = 1;
            ustawienia.Zapisz();

            UstawieniaSQL odczytane = new UstawieniaSQL(Baza.Polaczenie("Demo"));
            odczytane.Wczytaj();
            Assert.Equal(new[] { 1, 0, 7, 3, 9, 5 }, new[] { odczytane.MagazynId, odczytane.KategoriaId, odczytane.OkresId,
                odczytane.TypDokumentuZK, odczytane.TypDokumentuZD, odczytane.TypDokumentuPA });
        }
    }

    /// <summary>
    /// Runs SprawdzNip against a database whose NIP matches and against one whose NIP was changed.
    /// </summary>
    public class ZabezpieczenieTesty
    {
        [Fact]
        public void NipSpozaListyJestOdrzucany()
        {
            Assert.True(new DokumentyZbiorcze(Baza.Polaczenie("Demo"), new DataSet(), new UstawieniaXML()).SprawdzNip());

            // Changes the NIP in ObcaFirma's address records of type 8. Kolumna returns nothing
            // here, but the update still runs before the second check.
            Baza.Kolumna("ObcaFirma", "update adr__ewid set adr_NIP = '526-025-02-74' where adr_TypAdresu = 8 and @p = 1", 1);
            Assert.False(new DokumentyZbiorcze(Baza.Polaczenie("ObcaFirma"), new DataSet(), new UstawieniaXML()).SprawdzNip());
        }
    }

    /// <summary>
    /// Each case fills one table ("ZK", "ZD" or "PA") for warehouse 1. It expects the exact dok_Id
    /// sequence, so both the filtering and the row order are checked.
    /// </summary>
    public class FiltryTesty
    {
        [Theory]
        [InlineData("ZK", -1, 1, 0, 0, new[] { 3, 2, 1 })]
        [InlineData("ZK", 0, 1, 0, 0, new[] { 2 })]
        [InlineData("ZK", 1, 1, 0, 0, new[] { 1 })]
        [InlineData("ZK", -1, 7, 0, 0, new[] { 2, 1 })]
        [InlineData("ZK", -1, 10, -25, -10, new[] { 3 })]
        [InlineData("ZD", -1, 1, 0, 0, new[] { 7, 6 })]
        [InlineData("ZD", 1, 8, 0, 0, new[] { 6 })]
        [InlineData("PA", -1, 1, 0, 0, new[] { 11, 10 })]
        [InlineData("PA", 0, 7, 0, 0, new[] { 11 })]
        public void ListaZawieraTylkoPasujaceDokumenty(string tabela, int kategoria, int okres, int od_dni, int do_dni, int[] oczekiwane)
        {
            DataSet ds = new DataSet();
            DokumentyZbiorcze dz = new DokumentyZbiorcze(Baza.Polaczenie("Demo"), ds, new UstawieniaXML());
            // The offsets are days from today. For example, -25 and -10 give a window from 25 days
            // ago to 10 days ago, which with okres 10 leaves only document 3.
            DateTime data_od = DateTime.Today.AddDays(od_dni), data_do = DateTime.Today.AddDays(do_dni);
            if (tabela == "ZK")
                dz.WypelnijZK(1, kategoria, okres, data_od, data_do);
            else if (tabela == "ZD")
                dz.WypelnijZD(1, kategoria, okres, data_od, data_do);
            else
                dz.WypelnijPA(1, kategoria, okres, data_od, data_do);

            // Assert.Equal on the sequences compares order as well as membership, so { 3, 2, 1 }
            // would fail if the list came back as { 1, 2, 3 }.
            Assert.Equal(oczekiwane, ds.Tables[tabela].Rows.Cast<System.Data.DataRow>().Select(r => (int)r["dok_Id"]));
        }
        [Fact]
        public void ListaPustaPrzyjmujePozniejDokumenty()
        {
            DataSet ds = new DataSet();
            DokumentyZbiorcze dz = new DokumentyZbiorcze(Baza.Polaczenie("Demo"), ds, new UstawieniaXML());
            // The first fill matches nothing, and the second fill on the same object and DataSet
            // must still add its rows to the "PA" table.
            dz.WypelnijPA(2, -1, 8, DateTime.Today, DateTime.Today);
            Assert.Empty(ds.Tables["PA"].Rows);

            dz.WypelnijPA(1, -1, 1, DateTime.Today, DateTime.Today);
            Assert.Equal(new[] { "I", "Z" }, ds.Tables["PA"].Rows.Cast<System.Data.DataRow>().Select(r => (string)r["Rodzaj"]));
        }
    }

    public class GenerowanieTesty
    {
        [Fact]
        public void ZamowieniaTegoSamegoPlatnikaStajaSieJednaFaktura()
        {
            // The flag is assigned on the type rather than on an instance, and it is set before
            // any generation call.
            GTClass.ZapiszBezOkna = true;
            UstawieniaXML ustawienia = new UstawieniaXML();
            ustawienia.MsSqlServer.Serwer = "127.0.0.1,14330";
            ustawienia.MsSqlServer.BazaDanych = "Generowanie";
            ustawienia.MsSqlServer.Uzytkownik = "sa";
            ustawienia.MsSqlServer.AutentykacjaWindows = false;
            ustawienia.Sfera.Uzytkownik = 1;
            DataSet ds = new DataSet();
            // The connection string is taken from the settings filled in just above, rather than
            // from Baza.Polaczenie.
            DokumentyZbiorcze dz = new DokumentyZbiorcze(ustawienia.MsSqlServer.ConnString, ds, ustawienia);
            string numer, numer_roznicowy;

            // Assert.Throws<Exception> passes only for an exception of exactly type Exception, not
            // a derived type. An empty id list must fail this way before anything is written.
            Exception brak = Assert.Throws<Exception>(() => dz.GenerujDokumentZbiorczy(1, new List<int>(), 1, out numer, out numer_roznicowy, enTypTransakcji.Sprzedaz));
            Assert.StartsWith("Brak dokumentów", brak.Message);

            // The ids are passed as 2, 1, but the notes checked below list ZK 1 before ZK 2.
            dz.GenerujDokumentZbiorczy(1, new List<int> { 2, 1 }, 1, out numer, out numer_roznicowy, enTypTransakcji.Sprzedaz);

            Assert.Equal("FS 1/" + DateTime.Today.Year, numer);
            Assert.Equal("", numer_roznicowy);
            // Single() also checks that exactly one type-2 document with number 1 exists.
            int faktura = (int)Baza.Kolumna("Generowanie", "select dok_Id from dok__Dokument where dok_Typ = 2 and dok_Nr = @p", 1).Single();
            // Product 1 appears twice (quantities 10 and 1), so positions from different orders
            // are kept as separate lines rather than summed per product.
            Assert.Equal(new object[] { 1, 2, 1 }, Baza.Kolumna("Generowanie", "select ob_TowId from dok_Pozycja where ob_DokHanId = @p order by ob_Id", faktura));
            // The expected quantities are decimals, because boxed values compare equal only when
            // their types match.
            Assert.Equal(new object[] { 10m, 20m, 1m }, Baza.Kolumna("Generowanie", "select ob_Ilosc from dok_Pozycja where ob_DokHanId = @p order by ob_Id", faktura));
            string uwagi = (string)Baza.Kolumna("Generowanie", "select dok_Uwagi from dok__Dokument where dok_Id = @p", faktura).Single();
            Assert.StartsWith("Dokumenty źródłowe: ZK 1/MAG/2026, ZK 2/MAG/2026", uwagi);
            // Both source orders end with status value 8.
            Assert.Equal(new object[] { 8, 8 }, Baza.Kolumna("Generowanie", "select dok_Status from dok__Dokument where dok_Id in (1, 2) and @p = 1", 1));
            Assert.Equal(new object[] { 1, 2 }, Baza.Kolumna("Generowanie", "select fz_DokId from BRAREVEL_FakturyZbiorcze where fz_DokIdZbiorcza = @p order by 1", faktura));

            // After generation only order 3 is still listed, so orders 1 and 2 no longer appear as
            // candidates.
            dz.WypelnijZK(1, -1, 1, DateTime.Today, DateTime.Today);
            Assert.Equal(new[] { 3 }, ds.Tables["ZK"].Rows.Cast<System.Data.DataRow>().Select(r => (int)r["dok_Id"]));

            // Mixing a used order with an unused one fails as a whole. The message names only the
            // already-used order.
            Exception zrealizowane = Assert.Throws<Exception>(() => dz.GenerujDokumentZbiorczy(1, new List<int> { 1, 3 }, 1, out numer, out numer_roznicowy, enTypTransakcji.Sprzedaz));
            Assert.Contains("są już zrealizowane", zrealizowane.Message);
            Assert.Contains("ZK 1/MAG/2026", zrealizowane.Message);
            Assert.DoesNotContain("ZK 3/MAG/2026", zrealizowane.Message);
        }
    }
}
