using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace Dokumenty_zbiorcze
{
    /// <summary>
    /// The main window: the filters, a tab each for ZK, ZD and PA, and the generation of the
    /// collective document from the rows selected on the current tab.
    /// </summary>
    partial class OknoGlowne : Form
    {
        private UstawieniaXML m_xmlUstawienia;
        private UstawieniaSQL m_UstawieniaSQL;
        private DokumentyZbiorcze m_DokumentyZbiorcze;

        // Set while the lists are filled, so their change events do not query the database.
        private bool m_bWypelnianie;

        public OknoGlowne(UstawieniaXML xml_ustawienia)
        {
            InitializeComponent();
            m_xmlUstawienia = xml_ustawienia;
        }

        /// <summary>
        /// Connects with the current settings and fills the window; false when the licence checks
        /// refuse the database.
        /// </summary>
        public bool Polacz()
        {
            string conn_string = m_xmlUstawienia.MsSqlServer.ConnString;
            m_DokumentyZbiorcze = new DokumentyZbiorcze(conn_string, dataSet, m_xmlUstawienia);

            if (!m_DokumentyZbiorcze.ZabezpieczenieCzasowe() || !m_DokumentyZbiorcze.SprawdzNip())
            {
                MessageBox.Show("Program nie posiada licencji dla tego podmiotu.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            Text = Application.ProductName + " - " + m_DokumentyZbiorcze.PobierzNazwePodmiotu() + " (" + m_DokumentyZbiorcze.PobierzNazweSerwera() + ")";

            m_UstawieniaSQL = new UstawieniaSQL(conn_string);
            m_UstawieniaSQL.Wczytaj();

            m_bWypelnianie = true;
            m_DokumentyZbiorcze.WypelnijMagazyny();
            m_DokumentyZbiorcze.WypelnijKategorie();
            m_DokumentyZbiorcze.WypelnijOkres();
            Powiaz(cbMagazyn, dataSet.Magazyn, m_UstawieniaSQL.MagazynId);
            Powiaz(cbKategoria, dataSet.Kategoria, m_UstawieniaSQL.KategoriaId);
            Powiaz(cbOkres, dataSet.Okres, m_UstawieniaSQL.OkresId);
            m_bWypelnianie = false;

            WypelnijTypDokumentu();
            Odswiez();
            return true;
        }

        /// <summary>
        /// Binds a list to a table whose first column is the id and second the name, and selects
        /// the given id, or the first row when there is none such.
        /// </summary>
        private static void Powiaz(ComboBox cb, DataTable tabela, int id)
        {
            cb.DisplayMember = tabela.Columns[1].ColumnName;
            cb.ValueMember = tabela.Columns[0].ColumnName;
            cb.DataSource = tabela;
            cb.SelectedValue = id;
            if (cb.SelectedIndex < 0 && cb.Items.Count > 0)
                cb.SelectedIndex = 0;
        }

        private enTypTransakcji TypTransakcji
        {
            get { return tcDokumenty.SelectedTab == tpZD ? enTypTransakcji.Zakup : enTypTransakcji.Sprzedaz; }
        }

        /// <summary>
        /// Fills the document types for the current tab and selects the tab's default type.
        /// </summary>
        private void WypelnijTypDokumentu()
        {
            m_bWypelnianie = true;
            m_DokumentyZbiorcze.WypelnijTypDokumentu(TypTransakcji);
            int typ = tcDokumenty.SelectedTab == tpZK ? m_UstawieniaSQL.TypDokumentuZK : tcDokumenty.SelectedTab == tpZD ? m_UstawieniaSQL.TypDokumentuZD : m_UstawieniaSQL.TypDokumentuPA;
            Powiaz(cbTypDokumentu, dataSet.TypDokumentu, typ);
            m_bWypelnianie = false;
        }

        /// <summary>
        /// Lists the documents of all three tabs with the chosen filters. Period 9 takes the
        /// month of the first date, period 10 the range between the two dates.
        /// </summary>
        private void Odswiez()
        {
            if (m_bWypelnianie)
                return;

            int okres = (int)cbOkres.SelectedValue;
            dtpOd.Enabled = okres == 9 || okres == 10;
            dtpDo.Enabled = okres == 10;

            DateTime data_od = dtpOd.Value.Date;
            DateTime data_do = dtpDo.Value.Date;
            if (okres == 9)
            {
                data_od = data_od.AddDays(1 - data_od.Day);
                data_do = data_od.AddMonths(1).AddDays(-1);
            }

            int magazyn = (int)cbMagazyn.SelectedValue;
            int kategoria = (int)cbKategoria.SelectedValue;
            m_DokumentyZbiorcze.WypelnijZK(magazyn, kategoria, okres, data_od, data_do);
            m_DokumentyZbiorcze.WypelnijZD(magazyn, kategoria, okres, data_od, data_do);
            m_DokumentyZbiorcze.WypelnijPA(magazyn, kategoria, okres, data_od, data_do);
        }

        private void Filtr_Changed(object sender, EventArgs e)
        {
            Odswiez();
        }

        private void tcDokumenty_SelectedIndexChanged(object sender, EventArgs e)
        {
            WypelnijTypDokumentu();
        }

        /// <summary>
        /// The chosen type becomes the current tab's default, stored by Zapisz ustawienia.
        /// </summary>
        private void cbTypDokumentu_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_bWypelnianie || cbTypDokumentu.SelectedValue == null)
                return;

            int typ = (int)cbTypDokumentu.SelectedValue;
            if (tcDokumenty.SelectedTab == tpZK)
                m_UstawieniaSQL.TypDokumentuZK = typ;
            else if (tcDokumenty.SelectedTab == tpZD)
                m_UstawieniaSQL.TypDokumentuZD = typ;
            else
                m_UstawieniaSQL.TypDokumentuPA = typ;
        }

        private void bnGeneruj_Click(object sender, EventArgs e)
        {
            DataGridView dgv = (DataGridView)tcDokumenty.SelectedTab.Controls[0];
            List<int> lDokId = new List<int>();
            foreach (DataGridViewRow wiersz in dgv.SelectedRows)
                lDokId.Add((int)((DataRowView)wiersz.DataBoundItem)["dok_Id"]);

            try
            {
                string numer_dokumentu_zbiorczego, numer_dokumentu_roznicowego;
                m_DokumentyZbiorcze.GenerujDokumentZbiorczy((int)cbMagazyn.SelectedValue, lDokId, (int)cbTypDokumentu.SelectedValue, out numer_dokumentu_zbiorczego, out numer_dokumentu_roznicowego, TypTransakcji);

                string komunikat = "Utworzono dokument zbiorczy " + numer_dokumentu_zbiorczego + ".";
                if (numer_dokumentu_roznicowego != "")
                    komunikat += Environment.NewLine + "Utworzono zamówienie różnicowe " + numer_dokumentu_roznicowego + ".";
                MessageBox.Show(komunikat, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            Odswiez();
        }

        private void tsmiUstawieniaPolaczenia_Click(object sender, EventArgs e)
        {
            using (UstawieniaPolaczenia frm_ustawienia = new UstawieniaPolaczenia(m_xmlUstawienia))
            {
                if (frm_ustawienia.ShowDialog() != DialogResult.OK)
                    return;
            }

            try
            {
                if (!Polacz())
                    Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Stores the chosen filters and each tab's document type as the defaults of the database.
        /// </summary>
        private void tsmiZapiszUstawienia_Click(object sender, EventArgs e)
        {
            m_UstawieniaSQL.MagazynId = (int)cbMagazyn.SelectedValue;
            m_UstawieniaSQL.KategoriaId = (int)cbKategoria.SelectedValue;
            m_UstawieniaSQL.OkresId = (int)cbOkres.SelectedValue;
            m_UstawieniaSQL.Zapisz();
        }
    }
}
