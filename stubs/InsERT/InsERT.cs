// Stand-in for Sfera, the COM API of the Subiekt program (namespace InsERT), which can't be had
// here. It holds only the members that the collective-documents program calls and works on
// Subiekt's database through System.Data.SqlClient. The program releases every
// SuDokumentyManager and SuDokument with Marshal.ReleaseComObject, so both are handed out as COM
// objects: the manager as a class deriving from a COM class (its methods run directly, and it
// keeps no instance fields), a document as a COM wrapper around a Dokument.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace InsERT
{
    public enum AutentykacjaEnum { gtaAutentykacjaSql, gtaAutentykacjaWindows }

    public enum SubiektDokumentEnum { gtaSubiektDokumentZD = 15, gtaSubiektDokumentZK = 16 }

    public enum SubiektDokumentStatusEnum { gtaSubiektDokumentStatusZrealizowany = 8 }

    public interface GT
    {
        string Serwer { get; set; }
        string Baza { get; set; }
        string Uzytkownik { get; set; }
        string UzytkownikHaslo { get; set; }
        AutentykacjaEnum Autentykacja { get; set; }
        string Operator { get; set; }
        string OperatorHaslo { get; set; }
        object Uruchom(int tryb, int opcje);
    }

    public class GTClass : GT
    {
        /// <summary>
        /// Setting for tests: Wyswietl saves the document at once instead of showing its window.
        /// </summary>
        public static bool ZapiszBezOkna;

        public string Serwer { get; set; }
        public string Baza { get; set; }
        public string Uzytkownik { get; set; }
        public string UzytkownikHaslo { get; set; }
        public AutentykacjaEnum Autentykacja { get; set; }
        public string Operator { get; set; }
        public string OperatorHaslo { get; set; }

        /// <summary>
        /// Opens Subiekt on the database; the operator's sign-in is not checked by this stand-in.
        /// </summary>
        public object Uruchom(int tryb, int opcje)
        {
            SqlConnectionStringBuilder csb = new SqlConnectionStringBuilder();
            csb.DataSource = Serwer;
            csb.InitialCatalog = Baza;
            if (Autentykacja == AutentykacjaEnum.gtaAutentykacjaWindows)
                csb.IntegratedSecurity = true;
            else
            {
                csb.UserID = Uzytkownik;
                csb.Password = UzytkownikHaslo;
            }
            using (SqlConnection conn = new SqlConnection(csb.ConnectionString))
                conn.Open();
            return new Subiekt(csb.ConnectionString);
        }
    }

    public class Subiekt
    {
        internal readonly string Polaczenie;

        internal Subiekt(string polaczenie)
        {
            Polaczenie = polaczenie;
        }

        /// <summary>
        /// Warehouse of the documents created from now on.
        /// </summary>
        public int MagazynId { get; set; }

        public SuDokumentyManager SuDokumentyManager
        {
            get
            {
                InsERT.SuDokumentyManager.Biezacy = this;
                return (SuDokumentyManager)Marshal.GetTypedObjectForIUnknown(Marshal.GetIUnknownForObject(new object()), typeof(SuDokumentyManager));
            }
        }
    }

    [ComImport, Guid("6E1F5B0C-7A43-4C55-9A2E-3B1D0F6C8A11")]
    public class ObiektSfery
    {
    }

    public class SuDokumentyManager : ObiektSfery
    {
        // Static, since an instance of this COM class can't keep fields of its own.
        internal static Subiekt Biezacy;

        public SuDokument DodajFS() { return Nowy(2, 0, "FS"); }
        public SuDokument DodajFSd() { return Nowy(2, 1, "FSd"); }
        public SuDokument DodajRS() { return Nowy(3, 0, "RS"); }
        public SuDokument DodajWZ() { return Nowy(11, 0, "WZ"); }
        public SuDokument DodajPA() { return Nowy(21, 0, "PA"); }
        public SuDokument DodajPAi() { return Nowy(21, 2, "PAi"); }
        public SuDokument DodajFZ() { return Nowy(1, 0, "FZ"); }
        public SuDokument DodajPZ() { return Nowy(10, 0, "PZ"); }
        public SuDokument DodajPZv() { return Nowy(10, 1, "PZv"); }
        public SuDokument DodajZK() { return Nowy((int)SubiektDokumentEnum.gtaSubiektDokumentZK, 0, "ZK"); }
        public SuDokument DodajZD() { return Nowy((int)SubiektDokumentEnum.gtaSubiektDokumentZD, 0, "ZD"); }

        public SuDokument WczytajDokument(int id)
        {
            return Dokument.Opakuj(new Dokument(Biezacy.Polaczenie, id));
        }

        private static SuDokument Nowy(int typ, int podtyp, string symbol)
        {
            return Dokument.Opakuj(new Dokument(Biezacy.Polaczenie, Biezacy.MagazynId, typ, podtyp, symbol));
        }
    }

    [ComImport, Guid("2C7D9E41-58B6-4F0A-8D13-A94E6B27C302"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface SuDokument
    {
        int KontrahentId { set; }
        int OdbiorcaId { set; }
        int PoziomCenyId { set; }
        int LiczonyOdCenNetto { set; }
        bool Rezerwacja { set; }
        string Uwagi { set; }
        int Typ { get; }
        SubiektDokumentStatusEnum StatusDokumentu { set; }
        object Identyfikator { get; }
        object NumerPelny { get; }
        SuPozycje Pozycje { get; }
        void Wyswietl(bool tylkoDoOdczytu);
        void Zapisz();
        void Zamknij();
    }

    [ComImport, Guid("9A04C6D2-1E7B-4B38-B5F9-0C2E81D47A63"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface SuPozycje
    {
        int Liczba { get; }
        object Dodaj(object towarId);
        object get_Element(int indeks);
    }

    [ComImport, Guid("D38B2F70-4C19-4E6A-9B85-57A1E0C39F24"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface SuPozycja
    {
        int TowarId { get; }
        decimal IloscJm { get; set; }
        decimal CenaNettoPrzedRabatem { set; }
        decimal CenaBruttoPrzedRabatem { set; }
        decimal RabatProcent { set; }
    }

    /// <summary>
    /// A trade document of Subiekt: new until Zapisz gives it an id and a number, or loaded by id.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class Dokument : SuDokument, SuPozycje
    {
        private readonly string m_Polaczenie;
        private readonly List<Pozycja> m_Pozycje = new List<Pozycja>();
        private int m_Id, m_Typ, m_Podtyp, m_MagazynId, m_Status;
        private string m_Symbol, m_NumerPelny;
        private int m_KontrahentId, m_OdbiorcaId, m_PoziomCen = 1, m_CenyTyp = 1;
        private bool m_Rezerwacja;
        private string m_Uwagi = "";

        internal Dokument(string polaczenie, int magazyn_id, int typ, int podtyp, string symbol)
        {
            m_Polaczenie = polaczenie;
            m_MagazynId = magazyn_id;
            m_Typ = typ;
            m_Podtyp = podtyp;
            m_Symbol = symbol;
            // Orders start unrealised; other documents are closed once saved.
            m_Status = typ == (int)SubiektDokumentEnum.gtaSubiektDokumentZD || typ == (int)SubiektDokumentEnum.gtaSubiektDokumentZK ? 6 : 2;
        }

        internal Dokument(string polaczenie, int id)
        {
            m_Polaczenie = polaczenie;
            using (SqlConnection conn = Otworz())
            {
                SqlCommand cmd = new SqlCommand("select dok_Typ, dok_Status, dok_NrPelny from dok__Dokument where dok_Id = @id", conn);
                cmd.Parameters.Add("@id", SqlDbType.Int).Value = id;
                using (SqlDataReader r = cmd.ExecuteReader())
                {
                    if (!r.Read())
                        throw new Exception("Nie znaleziono dokumentu o identyfikatorze " + id + ".");
                    m_Id = id;
                    m_Typ = (int)r[0];
                    m_Status = (int)r[1];
                    m_NumerPelny = (string)r[2];
                }
                cmd.CommandText = "select ob_TowId, ob_Ilosc, ob_CenaNetto, ob_Rabat from dok_Pozycja where ob_DokHanId = @id order by ob_Id";
                using (SqlDataReader r = cmd.ExecuteReader())
                    while (r.Read())
                        m_Pozycje.Add(new Pozycja((int)r[0], (decimal)r[1], (decimal)r[2], (decimal)r[3]));
            }
        }

        internal static SuDokument Opakuj(Dokument dokument)
        {
            IntPtr com = Marshal.GetComInterfaceForObject(dokument, typeof(SuDokument));
            return (SuDokument)Marshal.GetTypedObjectForIUnknown(com, typeof(ObiektSfery));
        }

        private SqlConnection Otworz()
        {
            SqlConnection conn = new SqlConnection(m_Polaczenie);
            conn.Open();
            return conn;
        }

        public int KontrahentId { set { m_KontrahentId = value; } }
        public int OdbiorcaId { set { m_OdbiorcaId = value; } }
        public int PoziomCenyId { set { m_PoziomCen = value; } }
        public int LiczonyOdCenNetto { set { m_CenyTyp = value; } }
        public bool Rezerwacja { set { m_Rezerwacja = value; } }
        public string Uwagi { set { m_Uwagi = value; } }
        public int Typ { get { return m_Typ; } }
        public SubiektDokumentStatusEnum StatusDokumentu { set { m_Status = (int)value; } }
        public object Identyfikator { get { return m_Id == 0 ? (object)DBNull.Value : m_Id; } }
        public object NumerPelny { get { return m_NumerPelny; } }
        // The document is its own list of lines.
        public SuPozycje Pozycje { get { return this; } }

        public int Liczba { get { return m_Pozycje.Count; } }

        public object get_Element(int indeks)
        {
            return m_Pozycje[indeks - 1];
        }

        /// <summary>
        /// Adds a line of the item at its list price; the caller may set another price.
        /// </summary>
        public object Dodaj(object towarId)
        {
            using (SqlConnection conn = Otworz())
            {
                SqlCommand cmd = new SqlCommand("select tw_Nazwa, tw_StawkaVat, tw_CenaNetto from tw__Towar where tw_Id = @id", conn);
                cmd.Parameters.Add("@id", SqlDbType.Int).Value = Convert.ToInt32(towarId);
                using (SqlDataReader r = cmd.ExecuteReader())
                {
                    if (!r.Read())
                        throw new Exception("Nie znaleziono towaru o identyfikatorze " + towarId + ".");
                    Pozycja pozycja = new Pozycja(Convert.ToInt32(towarId), 1, (decimal)r[2], 0);
                    pozycja.Nazwa = (string)r[0];
                    pozycja.StawkaVat = (decimal)r[1];
                    m_Pozycje.Add(pozycja);
                    return pozycja;
                }
            }
        }

        /// <summary>
        /// Subiekt's document window: the lines with their quantities, which the user may change,
        /// and buttons that save the document or leave it unsaved.
        /// </summary>
        public void Wyswietl(bool tylkoDoOdczytu)
        {
            if (!GTClass.ZapiszBezOkna)
            {
                using (Form okno = new Form())
                {
                    DataGridView siatka = new DataGridView();
                    siatka.Dock = DockStyle.Fill;
                    siatka.AllowUserToAddRows = false;
                    siatka.ReadOnly = tylkoDoOdczytu;
                    siatka.Columns.Add("Towar", "Towar");
                    siatka.Columns.Add("Ilosc", "Ilość");
                    siatka.Columns.Add("Cena", "Cena netto");
                    siatka.Columns[0].ReadOnly = siatka.Columns[2].ReadOnly = true;
                    siatka.Columns[1].ValueType = typeof(decimal);
                    foreach (Pozycja p in m_Pozycje)
                        siatka.Rows.Add(p.Nazwa, p.IloscJm, p.CenaNetto);

                    FlowLayoutPanel przyciski = new FlowLayoutPanel();
                    przyciski.Dock = DockStyle.Bottom;
                    przyciski.FlowDirection = FlowDirection.RightToLeft;
                    przyciski.Height = 34;
                    Button bnAnuluj = new Button();
                    bnAnuluj.Text = "Anuluj";
                    bnAnuluj.DialogResult = DialogResult.Cancel;
                    Button bnZapisz = new Button();
                    bnZapisz.Text = "Zapisz";
                    bnZapisz.DialogResult = DialogResult.OK;
                    bnZapisz.Enabled = !tylkoDoOdczytu;
                    przyciski.Controls.Add(bnAnuluj);
                    przyciski.Controls.Add(bnZapisz);

                    okno.Text = "Subiekt - " + m_Symbol + " (nowy dokument)";
                    okno.Size = new System.Drawing.Size(520, 320);
                    okno.StartPosition = FormStartPosition.CenterScreen;
                    okno.Controls.Add(siatka);
                    okno.Controls.Add(przyciski);
                    okno.AcceptButton = bnZapisz;
                    okno.CancelButton = bnAnuluj;
                    if (okno.ShowDialog() != DialogResult.OK)
                        return;
                    siatka.EndEdit();
                    for (int i = 0; i < m_Pozycje.Count; i++)
                        m_Pozycje[i].IloscJm = Convert.ToDecimal(siatka.Rows[i].Cells[1].Value);
                }
            }
            Zapisz();
        }

        /// <summary>
        /// A new document gets an id, a number and its lines; a loaded one stores its status.
        /// </summary>
        public void Zapisz()
        {
            using (SqlConnection conn = Otworz())
            {
                SqlCommand cmd = new SqlCommand("", conn);
                cmd.Parameters.Add("@id", SqlDbType.Int).Value = m_Id;
                cmd.Parameters.Add("@status", SqlDbType.Int).Value = m_Status;
                if (m_Id != 0)
                {
                    cmd.CommandText = "update dok__Dokument set dok_Status = @status where dok_Id = @id";
                    cmd.ExecuteNonQuery();
                    return;
                }

                cmd.CommandText = "select coalesce(max(dok_Id), 0) + 1 from dok__Dokument";
                m_Id = (int)cmd.ExecuteScalar();
                cmd.Parameters["@id"].Value = m_Id;
                cmd.Parameters.Add("@typ", SqlDbType.Int).Value = m_Typ;
                cmd.Parameters.Add("@podtyp", SqlDbType.Int).Value = m_Podtyp;
                cmd.CommandText = "select coalesce(max(dok_Nr), 0) + 1 from dok__Dokument where dok_Typ = @typ and dok_Podtyp = @podtyp";
                int nr = (int)cmd.ExecuteScalar();
                m_NumerPelny = m_Symbol + " " + nr + "/" + DateTime.Today.Year;

                decimal netto = 0, brutto = 0;
                foreach (Pozycja p in m_Pozycje)
                {
                    netto += p.WartoscNetto;
                    brutto += Math.Round(p.WartoscNetto * (1 + p.StawkaVat / 100), 2);
                }

                cmd.Parameters.Add("@kh", SqlDbType.Int).Value = m_KontrahentId == 0 ? (object)DBNull.Value : m_KontrahentId;
                cmd.CommandText = "select max(adrh_Id) from adr_historia where adrh_IdObiektu = @kh";
                cmd.Parameters.Add("@adrh", SqlDbType.Int).Value = cmd.ExecuteScalar();
                cmd.Parameters.Add("@nr", SqlDbType.Int).Value = nr;
                cmd.Parameters.Add("@nrpelny", SqlDbType.NVarChar).Value = m_NumerPelny;
                cmd.Parameters.Add("@mag", SqlDbType.Int).Value = m_MagazynId;
                cmd.Parameters.Add("@data", SqlDbType.DateTime).Value = DateTime.Today;
                cmd.Parameters.Add("@odbiorca", SqlDbType.Int).Value = m_OdbiorcaId == 0 ? (object)DBNull.Value : m_OdbiorcaId;
                cmd.Parameters.Add("@poziom", SqlDbType.Int).Value = m_PoziomCen;
                cmd.Parameters.Add("@cenytyp", SqlDbType.Int).Value = m_CenyTyp;
                cmd.Parameters.Add("@netto", SqlDbType.Decimal).Value = netto;
                cmd.Parameters.Add("@brutto", SqlDbType.Decimal).Value = brutto;
                cmd.Parameters.Add("@uwagi", SqlDbType.NVarChar).Value = m_Uwagi;
                cmd.Parameters.Add("@rezerwacja", SqlDbType.Bit).Value = m_Rezerwacja;
                cmd.CommandText = "insert into dok__Dokument (dok_Id, dok_Typ, dok_Podtyp, dok_Nr, dok_NrPelny, dok_MagId, dok_DataWyst, " +
                    "dok_PlatnikId, dok_PlatnikAdreshId, dok_OdbiorcaId, dok_CenyPoziom, dok_CenyTyp, dok_WartNetto, dok_WartBrutto, dok_Status, dok_Uwagi, dok_Rezerwacja) " +
                    "values (@id, @typ, @podtyp, @nr, @nrpelny, @mag, @data, @kh, @adrh, @odbiorca, @poziom, @cenytyp, @netto, @brutto, @status, @uwagi, @rezerwacja)";
                cmd.ExecuteNonQuery();

                SqlCommand cmd_pozycja = new SqlCommand("insert into dok_Pozycja (ob_DokHanId, ob_TowId, ob_Ilosc, ob_CenaNetto, ob_CenaBrutto, ob_Rabat) " +
                    "values (@id, @tow, @ilosc, @netto, @brutto, @rabat)", conn);
                cmd_pozycja.Parameters.Add("@id", SqlDbType.Int).Value = m_Id;
                cmd_pozycja.Parameters.Add("@tow", SqlDbType.Int);
                cmd_pozycja.Parameters.Add("@ilosc", SqlDbType.Decimal);
                cmd_pozycja.Parameters.Add("@netto", SqlDbType.Decimal);
                cmd_pozycja.Parameters.Add("@brutto", SqlDbType.Decimal);
                cmd_pozycja.Parameters.Add("@rabat", SqlDbType.Decimal);
                foreach (Pozycja p in m_Pozycje)
                {
                    cmd_pozycja.Parameters["@tow"].Value = p.TowarId;
                    cmd_pozycja.Parameters["@ilosc"].Value = p.IloscJm;
                    cmd_pozycja.Parameters["@netto"].Value = p.CenaNetto;
                    cmd_pozycja.Parameters["@brutto"].Value = Math.Round(p.CenaNetto * (1 + p.StawkaVat / 100), 2);
                    cmd_pozycja.Parameters["@rabat"].Value = p.Rabat;
                    cmd_pozycja.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// In this stub Zamknij does nothing, because a document keeps no connection or window open
        /// between calls. In Sfera, Zamknij closes the document object, and it cannot be used after
        /// that.
        /// </summary>
        public void Zamknij()
        {
        }
    }

    [ClassInterface(ClassInterfaceType.None)]
    public class Pozycja : SuPozycja
    {
        internal string Nazwa;
        internal decimal StawkaVat, CenaNetto, Rabat;

        internal Pozycja(int towar_id, decimal ilosc, decimal cena_netto, decimal rabat)
        {
            TowarId = towar_id;
            IloscJm = ilosc;
            CenaNetto = cena_netto;
            Rabat = rabat;
        }

        public int TowarId { get; private set; }
        public decimal IloscJm { get; set; }
        public decimal CenaNettoPrzedRabatem { set { CenaNetto = value; } }
        public decimal CenaBruttoPrzedRabatem { set { CenaNetto = Math.Round(value / (1 + StawkaVat / 100), 2); } }
        public decimal RabatProcent { set { Rabat = value; } }

        internal decimal WartoscNetto
        {
            get { return Math.Round(IloscJm * CenaNetto * (1 - Rabat / 100), 2); }
        }
    }
}
