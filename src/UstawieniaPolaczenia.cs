using System;
using System.Windows.Forms;

namespace Dokumenty_zbiorcze
{
    /// <summary>
    /// Konfiguracja / Ustawienia połączenia: edits the SQL Server and Sfera settings of an
    /// UstawieniaXML; OK saves them to konfiguracja.xml, Cancel leaves them as they were.
    /// </summary>
    partial class UstawieniaPolaczenia : Form
    {
        private UstawieniaXML m_Ustawienia;

        public UstawieniaPolaczenia(UstawieniaXML ustawienia)
        {
            InitializeComponent();

            m_Ustawienia = ustawienia;
            tbSerwer.Text = ustawienia.MsSqlServer.Serwer;
            tbBaza.Text = ustawienia.MsSqlServer.BazaDanych;
            tbUzytkownik.Text = ustawienia.MsSqlServer.Uzytkownik;
            tbHaslo.Text = ustawienia.MsSqlServer.Haslo;
            cbAutentykacjaWindows.Checked = ustawienia.MsSqlServer.AutentykacjaWindows;
            tbHasloSfery.Text = ustawienia.Sfera.Haslo;
            // Setting the id shows the user's name through nudUzytkownik_ValueChanged.
            nudUzytkownik.Value = ustawienia.Sfera.Uzytkownik;
        }

        /// <summary>
        /// The SQL Server settings as typed, not yet saved.
        /// </summary>
        private UstawieniaXML._MsSQLServer PobierzSerwer()
        {
            UstawieniaXML._MsSQLServer serwer = new UstawieniaXML._MsSQLServer();
            serwer.Serwer = tbSerwer.Text;
            serwer.BazaDanych = tbBaza.Text;
            serwer.Uzytkownik = tbUzytkownik.Text;
            serwer.Haslo = tbHaslo.Text;
            serwer.AutentykacjaWindows = cbAutentykacjaWindows.Checked;
            return serwer;
        }

        /// <summary>
        /// Shows the name of the Subiekt user with the chosen id, or nothing when the connection
        /// fails or no such user exists; returns whether the connection works.
        /// </summary>
        private bool PokazNazweUzytkownika()
        {
            string conn_string = PobierzSerwer().ConnString;
            bool polaczono = DokumentyZbiorcze.SprawdzPolaczenieMSSQL(conn_string);
            lblNazwaUzytkownika.Text = polaczono ? new DokumentyZbiorcze(conn_string, null, m_Ustawienia).PobierzNazweUzytkownikaSubiekta((int)nudUzytkownik.Value) : "";
            return polaczono;
        }

        private void bnTestuj_Click(object sender, EventArgs e)
        {
            if (PokazNazweUzytkownika())
                MessageBox.Show("Połączenie z serwerem MS SQL zostało nawiązane.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            else
                MessageBox.Show("Nie udało się połączyć z serwerem MS SQL.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void nudUzytkownik_ValueChanged(object sender, EventArgs e)
        {
            PokazNazweUzytkownika();
        }

        private void cbAutentykacjaWindows_CheckedChanged(object sender, EventArgs e)
        {
            tbUzytkownik.Enabled = tbHaslo.Enabled = !cbAutentykacjaWindows.Checked;
        }

        private void bnOK_Click(object sender, EventArgs e)
        {
            m_Ustawienia.MsSqlServer = PobierzSerwer();
            m_Ustawienia.Sfera.Uzytkownik = (int)nudUzytkownik.Value;
            m_Ustawienia.Sfera.Haslo = tbHasloSfery.Text;
            m_Ustawienia.Zapisz();
        }
    }
}
