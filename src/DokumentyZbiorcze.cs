/*
 * Builds collective documents in the InsERT Subiekt system from a chosen set of source documents
 * (orders from customers, orders to suppliers, or receipts) and fills the filter and list tables
 * of a shared typed DataSet used to pick those sources. The Wypelnij* methods read the database
 * through plain SQL connections and reload one DataSet table each. GenerujDokumentZbiorczy checks
 * the chosen ids, reads their headers and lines, and settles the common payer, pricing mode and
 * price level, asking the user when the sources disagree. It then creates the new document through
 * the Sfera COM objects and records each source-to-collective link in the BRAREVEL_FakturyZbiorcze
 * table. That link table is what later hides already used sources from the lists and the checks.
 * The Subiekt COM instance is started on first need and dropped at the end of every generation, so
 * the next call starts it again.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using InsERT;

namespace Dokumenty_zbiorcze
{
    /// <summary>
    /// Each public call except SprawdzPolaczenieMSSQL and SubString opens its own short-lived
    /// SqlConnection on m_SubiektConnString. Only the Sfera object in m_oSubiekt is kept between
    /// the steps of one generation.
    /// </summary>
    internal class DokumentyZbiorcze
    {
        /// <summary>
        /// Typed DataSet owned by the caller; the Wypelnij* methods clear and refill its Magazyn,
        /// Kategoria, TypDokumentu, Okres, ZK, ZD and PA tables in place, so bound controls see the
        /// new rows.
        /// </summary>
        private DataSet m_DataSet;
        /// <summary>
        /// Connection string for the Subiekt database, used for all direct SQL in this class.
        /// </summary>
        private string m_SubiektConnString;
        /// <summary>
        /// Sfera entry object. It is created lazily by UruchomSubiekta through
        /// UtworzDokumentZbiorczy or OznaczDokumentyJakoZrealizowane, and set back to null in the
        /// outer finally of GenerujDokumentZbiorczy.
        /// </summary>
        private Subiekt m_oSubiekt = null;
        /// <summary>
        /// Settings source for the Sfera user id and password and the SQL server, login, database
        /// and Windows-authentication flag used by UruchomSubiekta.
        /// </summary>
        private UstawieniaXML m_xmlUstawienia;

        private bool m_bDemo = true;

        /// <summary>
        /// The constructor already connects to the database through UtworzTabele, so it throws if
        /// the connection string cannot be opened.
        /// </summary>
        public DokumentyZbiorcze(string subiekt_conn_string, DataSet dataset, UstawieniaXML xml_ustawienia)
        {
            m_SubiektConnString = subiekt_conn_string;
            m_DataSet = dataset;
            m_xmlUstawienia = xml_ustawienia;

            // Ensures the link table exists before any query below joins or inserts into it.
            UtworzTabele();
        }

        #region MS SQL

        /// <summary>
        /// Creates BRAREVEL_FakturyZbiorcze when sysobjects has no object of that name. Each row
        /// pairs a source document id (fz_DokId) with the id of the collective document built from
        /// it (fz_DokIdZbiorcza). Running it again is harmless because of the IF NOT EXISTS guard.
        /// </summary>
        private void UtworzTabele()
        {
            using (SqlConnection conn = new SqlConnection(m_SubiektConnString))
            {
                conn.Open();

                // tabele w MS SQL                                                    
                SqlCommand cmd = new SqlCommand(@"IF NOT EXISTS (SELECT * FROM sysobjects WHERE [name] = 'BRAREVEL_FakturyZbiorcze') 
                                                        BEGIN 
                                                            CREATE TABLE BRAREVEL_FakturyZbiorcze (
                                                                fz_DokId            int not null,
                                                                fz_DokIdZbiorcza    int not null
                                                            ) 
                                                        END", conn);
                // Runs the DDL batch; no result is read.
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Sprawdza czy można połączyć się z przekazanym w parametrze connection stringiem.
        /// </summary>
        public static bool SprawdzPolaczenieMSSQL(string connection_string)
        {
            // Declared outside the try so the finally block can close it whether Open succeeded or
            // threw.
            SqlConnection cn = null;

            // Any exception, from a malformed string in the constructor or a failed Open, is
            // turned into false instead of being passed on.
            try
            {
                cn = new SqlConnection(connection_string);
                cn.Open();
            }
            catch
            {
                return false;
            }
            finally
            {
                // cn stays null only when the SqlConnection constructor itself threw, so Close is
                // skipped in that case.
                if (cn != null)
                    cn.Close();
            }

            // Reached only when Open completed without an exception.
            return true;
        }

        #endregion

        #region Zabezpieczenie

        /// <summary>
        /// Compares the company's tax number stored in the database with a fixed list and returns
        /// true only on an exact match.
        /// </summary>
        public bool SprawdzNip()
        {
            using (SqlConnection conn = new SqlConnection(m_SubiektConnString))
            {
                conn.Open();

                // Fixed list of accepted tax numbers; membership in this list is the only path to
                // true.
                List<string> lNipTest = new List<string>();
                lNipTest.Add("1111111111");
                lNipTest.Add("0000000001");
                lNipTest.Add("0000000002");
                lNipTest.Add("0000000003");
                lNipTest.Add("0000000004");
                lNipTest.Add("0000000005");
                lNipTest.Add("0000000006");
                lNipTest.Add("0000000007");
                lNipTest.Add("0000000008");
                lNipTest.Add("MT00000000");
                lNipTest.Add("0000000009");

                // Reads adr_nip from the address row of type 8, the same row PobierzNazwePodmiotu
                // takes the company name from. ExecuteScalar returns the first column of the first
                // row.
                SqlCommand cmd_nip = new SqlCommand("SELECT adr_nip FROM adr__ewid WHERE adr_typAdresu = 8", conn);
                // Hyphens and outer spaces are removed so a value stored as 123-456-78-90 compares
                // equal to the plain ten-character entries in the list.
                string nip = cmd_nip.ExecuteScalar().ToString().Replace("-", "").Trim();
                if (lNipTest.Contains(nip))
                {
                    return true;
                }
            }

            return false;
        }

        #endregion

        #region Filtry

        /// <summary>
        /// Reloads the Magazyn table with every warehouse id and name, sorted by name. The ids are
        /// what WypelnijZK, WypelnijZD and WypelnijPA expect as their magazyn argument.
        /// </summary>
        public void WypelnijMagazyny()
        {
            using (SqlConnection conn = new SqlConnection(m_SubiektConnString))
            {
                conn.Open();

                SqlDataAdapter da = new SqlDataAdapter(@"select mag_id, mag_nazwa 
                                                         from sl_magazyn
                                                         order by mag_nazwa asc", conn);

                // Clearing first keeps rows from an earlier call from staying next to the fresh
                // ones.
                m_DataSet.Magazyn.Clear();
                da.Fill(m_DataSet.Magazyn);
            }
        }

        /// <summary>
        /// Reloads the Kategoria table with two fixed entries and then every category from
        /// sl_Kategoria.
        /// </summary>
        public void WypelnijKategorie()
        {
            using (SqlConnection conn = new SqlConnection(m_SubiektConnString))
            {
                conn.Open();

                // The fixed ids -1 and 0 are the values the Wypelnij* filters read as any category
                // and no category. The unnamed third column is the sort key used by order by 3; it
                // is '_a' for both fixed rows and the category name for real ones.
                SqlDataAdapter da = new SqlDataAdapter(@"select -1 as kat_Id, '(dowolna)' as kat_Nazwa, '_a' union all
                                                         select 0 as kat_Id, '(brak)' as kat_Nazwa, '_a' union all
                                                         select kat_Id, kat_Nazwa, kat_Nazwa from sl_Kategoria 
                                                         order by 3 asc", conn);
                m_DataSet.Kategoria.Clear();
                da.Fill(m_DataSet.Kategoria);
            }
        }

        /// <summary>
        /// Fills TypDokumentu with the document kinds that may be created for the given transaction
        /// side. The numeric ids are the typ_dokumentu values that UtworzDokumentZbiorczy switches
        /// on, so the two lists must be kept in step. Any other enum value leaves the table empty.
        /// </summary>
        public void WypelnijTypDokumentu(enTypTransakcji typ_transakcji)
        {
            m_DataSet.TypDokumentu.Clear();

            switch (typ_transakcji)
            {
                case enTypTransakcji.Sprzedaz:
                    m_DataSet.TypDokumentu.AddTypDokumentuRow(1, "Faktura sprzedaży");
                    m_DataSet.TypDokumentu.AddTypDokumentuRow(2, "Faktura sprzedaży detaliczna");
                    m_DataSet.TypDokumentu.AddTypDokumentuRow(4, "Paragon");
                    m_DataSet.TypDokumentu.AddTypDokumentuRow(5, "Paragon imienny");
                    m_DataSet.TypDokumentu.AddTypDokumentuRow(6, "Rachunek sprzedaży");
                    m_DataSet.TypDokumentu.AddTypDokumentuRow(3, "Wydanie zewnętrzne");
                    m_DataSet.TypDokumentu.AddTypDokumentuRow(10, "Zamówienie od klienta");
                    break;
                case enTypTransakcji.Zakup:
                    m_DataSet.TypDokumentu.AddTypDokumentuRow(7, "Faktura zakupu");
                    m_DataSet.TypDokumentu.AddTypDokumentuRow(8, "Przyjęcie zewnętrzne");
                    m_DataSet.TypDokumentu.AddTypDokumentuRow(9, "Przyjęcie zewnętrzne z VAT");
                    m_DataSet.TypDokumentu.AddTypDokumentuRow(11, "Zamówienie do dostawcy");
                    break;
            }
        }

        /// <summary>
        /// Fills Okres with period choices 1 to 10. Ids 1 to 8 are turned into dates by
        /// OkresToDatetime. For 9 and 10 the Wypelnij* methods take data_od and data_do from the
        /// caller as given.
        /// </summary>
        public void WypelnijOkres()
        {
            m_DataSet.Okres.Clear();

            m_DataSet.Okres.AddOkresRow(1, "(nieokreślony)");
            m_DataSet.Okres.AddOkresRow(2, "bieżący dzień");
            m_DataSet.Okres.AddOkresRow(3, "bieżący tydzień");
            m_DataSet.Okres.AddOkresRow(4, "bieżący miesiąc");
            m_DataSet.Okres.AddOkresRow(5, "bieżący kwartał");
            m_DataSet.Okres.AddOkresRow(6, "bieżący rok");
            m_DataSet.Okres.AddOkresRow(7, "ostatnie 7 dni");
            m_DataSet.Okres.AddOkresRow(8, "ostatnie 30 dni");
            m_DataSet.Okres.AddOkresRow(9, "dowolny miesiąc");
            m_DataSet.Okres.AddOkresRow(10, "dowolny okres");
        }

        #endregion

        #region Utworzone dzisiaj

        /// <summary>
        /// Na podstawie podanego okresu wylicza przedziały data_od - data_do
        /// </summary>
        private void OkresToDatetime(int okres, out DateTime data_od, out DateTime data_do)
        {
            // Dates come from DateTime.Today, which has no time part, so each bound is midnight of
            // its day.
            switch (okres)
            {
                // Returns the widest DateTime range. The Wypelnij* methods detect exactly this
                // pair and drop the date filter.
                case 1:     // nieokreślony
                    data_od = DateTime.MinValue;
                    data_do = DateTime.MaxValue;
                    break;
                case 2:     // dzien
                    data_od = DateTime.Today;
                    data_do = DateTime.Today;
                    break;
                case 3:     // tydzien
                    // Monday maps to 1 and Sunday to 7, so the week starts on Monday. DayOfWeek
                    // has no other values, so the initial 0 is always overwritten.
                    int day_of_week = 0;
                    switch (DateTime.Now.DayOfWeek)
                    {
                        case DayOfWeek.Friday:
                            day_of_week = 5;
                            break;
                        case DayOfWeek.Monday:
                            day_of_week = 1;
                            break;
                        case DayOfWeek.Saturday:
                            day_of_week = 6;
                            break;
                        case DayOfWeek.Sunday:
                            day_of_week = 7;
                            break;
                        case DayOfWeek.Thursday:
                            day_of_week = 4;
                            break;
                        case DayOfWeek.Tuesday:
                            day_of_week = 2;
                            break;
                        case DayOfWeek.Wednesday:
                            day_of_week = 3;
                            break;
                    }
                    // Steps back to Monday: on a Wednesday day_of_week is 3, so the start is today
                    // minus 2 days and the end is that Monday plus 6, the Sunday.
                    data_od = DateTime.Today.AddDays(-(day_of_week - 1));
                    data_do = data_od.AddDays(6);
                    break;
                case 4:     // miesiac
                    // Subtracting Day-1 gives the first of the month; for the 17th that is 16 days
                    // back. The end is one month later minus one day, the last day of the same
                    // month, whatever its length.
                    data_od = DateTime.Today.AddDays(-(DateTime.Now.Day - 1));
                    data_do = data_od.AddMonths(1).AddDays(-1);
                    break;
                case 5:     // kwartal
                    // First goes to the first of the month, then back (Month-1)%3 months to the
                    // first month of the quarter. For May, (5-1)%3 = 1, so the start is April 1
                    // and the end is July 1 minus one day, June 30.
                    data_od = DateTime.Today.AddDays(-(DateTime.Now.Day - 1)).AddMonths(-((DateTime.Now.Month - 1) % 3));
                    data_do = data_od.AddMonths(3).AddDays(-1);
                    break;
                case 6:     // rok
                    // Subtracting DayOfYear-1 lands on January 1; the end is the next January 1
                    // minus one day, December 31.
                    data_od = DateTime.Today.AddDays(-(DateTime.Now.DayOfYear - 1));
                    data_do = data_od.AddYears(1).AddDays(-1);
                    break;
                case 7:     // ostatnie 7 dni
                    // Today minus 6 through today covers 7 calendar days, both ends included.
                    data_od = DateTime.Today.AddDays(-6);
                    data_do = DateTime.Today;
                    break;
                case 8:     // ostatnie 30 dni
                    // Today minus 29 through today covers 30 calendar days, both ends included.
                    data_od = DateTime.Today.AddDays(-29);
                    data_do = DateTime.Today;
                    break;
                // Ids 9 and 10 and any unknown value end up here, but the callers do not pass 9 or
                // 10 to this method.
                default:    // nieokreślony
                    data_od = DateTime.MinValue;
                    data_do = DateTime.MaxValue;
                    break;
            }
        }

        /// <summary>
        /// Wypełnia DataSet (dok_Zamowienie) danymi pobieranymi z bazy. Stosuje filtry.
        /// </summary>
        public void WypelnijZK(int magazyn, int kategoria, int okres, DateTime data_od, DateTime data_do)
        {
            // For ids 9 and 10 the caller's own dates are kept; every other id replaces them with
            // the computed range.
            if (okres != 9 && okres != 10)      // dowolny miesiac, dowolny okres
                OkresToDatetime(okres, out data_od, out data_do);

            using (SqlConnection conn = new SqlConnection(m_SubiektConnString))
            {
                conn.Open();

                // Lists orders of type 16, subtype 0, status 5, 6 or 7 in the chosen warehouse,
                // newest id first. Each must have a payer address history row because of the inner
                // join. The not in subquery drops orders already linked, but only through links
                // whose collective document still exists in dok__dokument, so deleting a
                // collective document makes its sources appear again.
                SqlDataAdapter da = new SqlDataAdapter(@"select dok_Id, dok_NrPelny, dok_nrPelnyOryg, dok_DataWyst, dok_WartNetto, dok_WartBrutto, dok_TerminRealizacji, adrh_Nazwa
                                                        from dok__dokument
                                                        inner join adr_historia
                                                            on adrh_id = dok_PlatnikAdreshId
                                                        where    dok_Typ = 16
                                                                and dok_Podtyp = 0
                                                                and dok_MagId = @dok_MagId
                                                                and (dok_KatId = @dok_KatId or @kat_wszystkie = 1 or (@kat_null = 1 and dok_KatId is null) )
                                                                and (dok_DataWyst between @data_od and @data_do or @okres_wszystkie = 1)
                                                                and dok_Status in ( 5, 6, 7 )
                                                                and dok_Id not in ( select fz_DokId from BRAREVEL_FakturyZbiorcze
                                                                                    inner join dok__Dokument
                                                                                    on fz_DokIdZbiorcza = dok_Id )
                                                        order by dok_Id desc ", conn);

                // Every parameter is always added with a value, because the SQL text refers to all
                // seven whichever filter is active.
                da.SelectCommand.Parameters.Add("@dok_MagId", SqlDbType.Int).Value = magazyn;
                da.SelectCommand.Parameters.Add("@dok_KatId", SqlDbType.Int).Value = kategoria;
                da.SelectCommand.Parameters.Add("@data_od", SqlDbType.DateTime).Value = data_od;
                da.SelectCommand.Parameters.Add("@data_do", SqlDbType.DateTime).Value = data_do;
                da.SelectCommand.Parameters.Add("@kat_wszystkie", SqlDbType.Int).Value = 0;
                da.SelectCommand.Parameters.Add("@kat_null", SqlDbType.Int).Value = 0;
                da.SelectCommand.Parameters.Add("@okres_wszystkie", SqlDbType.Int).Value = 0;

                // -1 switches the category test off; 0 matches only documents with a null
                // dok_KatId. Any other value must equal dok_KatId exactly.
                if (kategoria == -1)    // dowolna
                    da.SelectCommand.Parameters["@kat_wszystkie"].Value = 1;
                else if (kategoria == 0)
                    da.SelectCommand.Parameters["@kat_null"].Value = 1;

                // SqlDbType.DateTime cannot hold DateTime.MinValue, so the open range is sent as
                // nulls. The @okres_wszystkie flag then makes the date condition true on its own.
                if (data_od == DateTime.MinValue && data_do == DateTime.MaxValue)
                {
                    da.SelectCommand.Parameters["@okres_wszystkie"].Value = 1;
                    da.SelectCommand.Parameters["@data_od"].Value = DBNull.Value;
                    da.SelectCommand.Parameters["@data_do"].Value = DBNull.Value;
                }

                // The grid table is emptied and refilled on every call.
                m_DataSet.ZK.Clear();
                da.Fill(m_DataSet.ZK);
            }
        }

        /// <summary>
        /// Wypełnia DataSet (ZD) danymi pobieranymi z bazy. Stosuje filtry.
        /// </summary>
        public void WypelnijZD(int magazyn, int kategoria, int okres, DateTime data_od, DateTime data_do)
        {
            // Same date handling as WypelnijZK: a preset period overrides the arguments, and 9 and
            // 10 keep them.
            if (okres != 9 && okres != 10)      // dowolny miesiac, dowolny okres
                OkresToDatetime(okres, out data_od, out data_do);

            using (SqlConnection conn = new SqlConnection(m_SubiektConnString))
            {
                conn.Open();

                // Same filtering as the order-from-customer query, but for type 15, with no
                // subtype test and status 5 or 6 only. dok_nrPelnyOryg is not selected here.
                SqlDataAdapter da = new SqlDataAdapter(@"select dok_Id, dok_NrPelny, dok_DataWyst, dok_WartNetto, dok_WartBrutto, dok_TerminRealizacji, adrh_Nazwa
                                                        from dok__dokument
                                                        inner join adr_historia
                                                            on adrh_id = dok_PlatnikAdreshId
                                                        where    dok_Typ = 15
                                                                and dok_MagId = @dok_MagId
                                                                and (dok_KatId = @dok_KatId or @kat_wszystkie = 1 or (@kat_null = 1 and dok_KatId is null) )
                                                                and (dok_DataWyst between @data_od and @data_do or @okres_wszystkie = 1)
                                                                and dok_Status in ( 5, 6 )
                                                                and dok_Id not in ( select fz_DokId from BRAREVEL_FakturyZbiorcze
                                                                                    inner join dok__Dokument
                                                                                    on fz_DokIdZbiorcza = dok_Id )
                                                        order by dok_Id desc ", conn);

                // The parameter setup and the category and open-range handling match WypelnijZK
                // step for step.
                da.SelectCommand.Parameters.Add("@dok_MagId", SqlDbType.Int).Value = magazyn;
                da.SelectCommand.Parameters.Add("@dok_KatId", SqlDbType.Int).Value = kategoria;
                da.SelectCommand.Parameters.Add("@data_od", SqlDbType.DateTime).Value = data_od;
                da.SelectCommand.Parameters.Add("@data_do", SqlDbType.DateTime).Value = data_do;
                da.SelectCommand.Parameters.Add("@kat_wszystkie", SqlDbType.Int).Value = 0;
                da.SelectCommand.Parameters.Add("@kat_null", SqlDbType.Int).Value = 0;
                da.SelectCommand.Parameters.Add("@okres_wszystkie", SqlDbType.Int).Value = 0;

                if (kategoria == -1)    // dowolna
                    da.SelectCommand.Parameters["@kat_wszystkie"].Value = 1;
                else if (kategoria == 0)
                    da.SelectCommand.Parameters["@kat_null"].Value = 1;

                // An open range becomes null dates plus @okres_wszystkie = 1, as in WypelnijZK.
                if (data_od == DateTime.MinValue && data_do == DateTime.MaxValue)
                {
                    da.SelectCommand.Parameters["@okres_wszystkie"].Value = 1;
                    da.SelectCommand.Parameters["@data_od"].Value = DBNull.Value;
                    da.SelectCommand.Parameters["@data_do"].Value = DBNull.Value;
                }

                // Replaces the whole ZD table contents with the new result.
                m_DataSet.ZD.Clear();
                da.Fill(m_DataSet.ZD);
            }
        }

        /// <summary>
        /// Wypełnia DataSet (dok_PA) danymi pobieranymi z bazy. Stosuje filtry.
        /// </summary>
        public void WypelnijPA(int magazyn, int kategoria, int okres, DateTime data_od, DateTime data_do)
        {
            // Same period handling as the two order queries.
            if (okres != 9 && okres != 10)      // dowolny miesiac, dowolny okres
                OkresToDatetime(okres, out data_od, out data_do);

            using (SqlConnection conn = new SqlConnection(m_SubiektConnString))
            {
                conn.Open();

                // Reads documents of type 21 with any status except 2. The left join keeps
                // documents that have no payer address, with a null adrh_Nazwa. Rodzaj is 'I' when
                // dok_Podtyp is 2 and 'Z' for any other subtype. Already linked documents are
                // excluded as in WypelnijZK.
                SqlDataAdapter da = new SqlDataAdapter(@"select dok_Id, dok_NrPelny, dok_nrPelnyOryg, dok_DataWyst, dok_WartNetto, dok_WartBrutto, dok_TerminRealizacji, adrh_Nazwa, dok_Podtyp, case when dok_Podtyp = 2 then 'I' else 'Z' end as Rodzaj
                                                        from dok__dokument
                                                        left join adr_historia on adrh_id = dok_PlatnikAdreshId
                                                        where   dok_Typ = 21
                                                                and dok_status <> 2
                                                                and dok_MagId = @dok_MagId
                                                                and (dok_KatId = @dok_KatId or @kat_wszystkie = 1 or (@kat_null = 1 and dok_KatId is null) )
                                                                and (dok_DataWyst between @data_od and @data_do or @okres_wszystkie = 1)
                                                                and dok_Id not in ( select fz_DokId from BRAREVEL_FakturyZbiorcze
                                                                                    inner join dok__Dokument
                                                                                    on fz_DokIdZbiorcza = dok_Id )
                                                        order by dok_Id desc ", conn);

                // Parameters and flags follow the same rules as WypelnijZK.
                da.SelectCommand.Parameters.Add("@dok_MagId", SqlDbType.Int).Value = magazyn;
                da.SelectCommand.Parameters.Add("@dok_KatId", SqlDbType.Int).Value = kategoria;
                da.SelectCommand.Parameters.Add("@data_od", SqlDbType.DateTime).Value = data_od;
                da.SelectCommand.Parameters.Add("@data_do", SqlDbType.DateTime).Value = data_do;
                da.SelectCommand.Parameters.Add("@kat_wszystkie", SqlDbType.Int).Value = 0;
                da.SelectCommand.Parameters.Add("@kat_null", SqlDbType.Int).Value = 0;
                da.SelectCommand.Parameters.Add("@okres_wszystkie", SqlDbType.Int).Value = 0;

                if (kategoria == -1)    // dowolna
                    da.SelectCommand.Parameters["@kat_wszystkie"].Value = 1;
                else if (kategoria == 0)
                    da.SelectCommand.Parameters["@kat_null"].Value = 1;

                // As in the other lists, the MinValue/MaxValue pair switches the date filter off.
                if (data_od == DateTime.MinValue && data_do == DateTime.MaxValue)
                {
                    da.SelectCommand.Parameters["@okres_wszystkie"].Value = 1;
                    da.SelectCommand.Parameters["@data_od"].Value = DBNull.Value;
                    da.SelectCommand.Parameters["@data_do"].Value = DBNull.Value;
                }

                // Clears and refills the PA table.
                m_DataSet.PA.Clear();
                da.Fill(m_DataSet.PA);
            }
        }
        #endregion

        #region Tworzenie dokumentu

        /// <summary>
        /// Generuje na podstawie listy lDokId dokument zbiorczy. 
        /// </summary>
        public void GenerujDokumentZbiorczy(int id_magazyn, List<int> lDokId, int typ_dokumentu, out string numer_dokumentu_zbiorczego, out string numer_dokumentu_roznicowego, enTypTransakcji typ_transakcji)
        {
            // The out values start empty, so a path that returns early still leaves them set.
            numer_dokumentu_zbiorczego = "";
            numer_dokumentu_roznicowego = "";

            // Throws before anything is created when the list is empty or any chosen document is
            // already used.
            WalidacjaDokumentow(lDokId);

            // Header and line data are read before the new document is made; dt_pozycje is also
            // reused later to work out what was left unrealised.
            DataTable dt_dokumenty = WczytajDokumenty(lDokId);
            DataTable dt_pozycje = WczytajPozycje(lDokId);

            // sprawdzenie, czy wszystkie dokumenty maja tego samego platnika - jezeli > 1 to ustawiamy PlatnikId = 0
            int kh_id = 0;
            // Null payers are skipped. The first non-null payer is kept and any different one
            // resets kh_id to 0, meaning no contractor is set. For payers 12, null, 12 the result
            // is 12; for 12 and 15 it is 0.
            for (int i = 0; i < dt_dokumenty.Rows.Count; i++)
            {
                object dok_platnikid = dt_dokumenty.Rows[i]["dok_platnikid"];
                if (dok_platnikid != DBNull.Value)
                {
                    if (kh_id == 0)
                        kh_id = (int)dok_platnikid;
                    else if (kh_id != (int)dok_platnikid)
                    {
                        kh_id = 0;
                        break;
                    }
                }
            }

            // sprawdzenie, czy wszystkie dokumenty maja tego samego rodzaja przeliczania - jezeli > 1 to dajemy zapytanie
            int przeliczanie_wg_ceny_netto = -1;
            // -1 means not yet seen. The first row stores its dok_cenytyp; a later row with a
            // different value opens the choice dialog once and ends the loop. For types 1, 1, 0
            // the dialog appears at the third row.
            for (int i = 0; i < dt_dokumenty.Rows.Count; i++)
            {
                // Reading dok_cenytyp as int requires a non-null value in every row.
                if (przeliczanie_wg_ceny_netto != -1 && przeliczanie_wg_ceny_netto != (int)dt_dokumenty.Rows[i]["dok_cenytyp"])
                {
                    WyborPrzeliczania frm_wyborPrzeliczania = new WyborPrzeliczania();
                    DialogResult result = frm_wyborPrzeliczania.ShowDialog();
                    // The dialog's OK result selects net pricing (1) and Yes selects gross (0);
                    // any other result cancels the whole operation with an exception before a
                    // document is created.
                    if (result == DialogResult.OK)
                    {
                        przeliczanie_wg_ceny_netto = 1;     // netto
                        break;
                    }
                    else if (result == DialogResult.Yes)
                    {
                        przeliczanie_wg_ceny_netto = 0;     // brutto
                        break;
                    }
                    else
                        throw new Exception("Anulowano tworzenie dokumentu zbiorczego.\t");
                }

                // Runs for each row that matched the value held so far, carrying it on to the next
                // comparison.
                przeliczanie_wg_ceny_netto = (int)dt_dokumenty.Rows[i]["dok_cenytyp"];
            }

            // sprawdzenie, czy wszystkie dokumenty maja ten sam poziom cen - jezeli nie to pytanie
            int poziom_cen = 0;
            // 0 means no level seen yet. The first level is kept, and a differing later level asks
            // the user for one level for the whole document.
            for (int i = 0; i < dt_dokumenty.Rows.Count; i++)
            {
                if (poziom_cen != 0 && poziom_cen != (int)dt_dokumenty.Rows[i]["dok_CenyPoziom"])
                {
                    WyborPoziomuCen wyborPoziomuCen = new WyborPoziomuCen(m_SubiektConnString);
                    DialogResult result = wyborPoziomuCen.ShowDialog();
                    if (result == DialogResult.OK)
                    {
                        // The level picked in the dialog replaces the differing source levels for
                        // the new document.
                        poziom_cen = wyborPoziomuCen.PobierzPoziomCen();
                        break;
                    }
                    else
                        throw new Exception("Anulowano tworzenie dokumentu zbiorczego.\t");
                }

                // Keeps the current row's level for the next comparison.
                poziom_cen = (int)dt_dokumenty.Rows[i]["dok_CenyPoziom"];
            }


            // Whatever happens inside, the finally below drops the Sfera object so the next
            // generation starts a new one.
            try
            {
                // Returns 0 when the user closed the Sfera window without saving; otherwise it
                // returns the new document's id and number.
                int dok_id = UtworzDokumentZbiorczy(id_magazyn, dt_dokumenty, dt_pozycje, typ_dokumentu, kh_id, poziom_cen, przeliczanie_wg_ceny_netto, out numer_dokumentu_zbiorczego);

                // A cancelled save is reported as an exception, so no links are written and no
                // statuses are changed.
                if (dok_id == 0)
                    throw new Exception("Anulowano tworzenie dokumentu zbiorczego.\t");

                // oznaczenie na zakonczone dokumentow zrodlowych
                OznaczDokumentyJakoZrealizowane(dok_id, lDokId);

                #region Utworzenie rezerwacji - jesli jest taka potrzeba

                // sprawdzenie czy wszystkie zamowienia zostaly wykorzystane - czy cala ich zawartosc (sumarycznie) znajduje sie w tworzonym dokumencie
                // jesli nie - mozliwe od razu utworzenie rezerwacji
                Dictionary<int, decimal> IloscZamowiona = new Dictionary<int, decimal>();

                // These two variables are reused for the difference order below; each finally sets
                // them back to null after release.
                SuDokumentyManager dok_mgr = null;
                SuDokument dok = null;

                try
                {
                    // m_oSubiekt is non-null here because UtworzDokumentZbiorczy started it if
                    // needed. The saved document is reloaded so that changes the user made in its
                    // window are counted.
                    dok_mgr = m_oSubiekt.SuDokumentyManager;
                    dok = dok_mgr.WczytajDokument(dok_id);

                    Dictionary<int, decimal> TowarIlosc = new Dictionary<int, decimal>();

                    // Sums the ordered quantity per product over all source lines. Two orders with
                    // 4 and 6 of one product give 10.
                    for (int i = 0; i < dt_pozycje.Rows.Count; i++)
                    {
                        int towId = (int)dt_pozycje.Rows[i]["ob_TowId"];
                        decimal ilosc = (decimal)dt_pozycje.Rows[i]["ob_Ilosc"];
                        // ob_TowId and ob_Ilosc are cast directly, so every source line must have
                        // a non-null product and quantity.
                        if (!TowarIlosc.ContainsKey(towId))
                            TowarIlosc.Add(towId, ilosc);
                        else
                            TowarIlosc[towId] += ilosc;
                    }

                    Dictionary<int, decimal> IloscZrealizowana = new Dictionary<int, decimal>();

                    // Sfera collections are 1-based, so the loop runs from 1 to Liczba inclusive.
                    for (int i = 1; i <= dok.Pozycje.Liczba; i++)
                    {
                        // Sums the quantity per product on the saved collective document, in its
                        // own unit of measure.
                        SuPozycja pozycja = (SuPozycja)dok.Pozycje.get_Element(i);
                        if (!IloscZrealizowana.ContainsKey((int)pozycja.TowarId))
                            IloscZrealizowana.Add((int)pozycja.TowarId, (decimal)pozycja.IloscJm);
                        else
                            IloscZrealizowana[(int)pozycja.TowarId] += (decimal)pozycja.IloscJm;
                    }

                    // The copy is changed while TowarIlosc's keys are enumerated, which a
                    // Dictionary does not allow on the collection being enumerated. Products found
                    // only on the new document are ignored.
                    IloscZamowiona = new Dictionary<int, decimal>(TowarIlosc);

                    foreach (int id in TowarIlosc.Keys)
                    {
                        // Remaining quantity per product is ordered minus delivered. With 10
                        // ordered and 7 on the collective document, 3 remains.
                        if (IloscZrealizowana.ContainsKey(id))
                            IloscZamowiona[id] -= IloscZrealizowana[id];
                    }

                    // Rebuilding from a copy removes zero and negative remainders without deleting
                    // from the dictionary being enumerated.
                    Dictionary<int, decimal> IloscZamowionaKopia = new Dictionary<int, decimal>(IloscZamowiona);
                    IloscZamowiona.Clear();

                    foreach (int id in IloscZamowionaKopia.Keys)
                    {
                        // Only strictly positive remainders stay, so fully or over-delivered
                        // products leave no entry.
                        if (IloscZamowionaKopia[id] > 0)
                            IloscZamowiona.Add(id, IloscZamowionaKopia[id]);
                    }
                }
                finally
                {
                    // The loaded document is closed and both COM references are released even when
                    // reading positions failed.
                    if (dok != null)
                    {
                        dok.Zamknij();
                        Marshal.ReleaseComObject(dok);
                        dok = null;
                    }
                    if (dok_mgr != null)
                    {
                        Marshal.ReleaseComObject(dok_mgr);
                        dok_mgr = null;
                    }
                }

                #endregion

                // A non-empty dictionary means at least one product was not fully delivered; the
                // user may then start a new order for the differences.
                if (IloscZamowiona.Count > 0)
                {
                    DialogResult dr = MessageBox.Show("Zamówienia nie zostały zrealizowane całkowicie!\nCzy utworzyć zamówienie różnicowe?", Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                    // Answering No ends the method with numer_dokumentu_roznicowego still empty.
                    if (dr == DialogResult.No)
                        return;
                    else
                    {
                        try
                        {
                            // The warehouse is set before asking for the manager, as in
                            // UtworzDokumentZbiorczy, so the new order belongs to the chosen
                            // warehouse.
                            m_oSubiekt.MagazynId = id_magazyn;
                            dok_mgr = m_oSubiekt.SuDokumentyManager;

                            // Sales produce an order from a customer with reservation switched on;
                            // purchases produce an order to a supplier.
                            switch (typ_transakcji)
                            {
                                case enTypTransakcji.Sprzedaz:
                                    dok = dok_mgr.DodajZK();
                                    dok.Rezerwacja = true;
                                    break;
                                case enTypTransakcji.Zakup:
                                    dok = dok_mgr.DodajZD();
                                    break;
                            }

                            // The contractor is set only when all sources shared one payer;
                            // otherwise the user picks one in the window.
                            if (kh_id != 0)
                                dok.KontrahentId = kh_id;
                            // The difference order uses the same net or gross mode settled above.
                            dok.LiczonyOdCenNetto = przeliczanie_wg_ceny_netto;

                            // Each remaining product becomes one line with its remaining quantity.
                            // The ilosc > 0 test repeats the filter applied when the dictionary
                            // was rebuilt.
                            foreach (int towId in IloscZamowiona.Keys)
                            {
                                decimal ilosc = IloscZamowiona[towId];
                                if (ilosc > 0)
                                {
                                    SuPozycja pozycja = (SuPozycja)dok.Pozycje.Dodaj(towId);
                                    pozycja.IloscJm = ilosc;
                                }
                            }

                            // Shows the order in a Sfera window; the user decides whether to save
                            // it.
                            dok.Wyswietl(false);
                            // A DBNull identifier means the order was not saved, and then no
                            // number is returned.
                            if (dok.Identyfikator != DBNull.Value)
                                numer_dokumentu_roznicowego = dok.NumerPelny.ToString();
                        }
                        finally
                        {
                            // Releases the difference order and its manager on every path,
                            // including when adding lines fails.
                            if (dok != null)
                            {
                                dok.Zamknij();
                                Marshal.ReleaseComObject(dok);
                                dok = null;
                            }
                            if (dok_mgr != null)
                            {
                                Marshal.ReleaseComObject(dok_mgr);
                                dok_mgr = null;
                            }
                        }
                    }
                }
            }
            finally
            {
                // Dropping the reference makes the next generation call UruchomSubiekta again.
                m_oSubiekt = null;
            }
        }

        #region Metody pomocnicze

        /// <summary>
        /// Wczytuje z bazy informacje nt pozycji dokumentow zrodlowych (lDokId)
        /// </summary>
        private DataTable WczytajPozycje(List<int> lDokId)
        {
            // Returns every column of dok_pozycja for all lines of the given documents, in no
            // particular order.
            DataTable dt = new DataTable();

            // id dokumentow do SQLa (x,y,z)
            StringBuilder sb = new StringBuilder();
            // Builds the comma-separated list for the in clause: ids 5, 9, 12 give "5,9,12" once
            // the trailing comma is trimmed. The values are ints, so only digits and minus signs
            // enter the SQL text.
            for (int i = 0; i < lDokId.Count; i++)
                sb.AppendFormat("{0},", lDokId[i]);
            string sDokId = sb.ToString().TrimEnd(',');

            using (SqlConnection conn = new SqlConnection(m_SubiektConnString))
            {
                conn.Open();

                // An empty list would give in ( ) and fail; GenerujDokumentZbiorczy rejects an
                // empty list earlier.
                SqlDataAdapter da = new SqlDataAdapter("select * from dok_pozycja where ob_DokHanId in ( " + sDokId + " ) ", conn);
                da.Fill(dt);
            }

            return dt;
        }

        /// <summary>
        /// Wczytuje z bazy kilka danych nt documentow zrodlowych (lDokId) - gdzie nie ma numerow pozycji
        /// </summary>
        private DataTable WczytajDokumenty(List<int> lDokId)
        {
            // Returns one row per document with number, price level, price type, payer and
            // remarks, the header fields GenerujDokumentZbiorczy and UtworzDokumentZbiorczy read.
            DataTable dt = new DataTable();

            // id dokumentow do SQLa (x,y,z)
            StringBuilder sb = new StringBuilder();
            // Same id list building as WczytajPozycje.
            for (int i = 0; i < lDokId.Count; i++)
                sb.AppendFormat("{0},", lDokId[i]);
            string sDokId = sb.ToString().TrimEnd(',');

            using (SqlConnection conn = new SqlConnection(m_SubiektConnString))
            {
                conn.Open();

                // Rows come back in database order, not in lDokId order, and that order is the one
                // used in the remarks text.
                SqlDataAdapter da = new SqlDataAdapter("select dok_id, dok_nrpelny, dok_CenyPoziom, dok_cenytyp, dok_platnikid, dok_uwagi from dok__dokument where dok_id in ( " + sDokId + " ) ", conn);
                da.Fill(dt);
            }

            return dt;
        }

        /// <summary>
        /// Tworzy dokument zbiorczy. Zwraca jego ident.
        /// </summary>
        private int UtworzDokumentZbiorczy(int id_magazyn, DataTable dt_dokumenty, DataTable dt_pozycje, int typ_dokumentu, int kh_id, int poziom_cen, int przeliczanie_wg_ceny_netto, out string numer_dokumentu)
        {
            // Stays empty when the user does not save the document.
            numer_dokumentu = "";

            // Starts Sfera only on the first need within a generation; later steps reuse the same
            // object.
            if (m_oSubiekt == null)
                m_oSubiekt = UruchomSubiekta();

            // Kept outside the try so the finally can release whatever was created before a
            // failure.
            SuDokumentyManager dok_mgr = null;
            SuDokument dok = null;

            int dok_id = 0;
            try
            {
                // The warehouse must be set before the manager creates the document.
                m_oSubiekt.MagazynId = id_magazyn;
                dok_mgr = m_oSubiekt.SuDokumentyManager;

                // Cases 1 to 11 match the ids put in TypDokumentu by WypelnijTypDokumentu. Any
                // other id falls back to a sales invoice.
                switch (typ_dokumentu)
                {
                    case 1:
                        dok = dok_mgr.DodajFS();
                        break;
                    case 2:
                        dok = dok_mgr.DodajFSd();
                        break;
                    case 3:
                        dok = dok_mgr.DodajWZ();
                        break;
                    case 4:
                        dok = dok_mgr.DodajPA();
                        break;
                    case 5:
                        dok = dok_mgr.DodajPAi();
                        break;
                    case 6:
                        dok = dok_mgr.DodajRS();
                        break;
                    case 7:
                        dok = dok_mgr.DodajFZ();
                        break;
                    case 8:
                        dok = dok_mgr.DodajPZ();
                        break;
                    case 9:
                        dok = dok_mgr.DodajPZv();
                        break;
                    case 10:
                        dok = dok_mgr.DodajZK();
                        break;
                    case 11:
                        dok = dok_mgr.DodajZD();
                        break;
                    default:     
                        dok = dok_mgr.DodajFS();
                        break;
                }

                // Contractor and recipient are both set only when the sources shared one payer; 0
                // leaves both for the user.
                if (kh_id != 0)
                {
                    dok.KontrahentId = kh_id;
                    dok.OdbiorcaId = kh_id;
                }

                // Price level and net/gross mode are set before the lines are added.
                dok.PoziomCenyId = poziom_cen;
                dok.LiczonyOdCenNetto = przeliczanie_wg_ceny_netto;

                // Copies each source line one to one, so a product that appears in several sources
                // becomes several lines, not one summed line.
                for (int i = 0; i < dt_pozycje.Rows.Count; i++)
                {
                    // The casts need non-null product, quantity, both prices and discount in each
                    // source line.
                    int towId = (int)dt_pozycje.Rows[i]["ob_TowId"];
                    decimal ilosc = (decimal)dt_pozycje.Rows[i]["ob_Ilosc"];
                    decimal cenaNetto = (decimal)dt_pozycje.Rows[i]["ob_CenaNetto"];
                    decimal cenaBrutto = (decimal)dt_pozycje.Rows[i]["ob_CenaBrutto"];
                    decimal rabat = (decimal)dt_pozycje.Rows[i]["ob_Rabat"];

                    SuPozycja pozycja = (SuPozycja)dok.Pozycje.Dodaj(towId);
                    // In net mode (1) only the net price before discount is passed; otherwise only
                    // the gross one, and the other comes from the document's own calculation.
                    if (przeliczanie_wg_ceny_netto == 1)
                        pozycja.CenaNettoPrzedRabatem = cenaNetto;
                    else
                        pozycja.CenaBruttoPrzedRabatem = cenaBrutto;
                    // Quantity and percentage discount are copied as they are in either mode.
                    pozycja.IloscJm = ilosc;
                    pozycja.RabatProcent = rabat;
                }

                // Builds remarks such as "Dokumenty źródłowe: ZK 1/2011, ZK 2/2011". The last ", "
                // is removed by trimming the space first and then the comma.
                string komentarz = "Dokumenty źródłowe: ";
                for (int i = 0; i < dt_dokumenty.Rows.Count; i++)
                    komentarz += dt_dokumenty.Rows[i]["dok_nrpelny"] + ", ";
                komentarz = komentarz.TrimEnd().TrimEnd(new char[] { ',' });

                // Then adds each source's remarks, one per line, with a line break before the
                // first and between the others but not after the last.
                for (int i = 0; i < dt_dokumenty.Rows.Count; i++)
                {
                    if (i == 0)
                        komentarz += Environment.NewLine;

                    // A null dok_uwagi adds nothing because string concatenation treats it as
                    // empty.
                    komentarz += dt_dokumenty.Rows[i]["dok_uwagi"];

                    if (i < dt_dokumenty.Rows.Count - 1)
                        komentarz += Environment.NewLine;
                }

                // Remarks are cut to at most 500 characters through SubString.
                dok.Uwagi = SubString(komentarz, 500);

                // Opens the document in the Sfera window; control returns when the user closes it.
                dok.Wyswietl(false);

                // The identifier stays DBNull when the user closed without saving, and then 0 is
                // returned.
                if (dok.Identyfikator != DBNull.Value)
                {
                    dok_id = Convert.ToInt32(dok.Identyfikator);
                    numer_dokumentu = dok.NumerPelny.ToString();
                }
            }
            finally
            {
                // Closes the document and releases COM references on every path, including
                // exceptions thrown while lines were added.
                if (dok != null)
                {
                    dok.Zamknij();
                    Marshal.ReleaseComObject(dok);
                    dok = null;
                }
                if (dok_mgr != null)
                {
                    Marshal.ReleaseComObject(dok_mgr);
                    dok_mgr = null;
                }
            }

            // 0 signals a cancelled save to GenerujDokumentZbiorczy.
            return dok_id;
        }

        /// <summary>
        /// Waliduje - czy posiada realizację.
        /// </summary>
        private void WalidacjaDokumentow(List<int> lDokId)
        {
            // An empty selection is rejected first, which also keeps the later in ( ) lists
            // non-empty.
            if (lDokId.Count == 0)
                throw new Exception("Brak dokumentów, na podstawie których ma zostać utworzony dokument zbiorczy.\t");

            // Collects one line per blocked document; a non-empty result means at least one source
            // is already used.
            string dokumenty_opis = "";

            using (SqlConnection conn = new SqlConnection(m_SubiektConnString))
            {
                conn.Open();

                // First part: every order of type 16 with status 8. Second part: every source id
                // linked to a collective document that still exists. For linked rows the number
                // comes from the collective document matched by the join.
                string sql = @"select dok_Id, dok_NrPelny from dok__dokument 
                                            where dok_typ = 16 and dok_Status = 8 
                                       union
                                            select fz_DokId, dok_NrPelny from BRAREVEL_FakturyZbiorcze
                                            inner join dok__Dokument 
                                            on fz_DokIdZbiorcza = dok_Id
                                            ";
                SqlCommand cmd = new SqlCommand(sql, conn);

                // All matching rows are read, and only those whose id is in lDokId are kept.
                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        // dr[0] is cast to int, so both parts of the union must return int ids.
                        if (lDokId.Contains((int)dr[0]))
                            dokumenty_opis = dokumenty_opis + dr[1].ToString() + Environment.NewLine;
                    }
                }
            }

            // Throws with the list of offending numbers, so nothing is created when any source is
            // already used.
            if (dokumenty_opis != "")
                throw new Exception("Nie można utworzyć dokumentu zbiorczego, ponieważ następujące dokumenty źródłowe są już zrealizowane: " + Environment.NewLine + dokumenty_opis);
        }

        /// <summary>
        /// Oznaczyć na zrealizowane.  Wymagane otwarcie Sfery.
        /// </summary>
        private void OznaczDokumentyJakoZrealizowane(int dok_id, List<int> lDokId)
        {
            // Needs Sfera for status changes; it is normally already started by
            // UtworzDokumentZbiorczy.
            if (m_oSubiekt == null)
                m_oSubiekt = UruchomSubiekta();

            using (SqlConnection conn = new SqlConnection(m_SubiektConnString))
            {
                conn.Open();

                // zapisanie informacji nt powiazania faktury zbiorczej z fakturami jednopozycjowymi w MS SQL
                SqlCommand cmd_insert = new SqlCommand("insert into BRAREVEL_FakturyZbiorcze (fz_DokId, fz_DokIdZbiorcza) values (@fz_DokId, @fz_DokIdZbiorcza);", conn);
                // The source id parameter gets its value inside the loop; the collective id is the
                // same for every row.
                cmd_insert.Parameters.Add("@fz_DokId", SqlDbType.Int);
                cmd_insert.Parameters.Add("@fz_DokIdZbiorcza", SqlDbType.Int).Value = dok_id;

                // One manager serves the whole loop and is released in the outer finally.
                SuDokumentyManager dok_mgr = m_oSubiekt.SuDokumentyManager;
                SuDokument dok = null;

                try
                {
                    // There is no transaction: links and statuses already written for earlier ids
                    // stay when a later id fails.
                    for (int i = 0; i < lDokId.Count; i++)
                    {
                        try
                        {
                            // Each source is loaded in turn, and its finally closes and releases
                            // it before the next one is loaded.
                            dok = dok_mgr.WczytajDokument(lDokId[i]);
                            // Only orders from customers and orders to suppliers get the realised
                            // status; other kinds, such as receipts, are left as they are.
                            if (dok.Typ == (int)SubiektDokumentEnum.gtaSubiektDokumentZK || dok.Typ == (int)SubiektDokumentEnum.gtaSubiektDokumentZD)
                            {
                                // Zapisz stores the status change in Subiekt before the link row
                                // is written.
                                dok.StatusDokumentu = SubiektDokumentStatusEnum.gtaSubiektDokumentStatusZrealizowany;
                                dok.Zapisz();
                            }
                        }
                        finally
                        {
                            if (dok != null)
                            {
                                dok.Zamknij();
                                Marshal.ReleaseComObject(dok);
                                dok = null;
                            }
                        }

                        // The link row is written for every source, whatever its kind, after its
                        // Sfera step succeeded, so the source then drops out of the lists and
                        // fails WalidacjaDokumentow.
                        cmd_insert.Parameters["@fz_DokId"].Value = lDokId[i];
                        cmd_insert.ExecuteNonQuery();
                    }
                }
                finally
                {
                    if (dok_mgr != null)
                    {
                        Marshal.ReleaseComObject(dok_mgr);
                        dok_mgr = null;
                    }
                }
            }
        }

        #endregion

        #endregion

        #region Subiekt

        /// <summary>
        /// Uruchamia Subiekta. Zakłada że w ustawieniach wybrano użytkownika.
        /// </summary>
        private Subiekt UruchomSubiekta()
        {
            // User id 0 means none was chosen in the settings, so Sfera is not started at all.
            if (m_xmlUstawienia.Sfera.Uzytkownik == 0)
                throw new Exception("Nie wybrano użytkownika Subiekta (Konfiguracja / Ustawienia połączenia / Sfera / Użytkownik)");

            string Operator;

            using (SqlConnection conn = new SqlConnection(m_SubiektConnString))
            {
                conn.Open();

                // The operator name for Sfera is built as surname, space, first name from
                // pd_uzytkownik.
                SqlCommand cmd_operator = new SqlCommand("select uz_Nazwisko + ' ' + uz_Imie from pd_uzytkownik where uz_id = @uz_id", conn);
                cmd_operator.Parameters.Add("uz_id", SqlDbType.Int).Value = m_xmlUstawienia.Sfera.Uzytkownik;
                object obj_operator = cmd_operator.ExecuteScalar();

                // ExecuteScalar returns null when no user has that id.
                if (obj_operator == null)
                    throw new Exception("Wybrano nieprawidłowego użytkownika Subiekta (Konfiguracja / Ustawienia połączenia / Sfera / Użytkownik).");

                Operator = obj_operator.ToString();
            }

            GT subGT = null;

            try
            {
                // Creating the COM class fails when the Sfera component cannot be created, and
                // that failure is reported with its own message.
                subGT = new InsERT.GTClass();
            }
            catch
            {
                throw new Exception("Nie udało się zainicjować Sfery!");
            }

            // Server, login, password and database come from the settings; the operator name is
            // taken from the database above.
            subGT.Serwer = m_xmlUstawienia.MsSqlServer.Serwer;
            subGT.Uzytkownik = m_xmlUstawienia.MsSqlServer.Uzytkownik;
            subGT.UzytkownikHaslo = m_xmlUstawienia.MsSqlServer.Haslo;
            subGT.Baza = m_xmlUstawienia.MsSqlServer.BazaDanych;
            // operatora wybieramy z bazy !
            subGT.Operator = Operator;
            subGT.OperatorHaslo = m_xmlUstawienia.Sfera.Haslo;

            // The Windows authentication mode is set only when the setting asks for it.
            if (m_xmlUstawienia.MsSqlServer.AutentykacjaWindows)
                subGT.Autentykacja = AutentykacjaEnum.gtaAutentykacjaWindows;

            // The as cast gives null when the launched object is not a Subiekt instance.
            return subGT.Uruchom(0, 0) as Subiekt;
        }

        #endregion

        #region Pobieranie danych podmiotu

        /// <summary>
        /// Returns "surname first name" for the given user id, or an empty string when no row
        /// matches.
        /// </summary>
        public string PobierzNazweUzytkownikaSubiekta(int uz_id)
        {
            using (SqlConnection conn = new SqlConnection(m_SubiektConnString))
            {
                conn.Open();

                SqlCommand cmd_operator = new SqlCommand("select uz_Nazwisko + ' ' + uz_Imie from pd_uzytkownik where uz_id = @uz_id", conn);
                cmd_operator.Parameters.Add("uz_id", SqlDbType.Int).Value = uz_id;

                string nazwa = "";

                using (SqlDataReader r = cmd_operator.ExecuteReader())
                {
                    // Only the first row is read; uz_id is expected to match at most one.
                    if (r.Read())
                    {
                        nazwa = r[0].ToString();
                    }
                }

                return nazwa;
            }
        }

        #endregion

        /// <summary>
        /// Zabezpieczenie czasowe - 13.07.2011.
        /// </summary>
        public bool ZabezpieczenieCzasowe()
        {
            bool TestJedynka = false;

            DateTime czas_testowy = Convert.ToDateTime("2011-07-13");

            if (!TestJedynka)
                return true;

            DateTime data_ostatniego_dokumentu;

            using (SqlConnection conn = new SqlConnection(m_SubiektConnString))
            {
                conn.Open();

                // Sorting by issue date descending makes top 1 the newest document.
                SqlCommand cmd = new SqlCommand("select top 1 dok_datawyst from dok__dokument order by dok_datawyst desc", conn);
                data_ostatniego_dokumentu = Convert.ToDateTime(cmd.ExecuteScalar());
            }

            // true only when the newest document is dated on or before czas_testowy.
            if (data_ostatniego_dokumentu <= czas_testowy)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Returns the text of txt cut to at most dlugosc characters. With a 600-character text and
        /// 500, the first 500 come back; text of exactly 500 goes through Substring and comes back
        /// whole.
        /// </summary>
        public static string SubString(object txt, int dlugosc)
        {
            if (txt.ToString().Length < dlugosc)
                return txt.ToString();
            else
                return txt.ToString().Substring(0, dlugosc);
        }

        public string PobierzNazwePodmiotu()
        {
            using (SqlConnection conn = new SqlConnection(m_SubiektConnString))
            {
                conn.Open();

                // Reads the name from the address row of type 8, the same row SprawdzNip reads the
                // tax number from.
                SqlCommand cmd_name = new SqlCommand("SELECT adr_nazwa FROM adr__ewid WHERE adr_typAdresu = 8", conn);
                object nazwa = cmd_name.ExecuteScalar();
                // null means no such row exists, and an empty string is returned instead.
                if (nazwa == null)
                    return "";
                return (string)nazwa;
            }
        }

        /// <summary>
        /// Opens the connection and returns its DataSource, the server named in the connection
        /// string, so a server that cannot be reached throws here.
        /// </summary>
        public string PobierzNazweSerwera()
        {
            using (SqlConnection conn = new SqlConnection(m_SubiektConnString))
            {
                conn.Open();
                return conn.DataSource;
            }
        }
    }
}
