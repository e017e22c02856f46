using System.Data.SqlClient;
using System.Text;
using System.Windows.Forms;

namespace Dokumenty_zbiorcze
{
    public partial class WyborPoziomuCen : Form
    {
        private DataSet m_DataSet = new DataSet();

        /// <summary>
        /// Lists Subiekt's price levels; ShowDialog returns OK once one is chosen, Cancel otherwise.
        /// </summary>
        public WyborPoziomuCen(string conn_string)
        {
            InitializeComponent();

            // The level names are the columns twp_NazwaCeny1..10 of tw_Parametr, so each level
            // becomes one row with its number as the id.
            StringBuilder sql = new StringBuilder();
            for (int i = 1; i <= 10; i++)
                sql.AppendFormat("{0}select {1} as pc_Id, twp_NazwaCeny{1} as pc_Nazwa from tw_Parametr", i == 1 ? "" : " union all ", i);

            using (SqlConnection conn = new SqlConnection(conn_string))
            {
                conn.Open();
                new SqlDataAdapter(sql.ToString(), conn).Fill(m_DataSet.PoziomCen);
            }

            cbPoziomCen.DisplayMember = "pc_Nazwa";
            cbPoziomCen.ValueMember = "pc_Id";
            cbPoziomCen.DataSource = m_DataSet.PoziomCen;
        }

        public int PobierzPoziomCen()
        {
            return (int)cbPoziomCen.SelectedValue;
        }
    }
}
