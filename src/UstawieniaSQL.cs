/*
 * Keeps six integer settings in a name/value table in the SQL Server database reached by the given
 * connection string. The constructor makes sure the table exists and then sets in-memory defaults.
 * Wczytaj overwrites those fields with any rows found, and Zapisz writes all six fields back in
 * one batch of insert-or-update statements. Each method opens and disposes its own connection, so
 * none is held between calls. Defaults reach the table only when Zapisz is called.
 */
using System.Data.SqlClient;
using System.Linq;
namespace Dokumenty_zbiorcze
{
    class UstawieniaSQL
    {
        /// <summary>
        /// Shared by every method, each of which opens a fresh connection from it.
        /// </summary>
        private string m_SubiektConnString;

        /// <summary>
        /// Public so callers can change them between Wczytaj and Zapisz. Each field name matches
        /// the us_Nazwa key used for it in both methods.
        /// </summary>
        public int MagazynId;
        public int OkresId;
        public int KategoriaId;
        public int TypDokumentuZK;
        public int TypDokumentuZD;
        public int TypDokumentuPA;

        public UstawieniaSQL(string subiekt_conn_string)
        {
            m_SubiektConnString = subiekt_conn_string;
            // The table is created before the defaults are set. A failed connection throws here,
            // so no instance exists without a reachable database.
            UtworzTabele();

            MagazynId = 0;
            OkresId = 1;
            // Stays -1 unless Wczytaj finds a KategoriaId row.
            KategoriaId = -1;
            TypDokumentuPA = 1;
            TypDokumentuZK = 1;
            TypDokumentuZD = 7;
        }

        /// <summary>
        /// Safe to run on every construction: the INFORMATION_SCHEMA check skips CREATE TABLE when
        /// the table is already there.
        /// </summary>
        private void UtworzTabele()
        {
            using (SqlConnection conn = new SqlConnection(m_SubiektConnString))
            {
                conn.Open();

                // us_Nazwa is the primary key, so there is at most one row per setting.
                // varchar(20) fits the longest key, TypDokumentuZK, at 14 characters.
                string sql_create_table =
                "IF NOT EXISTS( SELECT 1 FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_TYPE='BASE TABLE' AND TABLE_NAME='BRAREVEL_DokumentyZbiorczeUstawienia' ) BEGIN " +
                " CREATE TABLE BRAREVEL_DokumentyZbiorczeUstawienia ( " +
                " us_Nazwa varchar(20) primary key not null, " +
                " us_Wartosc int not null " +
                " ); " +
                "END; ";

                SqlCommand create_table_command = new SqlCommand(sql_create_table, conn);
                create_table_command.ExecuteNonQuery();

            }
        }

