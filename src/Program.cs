using System;
using System.Windows.Forms;

namespace Dokumenty_zbiorcze
{
    static class Program
    {
        /// <summary>
        /// Reads konfiguracja.xml and asks for the connection until it works; the main window
        /// then runs the licence checks and ends the program when they refuse the database.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            UstawieniaXML ustawienia = new UstawieniaXML();
            while (!DokumentyZbiorcze.SprawdzPolaczenieMSSQL(ustawienia.MsSqlServer.ConnString))
            {
                using (UstawieniaPolaczenia frm_ustawienia = new UstawieniaPolaczenia(ustawienia))
                {
                    if (frm_ustawienia.ShowDialog() != DialogResult.OK)
                        return;
                }
            }

            OknoGlowne okno = new OknoGlowne(ustawienia);
            if (okno.Polacz())
                Application.Run(okno);
        }
    }
}
