/*
 * Keeps the program's connection settings in one XML file: server, database, login, password and a
 * Windows-authentication flag for SQL Server, plus a numeric user and a password for Sfera. The
 * constructor sets empty defaults and then lets odczytajPlik overwrite them from the file. Zapisz
 * rebuilds the file with utworzPlik and then fills its nodes from memory. Passwords go through
 * Szyfrowanie.Szyfruj on the way to the file and Szyfrowanie.Deszyfruj on the way back, so the
 * file and memory hold them in different forms.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using System.Xml;

namespace Dokumenty_zbiorcze
{
    class UstawieniaXML
    {
        /// <summary>
        /// A value type: copying MsSqlServer into a local and setting properties on the copy leaves
        /// this object's field unchanged, so callers change the field in place.
        /// </summary>
        public struct _MsSQLServer
        {
            private string _serwer;
            private string _baza;
            private string _login;
            private string _haslo;
            private bool autentykacja_windows;

            public string Serwer
            {
                get { return _serwer; }
                set { _serwer = value; }
            }

            public string BazaDanych
            {
                get { return _baza; }
                set { _baza = value; }
            }

            public string Uzytkownik
            {
                get { return _login; }
                set { _login = value; }
            }

            public string Haslo
            {
                get { return _haslo; }
                set { _haslo = value; }
            }

            public bool AutentykacjaWindows
            {
                get { return autentykacja_windows; }
                set { autentykacja_windows = value; }
            }

            /// <summary>
            /// With Windows authentication the login and password are left out, e.g. server "srv",
            /// database "db" gives "Data Source=srv;Initial Catalog=db;Integrated Security=True".
            /// Values holding ';' or '=' are quoted, so they reach the server as they were typed.
            /// </summary>
            public string ConnString
            {
                get
                {
                    string conn = "";
                    if (autentykacja_windows)
                        conn = new SqlConnectionStringBuilder { DataSource = _serwer, InitialCatalog = _baza, IntegratedSecurity = true }.ConnectionString;
                    else
                        conn = new SqlConnectionStringBuilder { DataSource = _serwer, InitialCatalog = _baza, UserID = _login, Password = _haslo }.ConnectionString;
                    return conn;
                }
            }
        }

        /// <summary>
        /// Like _MsSQLServer this is a value type; Uzytkownik is an int, so its text in the file
        /// must parse as a number when read.
        /// </summary>
        public struct _Sfera
        {
            private int _uzytkownik;
            private string _haslo;

            public int Uzytkownik
            {
                get { return _uzytkownik; }
                set { _uzytkownik = value; }
            }

            public string Haslo
            {
                get { return _haslo; }
                set { _haslo = value; }
            }
        }
        
        public _MsSQLServer MsSqlServer;
        public _Sfera Sfera;
        
        public UstawieniaXML()
        {
            // Defaults come first so no string is left null; if reading fails part way, the fields
            // already read keep the file's values and the rest keep these.
            MsSqlServer.AutentykacjaWindows = false;
            MsSqlServer.BazaDanych = "";
            MsSqlServer.Haslo = "";
            MsSqlServer.Serwer = "";
            MsSqlServer.Uzytkownik = "";

            Sfera.Uzytkownik = 0;
            Sfera.Haslo = "";
            
            try
            {
                odczytajPlik();
            }
            catch
            {
                // Any read failure (missing file, missing node, non-numeric user) ends here. Only a
                // missing file is written anew with empty values; an existing one keeps its values
                // until Zapisz.
                if (!File.Exists(PlikKonfiguracja))
                    utworzPlik();
            }
        }
        
        /// <summary>
        /// Overwrites the file with the full node tree and empty values; odczytajPlik and Zapisz
        /// both address exactly these element paths, so renaming one here means changing all three.
        /// </summary>
        private void utworzPlik()
        {
            XmlTextWriter xmlTxtWriter = new XmlTextWriter(PlikKonfiguracja, System.Text.Encoding.Default);
            xmlTxtWriter.Formatting = Formatting.Indented;
            xmlTxtWriter.WriteStartDocument();
            xmlTxtWriter.WriteStartElement("Konfiguracja");

            xmlTxtWriter.WriteStartElement("Ms_SQL_Server");
            xmlTxtWriter.WriteElementString("Serwer", "");
            xmlTxtWriter.WriteElementString("Baza", "");
            xmlTxtWriter.WriteElementString("Uzytkownik", "");
            // Even the empty password goes through Szyfruj, so odczytajPlik can hand every stored
            // Haslo to Deszyfruj the same way.
            xmlTxtWriter.WriteElementString("Haslo", Szyfrowanie.Szyfruj(""));
            xmlTxtWriter.WriteElementString("Autentykacja_windows", "0");
            xmlTxtWriter.WriteEndElement();

            xmlTxtWriter.WriteStartElement("Sfera");
            xmlTxtWriter.WriteElementString("Uzytkownik", "0");
            xmlTxtWriter.WriteElementString("Haslo", Szyfrowanie.Szyfruj(""));
            xmlTxtWriter.WriteEndElement();

            xmlTxtWriter.WriteEndElement();
            xmlTxtWriter.WriteEndDocument();
            xmlTxtWriter.Close();
        }


        /// <summary>
        /// The getter creates the folder as a side effect, so every read, create or save first
        /// makes sure the directory exists; the file sits in a fixed subfolder named after
        /// Application.ProductName under the common application data folder.
        /// </summary>
        private string PlikKonfiguracja
        {
            get
            {
                string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"MITEFEN\" + System.Windows.Forms.Application.ProductName);
                if (!Directory.Exists(folder))
                    Directory.CreateDirectory(folder);
                // The result of Path.Combine has no trailing separator here, so one is added
                // before the file name.
                if (!folder.EndsWith(@"\"))
                    folder += @"\";
                return folder + "konfiguracja.xml";
            }
        }

        public void odczytajPlik()
        {
            XmlDocument plik = new XmlDocument();
            // With a null resolver, Load never fetches external DTDs or entities that the file
            // names.
            plik.XmlResolver = null;
            plik.Load(PlikKonfiguracja);

            // A missing node gives null and the next InnerText throws, which stops reading at that
            // field.
            XmlNode nodeToRead = plik.SelectSingleNode("./Konfiguracja/Ms_SQL_Server/Serwer");
            MsSqlServer.Serwer = nodeToRead.InnerText;
            nodeToRead = plik.SelectSingleNode("./Konfiguracja/Ms_SQL_Server/Baza");
            MsSqlServer.BazaDanych = nodeToRead.InnerText;
            nodeToRead = plik.SelectSingleNode("./Konfiguracja/Ms_SQL_Server/Uzytkownik");
            MsSqlServer.Uzytkownik = nodeToRead.InnerText;
            nodeToRead = plik.SelectSingleNode("./Konfiguracja/Ms_SQL_Server/Haslo");
            MsSqlServer.Haslo = Szyfrowanie.Deszyfruj(nodeToRead.InnerText);
            nodeToRead = plik.SelectSingleNode("./Konfiguracja/Ms_SQL_Server/Autentykacja_windows");
            // Only the exact text "0" means SQL login; "1", "true" or an empty element all turn
            // Windows authentication on.
            MsSqlServer.AutentykacjaWindows = nodeToRead.InnerText != "0";

            nodeToRead = plik.SelectSingleNode("./Konfiguracja/Sfera/Uzytkownik");
            // Convert.ToInt32 throws on empty or non-numeric text and on values beyond int range,
            // and then Sfera.Haslo is not read.
            Sfera.Uzytkownik = Convert.ToInt32(nodeToRead.InnerText);
            nodeToRead = plik.SelectSingleNode("./Konfiguracja/Sfera/Haslo");
            Sfera.Haslo = Szyfrowanie.Deszyfruj(nodeToRead.InnerText);
        }

        /// <summary>
        /// Writes every node from memory into a file made anew, so a damaged file is saved too.
        /// </summary>
        public void Zapisz()
        {
            // Recreating the file first means every node below exists, so no SelectSingleNode call
            // here returns null; until Save, the file holds only the empty defaults.
            utworzPlik();
            XmlDocument plik = new XmlDocument();
            plik.XmlResolver = null;
            plik.Load(PlikKonfiguracja);
            XmlNode nodeToWrite = plik.SelectSingleNode("./Konfiguracja/Ms_SQL_Server/Serwer");
            nodeToWrite.InnerText = MsSqlServer.Serwer;
            nodeToWrite = plik.SelectSingleNode("./Konfiguracja/Ms_SQL_Server/Baza");
            nodeToWrite.InnerText = MsSqlServer.BazaDanych;
            nodeToWrite = plik.SelectSingleNode("./Konfiguracja/Ms_SQL_Server/Uzytkownik");
            nodeToWrite.InnerText = MsSqlServer.Uzytkownik;
            nodeToWrite = plik.SelectSingleNode("./Konfiguracja/Ms_SQL_Server/Haslo");
            nodeToWrite.InnerText = Szyfrowanie.Szyfruj(MsSqlServer.Haslo);
            nodeToWrite = plik.SelectSingleNode("./Konfiguracja/Ms_SQL_Server/Autentykacja_windows");
            // Written as "1" or "0", which matches the check in odczytajPlik.
            nodeToWrite.InnerText = MsSqlServer.AutentykacjaWindows ? "1" : "0";

            nodeToWrite = plik.SelectSingleNode("./Konfiguracja/Sfera/Uzytkownik");
            nodeToWrite.InnerText = Sfera.Uzytkownik.ToString();
            nodeToWrite = plik.SelectSingleNode("./Konfiguracja/Sfera/Haslo");
            nodeToWrite.InnerText = Szyfrowanie.Szyfruj(Sfera.Haslo);

            plik.Save(PlikKonfiguracja);
        }
    }
}