        /// <summary>
        /// Call after construction. Only rows present in the table change fields, so defaults fill
        /// any gaps.
        /// </summary>
        public void Wczytaj()
        {
            using (SqlConnection conn = new SqlConnection(m_SubiektConnString))
            {
                conn.Open();

                SqlCommand cmd = new SqlCommand("select * from BRAREVEL_DokumentyZbiorczeUstawienia", conn);

                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Columns are read by position, which relies on select * returning
                        // us_Nazwa then us_Wartosc as created. Both columns are not null, so the
                        // casts do not meet DBNull.
                        string nazwa = (string)reader[0];
                        int wartosc = (int)reader[1];

                        // Unknown names are ignored. For example, if the only row is MagazynId =
                        // 3, MagazynId becomes 3 and TypDokumentuZD keeps its default of 7.
                        switch (nazwa)
                        {
                            case "MagazynId":
                                MagazynId = wartosc;
                                break;
                            case "KategoriaId":
                                KategoriaId = wartosc;
                                break;
                            case "OkresId":
                                OkresId = wartosc;
                                break;
                            case "TypDokumentuZK":
                                TypDokumentuZK = wartosc;
                                break;
                            case "TypDokumentuZD":
                                TypDokumentuZD = wartosc;
                                break;
                            case "TypDokumentuPA":
                                TypDokumentuPA = wartosc;
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Saves all six fields at once, whether or not they changed.
        /// </summary>
        public void Zapisz()
        {
            using (SqlConnection conn = new SqlConnection(m_SubiektConnString))
            {
                conn.Open();

                // For each key, inserts a row if none exists and otherwise updates it. The first
                // save therefore adds six rows, and later saves only update them.
                SqlCommand cmd = new SqlCommand(
                    "IF NOT EXISTS " +
                        "(select 1 from BRAREVEL_DokumentyZbiorczeUstawienia where us_Nazwa = 'MagazynId') " +
                    "INSERT INTO BRAREVEL_DokumentyZbiorczeUstawienia ( us_Nazwa, us_Wartosc ) " +
                        "VALUES ('MagazynId', @MagazynId); " +
                    "ELSE " +
                        "UPDATE BRAREVEL_DokumentyZbiorczeUstawienia set us_Wartosc = @MagazynId where us_Nazwa = 'MagazynId';" +
                    "IF NOT EXISTS " +
                        "(select 1 from BRAREVEL_DokumentyZbiorczeUstawienia where us_Nazwa = 'KategoriaId') " +
                    "INSERT INTO BRAREVEL_DokumentyZbiorczeUstawienia ( us_Nazwa, us_Wartosc ) " +
                        "VALUES ('KategoriaId', @KategoriaId); " +
                    "ELSE " +
                        "UPDATE BRAREVEL_DokumentyZbiorczeUstawienia set us_Wartosc = @KategoriaId where us_Nazwa = 'KategoriaId';" +
                    "IF NOT EXISTS " +
                        "(select 1 from BRAREVEL_DokumentyZbiorczeUstawienia where us_Nazwa = 'OkresId') " +
                    "INSERT INTO BRAREVEL_DokumentyZbiorczeUstawienia ( us_Nazwa, us_Wartosc ) " +
                        "VALUES ('OkresId', @OkresId); " +
                    "ELSE " +
                        "UPDATE BRAREVEL_DokumentyZbiorczeUstawienia set us_Wartosc = @OkresId where us_Nazwa = 'OkresId'" +
                    "IF NOT EXISTS " +
                        "(select 1 from BRAREVEL_DokumentyZbiorczeUstawienia where us_Nazwa = 'TypDokumentuZK') " +
                    "INSERT INTO BRAREVEL_DokumentyZbiorczeUstawienia ( us_Nazwa, us_Wartosc ) " +
                        "VALUES ('TypDokumentuZK', @TypDokumentuZK); " +
                    "ELSE " +
                        "UPDATE BRAREVEL_DokumentyZbiorczeUstawienia set us_Wartosc = @TypDokumentuZK where us_Nazwa = 'TypDokumentuZK'" +
                    "IF NOT EXISTS " +
                        "(select 1 from BRAREVEL_DokumentyZbiorczeUstawienia where us_Nazwa = 'TypDokumentuZD') " +
                    "INSERT INTO BRAREVEL_DokumentyZbiorczeUstawienia ( us_Nazwa, us_Wartosc ) " +
                        "VALUES ('TypDokumentuZD', @TypDokumentuZD); " +
                    "ELSE " +
                        "UPDATE BRAREVEL_DokumentyZbiorczeUstawienia set us_Wartosc = @TypDokumentuZD where us_Nazwa = 'TypDokumentuZD'" +
                    "IF NOT EXISTS " +
                        "(select 1 from BRAREVEL_DokumentyZbiorczeUstawienia where us_Nazwa = 'TypDokumentuPA') " +
                    "INSERT INTO BRAREVEL_DokumentyZbiorczeUstawienia ( us_Nazwa, us_Wartosc ) " +
                        "VALUES ('TypDokumentuPA', @TypDokumentuPA); " +
                    "ELSE " +
                        "UPDATE BRAREVEL_DokumentyZbiorczeUstawienia set us_Wartosc = @TypDokumentuPA where us_Nazwa = 'TypDokumentuPA'", conn);

                // Values are bound as typed Int parameters rather than written into the SQL text.
                // Each parameter name matches a placeholder in the batch above.
                cmd.Parameters.Add("@MagazynId", System.Data.SqlDbType.Int).Value = MagazynId;
                cmd.Parameters.Add("@KategoriaId", System.Data.SqlDbType.Int).Value = KategoriaId;
                cmd.Parameters.Add("@OkresId", System.Data.SqlDbType.Int).Value = OkresId;
                cmd.Parameters.Add("@TypDokumentuZK", System.Data.SqlDbType.Int).Value = TypDokumentuZK;
                cmd.Parameters.Add("@TypDokumentuZD", System.Data.SqlDbType.Int).Value = TypDokumentuZD;
                cmd.Parameters.Add("@TypDokumentuPA", System.Data.SqlDbType.Int).Value = TypDokumentuPA;

                // The whole batch runs in a single round trip.
                cmd.ExecuteNonQuery();

            }
        }
    }
}
